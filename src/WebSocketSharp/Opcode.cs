namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the type of a frame.
  /// </summary>
  public enum Opcode : byte
  {
    /// <summary>
    /// Continuation frame.
    /// </summary>
    CONT   = 0x0,
    /// <summary>
    /// Text frame.
    /// </summary>
    TEXT   = 0x1,
    /// <summary>
    /// Binary frame.
    /// </summary>
    BINARY = 0x2,
    /// <summary>
    /// Connection close frame.
    /// </summary>
    CLOSE  = 0x8,
    /// <summary>
    /// Ping frame.
    /// </summary>
    PING   = 0x9,
    /// <summary>
    /// Pong frame.
    /// </summary>
    PONG   = 0xa
  }
}
