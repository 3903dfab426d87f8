/*
 * A comeback bonus event with a description and its reward entries.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventComebackBonusData : EventBaseData
    {
        public string Desc { get; set; }
        public EventComebackBonusReward[] RewardInfos { get; set; }
    }
}
