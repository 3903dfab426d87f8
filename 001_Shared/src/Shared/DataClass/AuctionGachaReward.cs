namespace Shared.DataClass
{
    [JsonSerializable]
    public class AuctionGachaReward
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public AuctionGachaReward.RewardType Type { get; set; }
        public int Count { get; set; }
        public int RewardIndex { get; set; }
        public int RewardArg { get; set; }
        public bool IsMileageTarget { get; set; }

        public enum RewardType
        {
            CARD,
            REWARD_CATEGORY,
        }
    }
}
