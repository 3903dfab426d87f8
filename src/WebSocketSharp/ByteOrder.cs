namespace WebSocketSharp
{
  /// <summary>
  /// Specifies the byte order.
  /// </summary>
  public enum ByteOrder : byte
  {
    /// <summary>
    /// Indicates the byte order is little-endian.
    /// </summary>
    LITTLE = 0,
    /// <summary>
    /// Indicates the byte order is big-endian.
    /// </summary>
    BIG = 1
  }
}
