/*
 * A world boss reward row with Rank and MaxRank bounds, an Abs flag, a reward box type and reward
 * values.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WorldBossRewardRankData
    {
        public int Id { get; set; }
        public int Rank { get; set; }
        public int MaxRank { get; set; }
        public bool Abs { get; set; }
        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }
    }
}
