namespace Shared.DataClass
{
    [JsonSerializable]
    public class MiddleZoneData
    {
        public int ZoneNumber { get; set; }
        public string ZoneName { get; set; }
        public string Chapter { get; set; }
        public int ZoneSubType { get; set; }
        public int SmallZoneOpened { get; set; }
        public int SmallzoneStartNumber { get; set; }
        public int SmallzoneCount { get; set; }
        public int NextMiddleZone { get; set; }
    }
}
