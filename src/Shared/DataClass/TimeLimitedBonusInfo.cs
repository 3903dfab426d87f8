/*
 * Event data extended with the reward item and the card added by a time-limited bonus.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class TimeLimitedBonusInfo : EventBaseData
    {
        public RewardItemData AddedItemData { get; set; }
        public UserCardInfo AddedCardInfo { get; set; }
    }
}
