/*
 * Serializable reward entry whose raw integer array is turned into a RefinedRewardBoxData on
 * demand.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeRewardData
    {
        public int Index { get; set; }
        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }

        /// <summary>
        /// RewardValue is {number, count}; a missing count means one.
        /// </summary>
        public RefinedRewardBoxData ConvertRefinedRewardBoxData()
        {
            return new RefinedRewardBoxData
            {
                Type = RewardType,
                Number = (RewardValue != null && RewardValue.Length > 0) ? RewardValue[0] : 0,
                Count = (RewardValue != null && RewardValue.Length > 1) ? RewardValue[1] : 1,
            };
        }
    }
}
