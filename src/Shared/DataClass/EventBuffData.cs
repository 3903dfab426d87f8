/*
 * Extends EventBaseData with a buff kind, target kind, target ID string and integer value.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventBuffData : EventBaseData
    {
        public EventBuffType Type { get; set; }
        public EventTargetType TargetType { get; set; }
        public string TargetID { get; set; }
        public int Value { get; set; }
    }
}
