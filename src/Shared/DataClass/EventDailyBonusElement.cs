/*
 * Wraps a single daily bonus type.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventDailyBonusElement
    {
        public EventDailyBonusType Type { get; set; }
    }
}
