namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeRewardData
    {
        public int Index { get; set; }
        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }
    }
}
