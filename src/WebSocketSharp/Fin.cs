namespace WebSocketSharp
{
  /// <summary>
  /// Indicates whether a frame is the final fragment of a message.
  /// </summary>
  internal enum Fin : byte
  {
    /// <summary>
    /// One-bit field value: MORE means more fragments follow, FINAL ends the message.
    /// </summary>
    MORE  = 0x0,
    FINAL = 0x1
  }
}
