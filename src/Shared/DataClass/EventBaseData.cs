/*
 * Base columns shared by the event rows: index, name, and start and end times.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventBaseData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public long StartTime { get; set; }
        public long EndTime { get; set; }
    }
}
