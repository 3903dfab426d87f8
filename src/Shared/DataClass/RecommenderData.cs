/*
 * Recommender reward settings in two shapes: a JSON form with integer reward types and a runtime
 * form typed with RecommendRewardType. Each form keeps types, numbers and counts in three separate
 * arrays.
 */
namespace Shared.DataClass
{
    public class RecommenderDataForJson
    {
        public int RecommendedCount { get; set; }
        public int[] RewardTypes { get; set; }
        public int[] RewardNumbers { get; set; }
        public int[] RewardCounts { get; set; }
    }

    [JsonSerializeDisable]
    public class RecommenderData
    {
        public int RecommendedCount = 0;
        public RecommendRewardType[] RewardTypes = null;
        public int[] RewardNumbers = null;
        public int[] RewardCounts = null;
    }
}
