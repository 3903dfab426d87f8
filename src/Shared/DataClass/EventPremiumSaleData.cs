/*
 * A premium sale event with a cash amount and a count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventPremiumSaleData : EventBaseData
    {
        public int Cash { get; set; }
        public int Count { get; set; }
    }
}
