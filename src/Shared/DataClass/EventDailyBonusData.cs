/*
 * A daily bonus event. It holds basic bonus types and values as two arrays and a basic card
 * number. It also holds arrays of card ids, item ids with counts, and further bonus types with
 * values.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventDailyBonusData : EventBaseData
    {
        public string Id { get; set; }
        public int[] DailyBasicBonusTypes { get; set; }
        public int[] DailyBasicBonusValues { get; set; }
        public int DailyBasicCardNumber { get; set; }
        public int[] CardIds { get; set; }
        public int[] ItemIds { get; set; }
        public int[] ItemCounts { get; set; }
        public int[] BonusTypes { get; set; }
        public int[] BonusValues { get; set; }
    }
}
