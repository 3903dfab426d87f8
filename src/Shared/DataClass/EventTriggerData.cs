/*
 * A triggered event: its type, key and uid, and whether it is active or was modified by the
 * server. It also holds a duration in minutes, two int values and what it is triggered by.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventTriggerData : EventBaseData
    {
        public EventTriggerType Type { get; set; }
        public string EventKey { get; set; }
        public string TriggerUid { get; set; }
        public bool IsActive { get; set; }
        public bool ModifiedByServer { get; set; }
        public int DurationMin { get; set; }
        public int Arg1 { get; set; }
        public int Data1 { get; set; }
        public EventTriggerByType TriggerBy { get; set; }
    }
}
