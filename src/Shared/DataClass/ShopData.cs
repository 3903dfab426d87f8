/*
 * Shop categories, payment means, shop kinds and per-item purchase limits. Only
 * ShopItemLimitTypePerAccount is marked [JsonSerializeDisable]; the rest are [JsonSerializable].
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum ShopCategory
    {
        Cash = 0,
        Ticket = 1,
        Item = 2,
        Package = 3,
        Booster = 4,
        Resource = 5,
    }

    [JsonSerializable]
    public enum ShopPaymentType
    {
        RealMoney = 0,
        /// <summary>
        /// These take implicit numbers after RealMoney 0: Cash is 1, Money 2, Fp 3 and Token 4.
        /// </summary>
        Cash,
        Money,
        Fp,
        Token,
    }

    [JsonSerializable]
    public enum ShopType
    {
        Default = 0,
        Event = 1,
        Monthly = 2,
    }

    [JsonSerializeDisable]
    public enum ShopItemLimitTypePerAccount
    {
        None = 0,
        DailyLimit = 1,
        LimitAmountPermanence = 2,
    }

    [JsonSerializable]
    public enum ShopItemDailyLimit
    {
        None = 0,
        Finite = 1,
        Infinite = 2,
    }
}
