/*
 * Extends EventBaseData with banner string properties and one millisecond timestamp, all
 * JSON-serializable.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventImageBannerData : EventBaseData
    {
        public string PremiumBanner { get; set; }
        public string AuctionBanner { get; set; }
        public string SummonBanner { get; set; }
        public string WorldbossBanner { get; set; }
        public string DailyCheckBanner { get; set; }
        /// <summary>
        /// Ten numbered custom slots follow; string properties are null on a new instance until
        /// set.
        /// </summary>
        public string Custom1Banner { get; set; }
        public string Custom2Banner { get; set; }
        public string Custom3Banner { get; set; }
        public string Custom4Banner { get; set; }
        public string Custom5Banner { get; set; }
        public string Custom6Banner { get; set; }
        public string Custom7Banner { get; set; }
        public string Custom8Banner { get; set; }
        public string Custom9Banner { get; set; }
        public string Custom10Banner { get; set; }
        /// <summary>
        /// These lack the Banner suffix and are distinct from the similarly named properties above.
        /// </summary>
        public string Auction { get; set; }
        public string Premium { get; set; }
        public string Premium11 { get; set; }
        public string Friend { get; set; }
        /// <summary>
        /// Long is used since int tops out near 24.8 days of milliseconds.
        /// </summary>
        public long UpdatedTimeMs { get; set; }
        public string Comic { get; set; }
    }
}
