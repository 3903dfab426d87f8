/*
 * Mission categories, the conditions a mission counts, reward kinds, and reward box reasons, types
 * and pool settings, all as plain enums. Most are marked [JsonSerializable], but RewardIndexEnum,
 * RewardPoolType and RewardRoleType are not. Numbering is explicit throughout, so a value does not
 * change if members are reordered.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum MissionCategoryType
    {
        None = 0,
        Daily = 1,
        Episode = 2,
        Season = 3,
    }

    [JsonSerializable]
    public enum MissionConditionType
    {
        None = 0,

        /// <summary>
        /// Condition codes run without a gap from 1 to 34, so the next free code is 35.
        /// </summary>
        WinPve = 1,
        BuyGacha = 2,
        InviteGachaRoom = 3,
        JoinGachaRoom = 4,
        GetCard = 5,
        GetPerfectCard = 6,
        GetCardTotal = 7,
        UseCard = 8,
        EvolveCard = 9,
        DeckSetting = 10,
        BuyCash = 11,
        BuyShopCash = 12,
        JoinPvp = 13,
        WinPvp = 14,
        JoinPve = 15,
        BattleTurn = 16,
        BattleCombo = 17,
        AttackBattleCost = 18,
        WinWithHp = 19,
        LoseWithHp = 20,
        DailyLogin = 21,
        Login = 22,
        TimeAttack = 23,
        AssistBattle = 24,
        SupportEgg = 25,
        ClearZone = 26,
        LevelUp = 27,
        GetGold = 28,
        Mission = 29,
        GetItem = 30,
        UseCash = 31,
        WinInTime = 32,
		
		CraftBreak = 33,
		CraftCreate = 34,
    }

    [JsonSerializable]
    public enum MissionRewardReceiveResultType
    {
        None = 0,
        Invalid = 1,
        NoSpace = 2,
    }

    [JsonSerializable]
    public enum MissionRewardType
    {
        /// <summary>
        /// Unlike most enums here there is no None member; Cash takes zero, so
        /// default(MissionRewardType) reads as Cash.
        /// </summary>
        Cash = 0x00,
        Card = 0x01,
        Item = 0x02,
        Fp = 0x03,
        Gold = 0x04,
        GachaTicket = 0x05,
        Piece = 0x06,
    }

    public enum RewardIndexEnum
    {
        /// <summary>
        /// The tens digit groups the entries: 3 to 9 are gacha, 11 to 13 lucky, 21 to 23 role, 31
        /// to 33 role last and 41 to 43 role mileage. Within a role group the ones digit follows
        /// RewardRoleType (Tanker 1, Dealer 2, Healer 3), so RoleHealerLast is 33.
        /// </summary>
        GachaFriend = 3,
        GachaPremium = 4,
        GachaTicket = 5,
        GachaPremiumLast = 6,
        GachaMileage = 7,
        GachaSRPlusLast = 9,
        LuckyGacha = 11,
        LuckySummon = 12,
        LuckySolo = 13,
        RoleTanker = 21,
        RoleDealer = 22,
        RoleHealer = 23,
        RoleTankerLast = 31,
        RoleDealerLast = 32,
        RoleHealerLast = 33,
        RoleMileageTanker = 41,
        RoleMileageDealer = 42,
        RoleMileageHealer = 43,
    }

    public enum RewardPoolType            // => CardPoolDB.GachaPoolType 에서 쓰았던 거 가져옴
    {
        None = 0x00,                  // 0 아무상황도 아닐떄

        CardCategory = 0x01,                // 1 _(11,12,13,14,15) * _(21,22,23)
        CardNumber = 0x02,                // 2 1종류 카드 100%

        ItemCategory = 0x03,                // 3 _(11,12)
        ItemNumber = 0x04              // 4 1종류 아이튬 100%
    }

    public enum RewardRoleType    // CardCommonDefine.GachaRoleType 과 동기화!!!
    {
        /// <summary>
        /// Roles take 1 to 3 and factions take 4 to 7 in one numbering. Each faction value is its
        /// CardFactionType value plus 3, so SF 3 becomes 6.
        /// </summary>
        None = 0x00,
        Tanker = 0x01,
        Dealer = 0x02,
        Healer = 0x03,
        Eastern = 0x04,
        Western = 0x05,
        SF = 0x06,
        Mystery = 0x07,
    }

    [JsonSerializable]
    public enum RewardBoxReason : int
    {
        /// <summary>
        /// Reasons run without a gap from 0x00 to 0x1c, so the next free code is 0x1d.
        /// </summary>
        None = 0x00,
        Give = 0x01,
        EventPoint = 0x02,
        RewardZone = 0x03,
        DailyCheck = 0x04,
        WorldBoss = 0x05,
        AuctionGacha = 0x06,
        Mission = 0x07,
        CardPiece = 0x08,
        Battle = 0x09,
        ReviewReward = 0x0A,
        ZoneClear = 0x0B,
        NortatorItemBox = 0x0C,
        SeasonEventRank = 0x0D,
        SeasonEventPoint = 0x0E,
        BonusSupportEgg = 0x0F,
        ShopItemPurchase = 0x10,
        WorldBossRank = 0x11,
        WorldBossSeason = 0x12,
        ComebackBonus = 0x13,
        NewUserBonus = 0x14,
        NewUserBonusCard = 0x15,
        LuckyBox = 0x16,
        CardSellLimit = 0x17,
        MonthlyCash = 0x18,
        TorvatraCoupon = 0x19,
        Recommend = 0x1a,
        Recommended = 0x1b,
        Register = 0x1c,
    }

    [JsonSerializable]
    public enum RewardBoxCashType : int
    {
        None = 0x00,
        Monthly = 0x01,
    }

    [JsonSerializable]
    public enum RewardBoxType : int
    {
        /// <summary>
        /// These are largely the same kinds as MissionRewardType under other numbers; Cash is 4
        /// here but 0 there, so map between them by name.
        /// </summary>
        None = 0x00,
        Card = 0x01,
        Item = 0x02,
        Money = 0x03,
        Cash = 0x04,
        Fp = 0x05,
        Ticket = 0x06,
    }
}
