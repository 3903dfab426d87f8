/*
 * Declares item enums: the item type codes and their subtypes carry the attribute the serializer
 * uses, while the icon enum below does not.
 */
using Shared.Dimension;

namespace Shared.DataClass
{
    /// <summary>
    /// Explicit item codes from 0 to 25. They are stored in data, so never reuse a number.
    /// </summary>
    [JsonSerializable]
    public enum ItemType : int
    {
        /// <summary>
        /// None is 0, the value an unset ItemType field holds by default.
        /// </summary>
        None = 0,
        EventToken = 1,
        Unlock = 2,
        SpRecover = 3,
        BpRecover = 4,
        Booster = 5,
        MileagePremium = 6,
        MileageAuction = 7,
        NonStatUsable = 8,
        Worn = 9,
        SummonStone = 10,
        SummonElite = 11,
        TicketGacha = 12,
        TicketAGacha = 13,
        TicketWBoss = 14,
        TicketRevive = 15,
        CashGive = 16,
        Cash = 17,
        Fp = 18,
        CardPiece = 19,
        Money = 20,
        WorldBossBuff = 21,
        Emblem = 22,
        ShopItem = 23,
        CraftMaterial = 24,
        BoxOpen = 25,
        EndlessAreaTicket = 26,
    }

    /// <summary>
    /// Usable items without stats. Only LuckyBox is defined here.
    /// </summary>
    [JsonSerializable]
    public enum ItemNonStatUsableType
    {
        /// <summary>
        /// Codes are implicit, so None is 0 and LuckyBox is 1; add new kinds after LuckyBox so
        /// existing codes stay the same.
        /// </summary>
        None,
        LuckyBox,
    }

    [JsonSerializable]
    public enum ItemVisibleType
    {
        /// <summary>
        /// Implicit codes: None is 0, Normal is 1 and Worn is 2.
        /// </summary>
        None,
        Normal,
        Worn,
    }
	//=================================================================================
    public enum ItemIconEnum
    {
        /// <summary>
        /// Codes are explicit and leave gaps, so ranges group them: 1 to 22 are item icons, 51 to
        /// 56 are push notices and 81 is monthly cash.
        /// </summary>
        None = 0,
        PotionSp = 1,
        PotionBp = 2,
        SummonElite = 3,
        Money = 11,
        CashGive = 12,
        Fp = 13,
        TicketGacha = 14,
        TicketAGacha = 15,
        TicketWBoss = 16,
        TicketRevive = 17,
        PotionPremiumGachaMileage = 18,
        PotionAuctionGachaMileage = 19,
        TicketGoldGacha = 21,
        BounsSrPlus = 22,
        PushAnnounce = 51,
        PushAuctionGacha = 52,
        PushDailyComplete = 53,
        PushEventLoopReward = 54,
        PushMissionComplete = 55,
        PushUnknown = 56,
        MonthlyCash = 81,
    }
}
