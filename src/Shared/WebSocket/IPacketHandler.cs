namespace Shared.WebSocket
{
    /// <summary> パケットハンドラのインターフェース </summary>
    public interface IPacketHandler<in TSession> where TSession : class
    {
        /// <summary>
        /// JSON文字列を解析しイベントハンドラを呼び出す.
        /// </summary>
        void Handle(TSession session, string jsonValue);
    }
}
