namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleDataWorldBoss
    {
        public int LeftAttackCount { get; set; }
        public BattleData BattleData { get; set; }
        public WorldBossType Type { get; set; }
        public int Round { get; set; }
        public EventWorldBossAppearData[] AppearData { get; set; }
    }
}
