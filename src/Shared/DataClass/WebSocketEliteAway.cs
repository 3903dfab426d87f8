/*
 * Elite battle log message carrying a single away flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteAway : BattleWebSocketLogSub
    {
        public bool Away { get; set; }
    }
}
