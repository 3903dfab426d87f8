/*
 * Elite log message with a force flag and a limit time.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteDismissed : BattleWebSocketLogSub
    {
        public bool Force { get; set; }
        public long LimitTime { get; set; }
    }
}
