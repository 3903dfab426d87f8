/*
 * Holds serializable shop state: a user's monthly subscription status, the purchase limits of a
 * shop item, and the item and card goods bundled in a package.
 */
namespace Shared.DataClass
{
    using Helper;

    [JsonSerializable]
    public class UserMonthlyInfo
    {
        public UserMonthlyInfo()
        {
            Type = MonthlyPopupType.None;
            LeftDay = 0;
            RewardCount = 0;
            // Cash starts at -1 rather than 0, so a default object differs from one whose cash was
            // set to zero.
            Cash = -1;
        }

        public MonthlyPopupType Type { get; set; }

        public int LeftDay { get; set; }

        public int RewardCount { get; set; }

        public long Cash { get; set; }
    }

    [JsonSerializable]
    public class ShopItemLimitInfo
    {
        public ShopItemLimitInfo()
        {
        }

        public long StartTimeMs { get; set; }

        public long EndTimeMs { get; set; }

        public int RemainingCount { get; set; }

        public int TotalCount { get; set; }

        public ShopItemDailyLimit DailyLimitType { get; set; }
    }

    [JsonSerializable]
    public class ShopPackageData
    {
        public ShopPackageData()
        {
        }

        public int[] GoodsItemIds { get; set; }
        public int[] DefaultCounts { get; set; }
        public int[] GoodsCardIds { get; set; }
        public int[] CardCounts { get; set; }
        public int[] CardLevels { get; set; }
        public string Desc { get; set; }
    }
}
