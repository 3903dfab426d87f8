/*
 * Defines a shop item settings record, the item view built from it, and a server-side progress
 * record. ShopItemInfo reads its limits from LimitInfo: a positive TotalCount means a count limit,
 * a positive EndTimeMs means a date window, and a DailyLimitType other than None means a daily
 * limit. IsPurchable combines these checks against the local clock. ShopItemDetailData pairs
 * static item data with its settings row.
 */
using System;
using Shared.Helper;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ShopItemSettingInfo
    {
        public ShopItemSettingInfo()
        {
        }

        public int Index { get; set; }

        public bool ItemSaleState { get; set; }

        public long LimitStartTimeMs { get; set; }

        public long LimitEndTimeMs { get; set; }

        public int LimitCount { get; set; }

        public long DailyLimitStartTimeMs { get; set; }

        public long DailyLimitEndTimeMs { get; set; }

        public int DailyLimitCount { get; set; }

        public int LimitAmountPerAccount { get; set; }

        public bool BonusEvent { get; set; }

        public int BonusCount { get; set; }

        public long BonusStartTimeMs { get; set; }

        public long BonusEndTimeMs { get; set; }

        public bool IsNewItem { get; set; }

        public bool IsRecommandedItem { get; set; }

        public long UpdateTimeMs { get; set; }
    }

    [JsonSerializable]
    public class ShopItemInfo
    {
        public ShopItemInfo()
        {
        }

        public int Index { get; set; }

        public string Name { get; set; }

        public ShopCategory Category { get; set; }

        public ShopPaymentType PaymentType { get; set; }

        public int PaymentAmount { get; set; }

        public float Price { get; set; }

        public int LocalPrice { get; set; }

        public string NortatorCashId { get; set; }

        public ShopPackageData PackageData { get; set; }

        public ShopItemLimitInfo LimitInfo { get; set; }

        public int BonusCount { get; set; }

        public bool IsNewItem { get; set; }

        public bool IsRecommendItem { get; set; }

        /// <summary>
        /// True when either a count limit or a date limit applies; daily limits are not part of
        /// this check.
        /// </summary>
        public bool IsLimited()
        {
            return IsCountLimited() || IsDateLimited();
        }

        public bool IsCountLimited()
        {
            return LimitInfo != null && LimitInfo.TotalCount > 0;
        }

        public bool IsDateLimited()
        {
            return (LimitInfo != null) && (LimitInfo.EndTimeMs > 0);
        }

        public bool IsDailyLimited()
        {
            return (LimitInfo != null) && (LimitInfo.DailyLimitType != ShopItemDailyLimit.None);
        }

        public bool IsInfiniteDailyLimited()
        {
            return (LimitInfo != null) && (LimitInfo.DailyLimitType == ShopItemDailyLimit.Infinite);
        }

        /// <summary>
        /// A missing LimitInfo means no window, so any time passes. Otherwise the start is
        /// inclusive and the end exclusive: with start 1000 and end 2000, time 1999 passes and 2000
        /// does not.
        /// </summary>
        public bool IsDateVaild(long currentTimeMs)
        {
            return (LimitInfo == null) || ((LimitInfo.StartTimeMs <= currentTimeMs) && (currentTimeMs < LimitInfo.EndTimeMs));
        }

        /// <summary>
        /// Matches a window running from DateTime.MinValue to DateTime.MaxValue, both converted by
        /// Time.ToTimeMs; such an unbounded window is reported as a per-account limit.
        /// </summary>
        public bool IsLimitCountForAccount()
        {
            if (LimitInfo != null && 
                LimitInfo.StartTimeMs == Time.ToTimeMs(DateTime.MinValue) &&
                LimitInfo.EndTimeMs == Time.ToTimeMs(DateTime.MaxValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Without LimitInfo, purchase is allowed. With a date limit, a time outside the window
        /// refuses it; inside the window, a count limit also requires RemainingCount above zero.
        /// Count and daily limits are not checked when there is no date limit, so EndTimeMs 0,
        /// TotalCount 5 and RemainingCount 0 still return true.
        /// </summary>
        public bool IsPurchable()
        {
            if (LimitInfo == null)
            {
                return true;   
            }

            if (IsDateLimited())
            {
                // Uses DateTime.Now, which is local time, converted by Time.ToTimeMs; the window
                // test is consistent only if LimitInfo times were produced the same way.
                var nowTimeMs = Time.ToTimeMs(DateTime.Now);
                if (IsDateVaild(nowTimeMs))
                {
                    if (IsCountLimited())
                    {
                        return (LimitInfo.RemainingCount > 0);
                    }
                }
                else
                {
                    return false; 
                }                  
            }

            return true;
        }

        public bool IsBonus()
        {
            return BonusCount > 0;
        }        
    }

    /// <summary>
    /// Has no serialization attribute, unlike the classes around it; it only holds a shop item and
    /// its settings together.
    /// </summary>
    public class ShopItemDetailData
    {
        public ShopItemDetailData()
        {
        }

        public ShopItemData ShopItemData { get; set; }

        public ShopItemSettingInfo ShopItemSettingInfo { get; set; }
    }

    [JsonSerializeDisable]
    public class ShopItemProgressDataServer
    {
        public ShopItemProgressDataServer()
        {
        }
                
        public int Index { get; set; }

        public bool OnSale { get; set; }

        public long StartTimeMs { get; set; }

        public long EndTimeMs { get; set; }
        
        public int RemainCount { get; set; }

        public int TotalCount { get; set; }        

        public int BonusCount { get; set; }

        public bool IsNewItem { get; set; }

        public bool IsRecommandedItem { get; set; }

        public bool DailyLimit { get; set; }
        
        public ShopItemLimitTypePerAccount LimitTypePerAccount { get; set; }

        public long UpdateTimeMs { get; set; }
    }
}
