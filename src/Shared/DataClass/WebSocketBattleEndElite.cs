/*
 * Battle-end message for an elite battle: result type, reward and the next battle's host.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndElite : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public BattleReward BattleReward { get; set; }
        public BattleHostInfo NextBattleHost { get; set; }
    }
}
