/*
 * A serializable reward entry of an auction gacha that compares by value: Equals checks every
 * field, and GetHashCode uses only Index.
 */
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

        /// <summary>
        /// Rewards compare by value, so a list fetched again equals the one shown when nothing
        /// changed.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or one of another type, so those compare
            // unequal instead of throwing.
            var other = obj as AuctionGachaReward;
            return other != null && Index == other.Index && Name == other.Name && Type == other.Type &&
                Count == other.Count && RewardIndex == other.RewardIndex && RewardArg == other.RewardArg &&
                IsMileageTarget == other.IsMileageTarget;
        }

        public override int GetHashCode()
        {
            // Equal rewards always share an Index, so equal objects get equal hash codes; rewards
            // that differ only in other fields collide but still compare unequal.
            return Index;
        }
    }
}
