using Shared.Dimension;

namespace Shared.DataClass
{
    /// <summary>
    /// Action codes are serialized and sit in groups by buff class, marked by the comments. New
    /// actions are appended at the end rather than put into a group, so that no existing code
    /// moves.
    /// </summary>
    [JsonSerializable]
    public enum BuffActionType
    {
        None = 0x00,

        /// StatBuff
        AmplifyDamageNormal = 0x01,
        AmplifyDamageSkill = 0x02,
        AmplifyDamage = 0x03,

        ReduceAttackNormal = 0x04,
        ReduceAttackSkill = 0x05,
        ReduceAttack = 0x06,

        ReduceHeal = 0x07,
        ReduceRecover = 0x08,

        /// StatStunBuff
        Taunt = 0x09,
        Stun = 0x0A,
        Silence = 0x0B,

        /// DotBuff & HotBuff
        AttackByCardAttack = 0x0C,
        AttackByCardHp = 0x0D,
        AttackByCardHeal = 0x0E,
        AttackByTotalAttack = 0x0F,
        AttackByTotalHp = 0x10,
        AttackByTotalHeal = 0x11,
        AttackByTargetHp = 0x12,
        AttackByTargetHpStackOnTime = 0x13,
        AttackByNormalAttack = 0x14,
        AttackByFixValue = 0x15,
        AttackByFixValueAttack = 0x16,
        AttackByFixValueHp = 0x17,
        AttackByFixValueNormal = 0x18,

        /// Dispel
        Dispel = 0x19,

        /// DelayedSkill
        DelayedSkill = 0x1A,

        /// StackCardBuff
        StackCardToAttackHeal = 0x1B,
        StackCardToHp = 0x1C,

        /// Seduction
        Seduction = 0x1D,

        /// DamageReduceBuff
        ReduceDamageNormal = 0x1E,
        ReduceDamageSkill = 0x1F,
        ReduceDamage = 0x20,
        ReduceDamageByHeal = 0x21,
        ReduceDamageByHp = 0x22,

        /// AmplifyBuff
        AmplifyAttackNormal = 0x23,
        AmplifyAttackSkill = 0x24,
        AmplifyAttackHp = 0x25,
        AmplifyAttack = 0x26,
        AmplifyHeal = 0x27,
        AmplifyRecover = 0x28,
        AmplifyCardStat = 0x29,

        /// DodgeBuff
        Dodge = 0x2A,

        /// DodgeDebuff
        DodgeDebuff = 0x2B,

        /// IgnoreDebuffApplyBuff
        IgnoreDebuffApply = 0x2C,

        /// Buff to DelayedSkill
        DelaySkillApply = 0x2D,

        /// HotBuff
        HealByCardHp = 0x2E,
        HealByCardHeal = 0x2F,
        HealByTotalHeal = 0x30,
        HealByTargetHp = 0x31,
        HealByFixValue = 0x32,
        HealByFixValueHeal = 0x33,
        HealByFixValueHp = 0x34,
        HealByFixValueTriggerAble = 0x35,

        /// Cleanse
        Cleanse = 0x36,

        /// Reflect
        Reflect = 0x37,
        ReflectOne = 0x38,

        /// Stability
        Stability = 0x39,

        /// Provoke
        Provoke = 0x3A,

        /// Quickness
        Quickness = 0x3B,

        /// Pierce
        Pierce = 0x3C,

        /// ShieldByCard
        ShieldByCardHeal = 0x3D,
        ShieldByCardHp = 0x3E,

        /// Passive
        /// StatBuff 타입 시작
        PassiveAtk = 0x3F,

        /// StatBuff 타입 끝
        PassiveHp = 0x40,

        /// HealBuff 타입 시작
        PassiveHeal = 0x41,
        PassiveAll = 0x42,

        /// HealBuff 타입 끝
        PassiveAllBattle = 0x43,

        /// DamageBuff 타입 시작
        PassiveDamage = 0x44,

        /// DamageBuff 타입 끝
        PassiveThorn = 0x45,
        PassiveRenew = 0x46,
        PassiveAddHeal = 0x47,
        PassiveDamageOnOverHeal = 0x48,
        PassiveAtkUser = 0x49,
        PassiveHpUser = 0x4A,
        PassiveHealUser = 0x4B,

        /// Escape
        Escape = 0x4C,

        /// Fix Hp
        FixHp = 0x4D,

        /// Multi Skill
        MultiSkill = 0x4E,

        /// RandomSkill
        RandomSkill = 0x4F,

        /// ForceBuff
        ForceBuff = 0x50,
        ForceBuffOnMe = 0x51,

        /// Interrupt
        Interrupt = 0x52,

        /// FIELD ONLY
        /// Ignite
        Ignite = 0x53,

        /// FieldRelativeHealBuff
        FieldChainHeal = 0x54,

        /// GunShip Command
        GunShipIgnite = 0x55,
        GunShipStack = 0x56,
        GunShipAttack = 0x57,

        /// FIELD ONLY END

        /// Evade
        Evade = 0x58,

        /// Counter
        Counter = 0x59,
        CounterOne = 0x5A,

        /* 084 추가 패시브 */
        /// Resurrection
        Resurrect = 0x5B,

        /// ChainHeal
        ChainHeal = 0x5C,
        LifeSteal = 0x5D,



        /// 090 추가 패시브
        SkillOnDamaged = 0x5E,
        /// SkillOnDamaged는 타겟을 필수 지정하지 않고, 맞으면 바로 발동하는 스킬
        SkillOnDamagedTargetFix = 0x5F,

        SkillOnDamagedNormal = 0x60,
        SkillOnDamagedSkill = 0x61,
        SkillOnDamagedSkillTargetFix = 0x62,

        SkillOnKill = 0x63,         //초살
        SkillOnSkillUse = 0x64,     //발동
        SkillOnBaseAttack = 0x65,   //공격시
        SkillOnSkillAttack = 0x66,  //타격시
        SkillOnHeal = 0x67,         //회복시
        SkillOnStack = 0x68,        //메인 카드에만 1회 적중
        /// <summary>
        /// SkillOnTick fires continuously with zero cooldown while stacking goes on.
        /// </summary>
        SkillOnTick = 0x69,         //꾸준하게 스택중일때 지속으로 쿨제로 트리거

        //nortator change triggerType
        HealOnHeal = 0x6A,          //회복시(조건에 따른 회복시 보정치)
    }

    [JsonSerializable]
    public enum BuffCategoryType
    {
        /// <summary>
        /// None is 0. The later members count up from it, from Buff = 1 to Divine = 4.
        /// </summary>
        None = 0,
        Buff,
        Debuff,
        Attack,
        Divine,
    }

    [JsonSerializable]
    public enum BuffIconType
    {
        None,
        Up,
        Down,
        Blood,
        Heal,
    }

    [JsonSerializable]
    public enum BuffSoundType
    {
        None,
        Defensive,
        Aggressive,
        Negative,
        Disable,
        Dot,
        Hot,
        Install,
    }

    /// <summary>
    /// 버프 동시적용에 대한 정의
    /// </summary>
    public enum BuffStackType
    {
        /// <summary>
        /// 동일한 버프 id끼리 1개만 존재
        /// </summary>
        OnlyOneBuff,
        /// <summary>
        /// 같은 유저에 같은 버프는 1개만 적용, 다른 유저의 같은 버프는 허용
        /// </summary>
        BuffPerUser,
        /// <summary>
        /// 같은 카드에 같은 버프는 1개만 적용, 다른 카드의 동일한 버프 허용
        /// </summary>
        BuffPerCard,
    }

    [JsonSerializable]
    public enum DispelType
    {
        /// <summary>
        /// All is 3, which equals Ally | Enemy numerically.
        /// </summary>
        None = 0,
        Ally = 1,
        Enemy = 2,
        All = 3,
    }

    [JsonSerializable]
    public enum BuffTriggerType
    {
        /// <summary>
        /// Trigger codes come from declaration order. Append new ones only at the end.
        /// </summary>
        None,
        Damaged,
        Heal,
        Recover,
        Die,
        Kill,
        Counter,
        BaseAttack,
        SkillAttack,
        SkillUse,
        Evade,
        CounterOne,
        OverHeal,
        DelaySkill,
    }
}
