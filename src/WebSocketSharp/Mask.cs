namespace WebSocketSharp
{
  /// <summary>
  /// Indicates whether the payload data of a frame is masked.
  /// </summary>
  internal enum Mask : byte
  {
    /// <summary>
    /// One-bit flag value; MASK means the payload carries a masking key.
    /// </summary>
    UNMASK = 0x0,
    MASK   = 0x1
  }
}
