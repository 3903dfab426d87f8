/*
 * One world boss round: battle start and end times in milliseconds and the boss's max hp.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventWorldBossAppearData
    {
        public int Round { get; set; }
        public long BattleStartTimeMs { get; set; }
        public long BattleEndTimeMs { get; set; }
        public long MaxHp { get; set; }
    }
}
