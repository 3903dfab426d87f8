/*
 * Battle speak message with a speak type and a speak id.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSpeak : BattleWebSocketLogSub
    {
        public BattlePlayerSpeakEnum Type { get; set; }
        public int SpeakId { get; set; }
    }
}
