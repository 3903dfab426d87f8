namespace WebSocketSharp
{
  /// <summary>
  /// Specifies the compression method used to compress a message.
  /// </summary>
  public enum CompressionMethod : byte
  {
    /// <summary>
    /// Indicates no compression.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// Indicates DEFLATE.
    /// </summary>
    DEFLATE = 1
  }
}
