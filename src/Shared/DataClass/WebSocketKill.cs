/*
 * Battle log message for a kill, with a revive flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketKill : BattleWebSocketLogSub
    {
        public bool Revive { get; set; }
    }
}
