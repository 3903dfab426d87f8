/*
 * Contract for a WebSocket service host that binds WebSocket contexts, broadcasts string data,
 * starts and stops, and exposes a settable Sweeped flag.
 */
using WebSocketSharp.Net.WebSockets;

namespace WebSocketSharp.Server
{
  public interface IServiceHost
  {
    #region Properties

    bool Sweeped { get; set; }
    #endregion

    #region Methods
    
    void Broadcast (string data);
    void BindWebSocket (WebSocketContext context);
    void Start ();
    void Stop ();
    #endregion
  }
}
