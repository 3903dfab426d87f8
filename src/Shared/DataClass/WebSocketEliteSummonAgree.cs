/*
 * Elite summon agreement message carrying an end time in milliseconds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteSummonAgree : BattleWebSocketLogSub
    {
        public long EndTimeMs { get; set; }
    }
}
