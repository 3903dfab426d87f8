/*
 * Serializable reward outcome holding card and item arrays, split into added and boxed, plus two
 * reward-box counters; it has no logic.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserRewardInfo
    {
        public UserCardInfo[] AddedCardInfos { get; set; }
        public UserCardInfo[] BoxCardInfos { get; set; }
        public RewardItemData[] AddedItemDatas { get; set; }
        public UserItemData[] BoxItemDatas { get; set; }
        public int RewardBoxCount { get; set; }
        public int RewardBoxRemove { get; set; }
    }
}
