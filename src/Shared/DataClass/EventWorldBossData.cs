/*
 * A world boss event with boss and area numbers and the data for each of its rounds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventWorldBossData : EventBaseData
    {
        public int BossNumber { get; set; }
        public int AreaNumber { get; set; }
        public EventWorldBossAppearData[] AppearData { get; set; }
    }
}
