/*
 * A serializable record of progress in one auction gacha: the current round, the purchased count
 * and the mileage count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AuctionGachaHistory
    {
        public int AuctionGachaId { get; set; }
        public int CurrentRound { get; set; }
        public int PurchasedCount { get; set; }
        public int MileageCount { get; set; }
    }
}
