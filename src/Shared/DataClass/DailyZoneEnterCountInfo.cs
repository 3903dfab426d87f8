/*
 * For one zone, holds the entries left, the cash cost and how many times cash was used.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class DailyZoneEnterCountInfo
    {
        public int ZoneNumber { get; set; }
        public int LeftCount { get; set; }
        public int CashCost { get; set; }
        public int CashUseCount { get; set; }
    }
}
