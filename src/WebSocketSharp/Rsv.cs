namespace WebSocketSharp
{
  /// <remarks>
  /// The values of the Rsv enum are defined in
  /// <see href="http://tools.ietf.org/html/rfc6455#section-5.2">
  /// Section 5.2</see> of RFC 6455.
  /// </remarks>
  internal enum Rsv : byte
  {
    /// <summary>
    /// A single reserved bit in the frame header, either off or on.
    /// </summary>
    OFF = 0x0, // 0000000
    ON  = 0x1  // 0000001
  }
}
