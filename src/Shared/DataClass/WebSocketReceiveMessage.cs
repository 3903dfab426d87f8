/*
 * Chat message received in battle, with the sender's nickname and the text.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketReceiveMessage : BattleWebSocketLogSub
    {
        public string NickName { get; set; }
        public string Message { get; set; }
    }
}
