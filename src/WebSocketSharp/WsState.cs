namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the state of a WebSocket connection.
  /// </summary>
  /// <remarks>
  /// The values of the state are defined in The WebSocket API.
  /// <see href="http://www.w3.org/TR/websockets/#dom-websocket-readystate">
  /// See The WebSocket API</see>
  /// </remarks>
  public enum WsState : ushort
  {
    /// <summary>
    /// Equivalent to numeric value 0. Indicates that the connection has not yet been established.
    /// </summary>
    CONNECTING = 0,
    /// <summary>
    /// Equivalent to numeric value 1. Indicates that the connection is established and the communication is possible.
    /// </summary>
    OPEN = 1,
    /// <summary>
    /// Equivalent to numeric value 2. Indicates that the connection is going through the closing handshake or
    /// the close method has been invoked.
    /// </summary>
    CLOSING = 2,
    /// <summary>
    /// Equivalent to numeric value 3. Indicates that the connection has been closed or could not be opened.
    /// </summary>
    CLOSED = 3
  }
}
