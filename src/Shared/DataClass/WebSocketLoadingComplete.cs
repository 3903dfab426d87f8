/*
 * Battle log message for finished loading, with a limit time in milliseconds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketLoadingComplete : BattleWebSocketLogSub
    {
        public long LimitTimeMs { get; set; }
    }
}
