/*
 * Battle-end message for a world boss: result type, reward and trigger flag. It also carries the
 * ContPoint gained, the resulting ContPoint total, buff numbers and season rank data.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndWorldBoss : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public BattleReward BattleReward { get; set; }
        public bool TriggerExist { get; set; }
        public long GainContPoint { get; set; }
        public long ResultContPoint { get; set; }
        public int[] BuffNumber { get; set; }
        public WorldBossSeasonRankData RankData { get; set; }
    }
}
