/*
 * The new-user bonus: title, description, reward entries and an array of card numbers.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventNewUserBonusData
    {
        public string Title { get; set; }
        public string Desc { get; set; }
        public EventComebackBonusReward[] RewardInfos { get; set; }
        public int[] CardNumber { get; set; }
    }
}
