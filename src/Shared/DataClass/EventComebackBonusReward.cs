/*
 * A reward entry that adds a flag for highlighting it.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventComebackBonusReward : EventRewardBase
    {
        public bool Highlight { get; set; }
    }
}
