/*
 * Holds a map event type with its value kept as a JSON string.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class DimensionRewardData
    {
        public MapEventType MapEventType { get; set; }
        public string EventValueJsonString { get; set; }
    }
}
