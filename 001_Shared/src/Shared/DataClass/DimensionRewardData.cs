namespace Shared.DataClass
{
    [JsonSerializable]
    public class DimensionRewardData
    {
        public Shared.MapEventType MapEventType { get; set; }
        public string EventValueJsonString { get; set; }
    }
}
