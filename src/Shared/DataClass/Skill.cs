using Shared.Dimension;

namespace Shared.DataClass
{
    /// <summary>
    /// Only Success allows the cast. Every other value means the skill is not used.
    /// </summary>
    public enum UseSkillResult
    {
        Success,                /// 스킬 사용 성공
        Fail,                   /// 그외 실패, 혹시 모르니 처리 해주세요..인데 사실 안 쓰는 거 같긴 함
        Cooltime,               /// 쿨타임 아직 남음. 사용 불가
        CannotSpellSkill,       /// 스킬 사용이 막혀있음. 사용 불가
        InvalidSkill,           /// 스킬 인덱스 잘못됨. 사용 불가
        InvalidBuff,            /// 버프가 없거나 이미 해제 됨. 사용 불가
        InvalidTarget,          /// 지정된 타겟이 스킬 사용 불가능. 사용 불가
        AlreadyCasting,         /// 이미 다른 스킬을 준비중임. 사용 불가 (사용 불가는 아니지만 아직 미구현)
        TargetDied,				/// 사망한 대상
        TargetNotDied			/// 사망하지 않은 대상
    }

    /// <summary>
    /// Skills that only play an effect, numbered from 1.
    /// </summary>
    public enum EffectOnlySkill
    {
        Revive = 1,
        Regen = 2,
        Transform = 3,
    };

    /// <summary>
    /// The negative range is for monster passives only. They cancel matching buffs, and card skills
    /// cannot use them.
    /// </summary>
    public enum PassiveStatBuffEnum
    {
        // 몬스터 패시브 - 버프 상쇄. 몬스터 스킬에만 사용가능, 카드 스킬 불가
        BuffAtk = -1,
        BuffHp = -2,
        BuffHeal = -3,
        BuffDamage = -4,

        BlockTaunt = -101,
        BlockReflect = -102,
        BlockDodge = -103,
        BlockInterrupt = -104,
        /// <summary>
        /// Marks where the single-buff indexes begin, at -10000. It sits well below the Block
        /// codes, which go down to -104.
        /// </summary>
        SingleBuffIndexStart = -10000 // 정색...
    }

    /// <summary>
    /// Passives that only proc, numbered from 21. This range does not overlap the icon-only range
    /// of 11 to 13.
    /// </summary>
    public enum PassiveProcOnlySkill
    {
        Thorn = 21,
        Renew = 22,
        AddHeal = 23,
        DamageOnOverHeal = 24,
    }

    public enum PassiveIconOnlySkill
    {
        Arrow1 = 11,
        Arrow2 = 12,
        Arrow3 = 13,
    }

    /// <summary>
    /// Effect slots, split between the casting phase and the cast phase, and between the caster and
    /// the target.
    /// </summary>
    public enum SkillEffectType
    {
        CardCasting = 0,            /// 카드 캐스팅 이펙트/배경
        CardCast = 1,               /// 카드 릴리즈 이펙트
        PortraitCasting = 2,        /// 포트레이트 캐스팅 이펙트/배경
        PortraitCast = 3,           /// 포트레이트 릴리즈 이펙트
        EnemyCast = 4,              /// 적 릴리즈 이펙트
        UserHit = 5,                /// 유저 일회성 피격 이펙트
        UserBuffStay = 6,           /// 유저 지속성 이펙트
        AllUserBuff = 7,            /// 전체 지속성 이펙트
        EnemyHit = 8,               /// 적 일회성 피격 이펙트
        EnemyBuffStay = 9,          /// 적 지속성 이펙트
    }

    /// <summary>
    /// Target rules are stored by number. Friendly targets take 3 to 10 and hostile targets 11 to
    /// 18.
    /// </summary>
    [JsonSerializable]
    public enum SkillTargetType
    {
        None = 0,
        Self = 1,                       // 자기 자신만 지정
        Field = 2,                      // 필드 전체
        FriendlyTarget = 3,             // 아군 타겟 지정
        FriendlyParty = 4,
        FriendlyPartyTarget = 5,
        FriendlyLowHp = 6,
        FriendlyLowHpTank = 7,
        FriendlyLowHpRate = 8,
        FriendlyLowHpRateTank = 9,
        FriendlyLowHpRateTarget = 10,
        HostileTanker = 11,
        HostileDealer = 12,
        HostileHealer = 13,
        HostileRandom = 14,
        HostileTargetLower = 15,
        HostileLowerHpRate = 16,
        HostileHigherHpRate = 17,
        HostileParty = 18,
    };

    /// <summary>
    /// Kinds of skill alert, from Casting at 0 to BlockEtc at 5.
    /// </summary>
    public enum SkillAlertType
    {
        Casting = 0,
        Cast = 1,
        Interrupt = 2,
        BlockInterrupt = 3,
        BlockDodge = 4,
        BlockEtc = 5,
    };

    /// <summary>
    /// 스킬 설명문 내 스탯 표기 타입
    /// 효과(atk), 생명(hp), 회복(heal) 으로 특정
    /// </summary>
    public enum SkillDescStatType
    {
        /// <summary>
        /// Zero means the description shows no stat.
        /// </summary>
        None = 0x00,
        Atk = 0x01,
        Hp = 0x02,
        Heal = 0x03,
    };
}
