/*
 * Chat text sent in battle. Unlike the received form, it has no nickname.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSendMessage : BattleWebSocketLogSub
    {
        public string Message { get; set; }
    }
}
