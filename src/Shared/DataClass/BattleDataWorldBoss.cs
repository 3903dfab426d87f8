/*
 * Serializable world boss battle state, with a Sync that copies another instance's fields in.
 */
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

        public void Sync(BattleDataWorldBoss data)
        {
            // A null source leaves every field as it was.
            if (data == null)
            {
                return;
            }

            LeftAttackCount = data.LeftAttackCount;
            // BattleData and AppearData are copied by reference, so both instances then share the
            // same objects.
            BattleData = data.BattleData;
            Type = data.Type;
            Round = data.Round;
            AppearData = data.AppearData;
        }
    }
}
