using System;

namespace Shared.DataClass
{
    /// <summary>
    /// Implicit codes, so the member order is part of the serialized format.
    /// </summary>
    [JsonSerializable]
    public enum CardFusionType
    {
        None,
        EvolveExp,
        CardExp,
        EnhanceAdd,
        EnhanceOver,
        EnhanceEasyOnly,
        SellOnly,
        QRareJoker,
    }

    [JsonSerializable]
    public enum CardSkillProcType
    {
        /// <summary>
        /// The numbers skip 3, and the passive entries start above PassiveSkillStart, which is 100.
        /// Values above 100 mark a passive proc, for example ApAbs is 101.
        /// </summary>
        None,

        /// BuffActionType에 대응되는 카드 스킬 타입 enum들
        /// 워낙 복잡해서 그냥 false가 나는 경우 return하는 형태로 조건을 걸기로 했다
        Atk = 1,                         /// StatTypeBuff, StatStunBuff(IsAttackLimit, IsSkillLimit 대응)
        Heal = 2,                        /// HealTypeBuff
        ReduceDamage = 4,                /// DamageReduceBuff
        Evade = 5,                       /// DodgeBuff

        /// 스킬 사용시에만 사용하는 enum들
        SkillBoost = 6,                  /// AmplifyBuff(AmplifyAttackSkill 때문에)
        IgnoreDamage = 7,                /// IgnoreDefendBuff
        Reflect = 8,                     /// ReflectBuff

        /// 카드 스킬에서 발동하는 Passive Skill Type
        PassiveSkillStart = 100,
        ApAbs = 101,                     /// AbsAdditionAttack
        ApCard = 102,                    /// CardAdditionAttack
        BcAbs = 106,                     /// AbsAdditionBattleCost
        BcCard = 107,                    /// CardAdditionBattleCost
        SpAbs = 111,                     /// AbsAdditionStartSp
    }

    ///몬스터 조건 해당
    [JsonSerializable]
    public enum CardSkillCondType
    {
        None,
        TargetHpPercentUpper,
        TargetHpPercentLower,
        UserHpPercentUpper,
        UserHpPercentLower,
        UserAttackCountUpper,
        UserAttackCountFix,
        TargetFactionFix,
        UserFactionFix,
        DeckFactionCountUpper,
        DeckFactionCountLower,
        DeckFactionPercentUpper,
        DeckFactionPercentLower,
        DeckCountUpper,
        DeckCountLower,
    }

    /// <summary>
    /// Channel selector for card image layers. It is not serialized.
    /// </summary>
    public enum CardChannelType
    {
        Original = 0,
        R,
        G,
        B,
        HeightMap,
        Background,
    }

    /// <summary>
    /// Rarities rise from 1 to 7, so comparing the numbers orders the rarities.
    /// </summary>
    [JsonSerializable]
    public enum CardRarity : int
    {
        None = 0,
        Normal = 1,
        NormalPlus = 2,
        Rare = 3,
        RarePlus = 4,
        SuperRare = 5,
        SuperRarePlus = 6,
        QRare = 7,
        /// <summary>
        /// Max shares the value 7 with QRare. Converting 7 back to a name can yield either one.
        /// </summary>
        Max = 7,
    }

    [JsonSerializable]
    public enum CardFactionType
    {
        /// <summary>
        /// Zero means no faction. The faction values that follow run from 1 to 5.
        /// </summary>
        None = 0,
        Eastern,
        Western,
        SF,
        Mystery,
        Etc
    }

    [JsonSerializable]
    public enum CardRoleType
    {
        /// <summary>
        /// Wild takes 0 here, while GachaRoleType uses 0 for None and RewardRoleType swaps the
        /// Dealer and Healer codes. Do not cast between these role enums.
        /// </summary>
        Wild = 0,         // 와일드
        Tanker = 1,          // 탱커
        Healer = 2,        // 힐러
        Dealer = 3,         // 딜러
        None = -1,          // no role: what a card component shows before it is given one
    }

    public enum CardEvolutionLevel
    {
        Normal = 0x00,
        Evolution = 0x01,
        Chaos = 0x02,
    }
}
