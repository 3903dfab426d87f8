/*
 * Adds int and bool zone arrays to EventBaseData; both null until assigned.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventZoneActiveData : EventBaseData
    {
        public int[] InactiveSmallZones { get; set; }
        public bool[] EnableInactiveSmallZones { get; set; }
    }
}
