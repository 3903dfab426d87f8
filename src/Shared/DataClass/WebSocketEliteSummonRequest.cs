/*
 * Elite summon request message carrying an end time in milliseconds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteSummonRequest : BattleWebSocketLogSub
    {
        public long EndTimeMs { get; set; }
    }
}
