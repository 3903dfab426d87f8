/*
 * A world boss reward row keyed by a point value, with a reward box type and reward values.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WorldBossRewardPointData
    {
        public int Id { get; set; }
        public int Point { get; set; }
        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }
    }
}
