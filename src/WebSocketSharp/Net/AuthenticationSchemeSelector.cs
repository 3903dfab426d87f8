namespace WebSocketSharp.Net
{
  /// <summary>
  /// Represents the delegate called when the HTTP listener selects an authentication scheme.
  /// </summary>
  public delegate AuthenticationSchemes AuthenticationSchemeSelector (HttpListenerRequest httpRequest);
}
