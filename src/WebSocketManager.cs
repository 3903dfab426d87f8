/*
 * Manages one WebSocket connection. Connect replaces any existing socket and starts a coroutine
 * that connects on a worker thread, then waits for a login reply before reporting through the
 * callback. Outgoing objects are wrapped in a WebPacketData holding the type name and a JSON
 * value. Incoming packets are decoded the same way and passed to WsPacketContainer handlers
 * through PersistentScene.Static.Invoke. Init must run before Connect or CloseWebSocket, since
 * both use WsPacketContainer, and every close clears all registered handlers.
 */
using System.Collections;
using System.Threading;

using UnityEngine;

using WebSocketSharp;
using Shared.WebSocket;
using Shared.DataClass;
using Shared;
using System;

public class WebSocketManager
{

    /// <summary>
    /// WebSocket
    /// </summary>
    public WebSocket WebSocket { get; private set; }

    /// <summary>
    /// WebSocket connected status
    /// </summary>
    private bool _connected;

    /// <summary>
    /// Deserializer
    /// </summary>
    public class JsonDeserializerForWebSocket : IJsonDeserializer
    {
        /// <summary>
        /// Adapts JsonDeserializer.ParseJsonObject to IJsonDeserializer so WsPacketContainer can
        /// decode packet values.
        /// </summary>
        public T Deserialize<T>(string data) where T : class
        {
            T result;
            JsonDeserializer.ParseJsonObject<T>(data, out result);
            return result;
        }
    }

    /// <summary>
    /// Packet Container
    /// </summary>

    public WsPacketContainer<object> WsPacketContainer { get; private set; }

    /// <summary>
    /// Call once
    /// </summary>
    public void Init()
    {
        WsPacketContainer = new WsPacketContainer<object>();
        WsPacketContainer.Deserializer = new JsonDeserializerForWebSocket();
    }

    /// <summary>
    /// WSを利用可能か（接続しているか）判定
    /// </summary>
    /// <returns></returns>
    public bool IsConnected()
    {
        // True from a successful connect until a close sets WebSocket to null or a disconnect
        // clears the flag. Login does not need to be complete.
        return WebSocket != null && _connected;
    }

    /// <summary>
    /// Websocketレスポンスに対しハンドラを追加する。
    /// </summary>
    /// <param name="handler"></param>
    public void AddHandler<T>(Action<object, T> handler) where T : class
    {
        WsPacketContainer.AddHandler<T>(handler);
    }

    /// <summary>
    /// Websocket connect coroutine.
    /// </summary>
    /// <param name="webSocket"></param>
    /// <param name="timeOut"></param>
    /// <param name="onConnect"></param>
    /// <returns></returns>
    private IEnumerator ConnectWebSocketCoroutine(WebSocket webSocket, float timeOut, Action<bool> onConnect)
    {
        // These flags are captured by the event lambdas and the worker thread, and the coroutine
        // polls them once per frame.
        _connected = false;
        bool finished = false;
        bool error = false;
        string errorMessage = string.Empty;
        try
        {
            webSocket.OnOpen += (sender, e) => { finished = true; };
            webSocket.OnError += (sender, e) => { error = true; errorMessage = e.Message; };
            webSocket.OnClose += (sender, e) => { finished = true; };
        }
        catch (Exception ex)
        {
            DebugWrapper.LogError("Add event error : " + ex.ToString());
            CloseWebSocket();
            onConnect(false);
            yield break;
        }

        // Connect blocks, so it runs on a new thread while the coroutine yields each frame.
        // finished is also set when Connect returns.
        var threadStart = new ThreadStart(() =>
        {
            webSocket.Connect();
            finished = true;
        });
        var thread = new Thread(threadStart);

        thread.Start();

        /// connect with blocking.
        while (!finished)
            yield return null;

        // error handle.
        _connected = !error;
        if (!_connected)
        {
            DebugWrapper.LogError("WebSocket : connect failed! message=" + errorMessage);
            CloseWebSocket();
            onConnect(false);
            yield break;
        }
        DebugWrapper.Log("WebSocket : connected to " + webSocket.Url);

        // Websocketのメッセージを受け取ったときに呼ばれるイベント
        webSocket.OnMessage += (sender, e) =>
        {
            WebPacketData packet;
            Shared.JsonDeserializer.ParseJsonObject(e.Data, out packet);
            if (packet != null)
            {
                // packet.Type and packet.Value mirror the envelope built by SendWebSocket.
                PersistentScene.Static.Invoke(() => WsPacketContainer.Handle(null, packet.Type, packet.Value));
            }
        };

        // This is added after the connect wait, so only closes that come after a successful
        // connect run OnDisconnected.
        webSocket.OnClose += OnDisconnected;

        //メッセージロジック：ログイン
        var loginReceived = false;
        // Registered before the login request is sent, so the reply is not missed. CloseWebSocket
        // clears it along with every other handler.
        WsPacketContainer.AddHandler<LoginRes>((o, data) => { loginReceived = true; });

        var loginStartTime = DateTime.Now;

        SendWebSocket(new Shared.WebSocket.Login() { LoginId = PersistentScene.Static.AccountInfo.LoginId });
        while (!loginReceived)
        {
            yield return null;
            // The login reply must arrive within 10 seconds of wall-clock time, checked once per
            // frame.
            if ((DateTime.Now - loginStartTime).TotalSeconds > 10)
            {
                CloseWebSocket();
                onConnect(false);
                yield break;
            }
        }

        onConnect(_connected);
    }

    /// <summary>
    /// disconnect event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="arg"></param>
    private void OnDisconnected(object sender, EventArgs arg)
    {
        DebugWrapper.LogWarning("WebSocket : disconnected.");
        _connected = false;

        // This also clears every handler added through AddHandler, so handlers must be added again
        // after reconnecting.
        CloseWebSocket();
    }

    /// <summary>
    /// target host.
    /// </summary>
    /// <param name="host"></param>
    /// <param name="onConnect"></param>
    public void Connect(string host, Action<bool> onConnect)
    {
        // Closes any previous socket and clears all handlers before the new socket is created.
        CloseWebSocket();
        WebSocket = new WebSocket(host);
        CoroutineManager.StartCoroutine(ConnectWebSocketCoroutine(WebSocket, 1.0f, onConnect));
    }

    public void CloseWebSocket()
    {
        if (WebSocket != null)
        {
            // WebSocket is set to null after Close so that SendWebSocket and IsConnected treat the
            // manager as disconnected.
            WebSocket.Close(CloseStatusCode.Normal);
            WebSocket = null;
        }
        WsPacketContainer.ClearHandler();
    }

    /// <summary>
    /// write a data for WebSocket.
    /// </summary>
    /// <param name="data"></param>
    public void SendWebSocket<T>(T data) where T : class
    {
        // Sends are dropped without notice when there is no socket.
        if (WebSocket == null)
        {
            return;
        }

        // The full type name labels the payload, e.g. Shared.WebSocket.Ping for a ping.
        var type = typeof(T).ToString();
        var value = Shared.JsonDeserializer.EncodeJsonString(data);
        var journeyData = new WebPacketData()
        {
            Type = type,
            Value = value,
        };

        // The value is JSON nested as a string inside the outer JSON envelope.
        var jsonString = Shared.JsonDeserializer.EncodeJsonString(journeyData);
        WebSocket.Send(jsonString);
    }

    /// <summary>
    /// 定期Ping送信
    /// </summary>
    public void SendPing()
    {
        var ping = new Shared.WebSocket.Ping();
        SendWebSocket(ping);
    }
}
