using System;

namespace Shared.DataClass
{
    using Helper;

    /// <summary>
    /// Skill definition with its presentation effects. Text fields are replaced by localization.
    /// </summary>
    [JsonSerializable]
    public class SkillData
    {
        public SkillData()
        {
        }

        public int SkillId { get; set; } // 스킬 번호
        public int SkillLevel { get; set; } // 스킬 레벨 1~5
        public string NameKor { get; set; } // 스킬 이름
        public string ShortName { get; set; }
        public string NameDescKor { get; set; } // 스킬 설명정보
        public bool UseUserAllHitEffect { get; set; }
        public bool HideCastingPostfix { get; set; }
        public string CardCastingEffectName { get; set; } // (First) 시전자의 카드 상단에 퍼지는 이펙트 이름
        public string CardEffectName { get; set; } // (First) 시전자의 카드 경계에서 번쩍이는 이펙트 이름
        public string PortraitCastingEffectName { get; set; } // (First) 시전자의 초상화에서 번쩍이는 이펙트 이름
        public string PortraitEffectName { get; set; } // (First) 시전자의 초상화에서 스킬 마력진 이펙트 이름
        public string EnemyEffectName { get; set; } // (First) 해당 전투 몬스터 앞에 뜨는 스킬 전펙트 이름
        public string UserHitEffectName { get; set; } // 스킬에 영향을 받은 아군의 초상화에 뜨는 타격 이펙트 이름
        public string UserBuffStayEffectName { get; set; } // 스킬에 영향을 받은 아군의 초상화에 뜨는 버프 이펙트 이름
        public string EnemyHitEffectName { get; set; } // 스킬에 영향을 받은 몬스터에 뜨는 타격 이펙트 이름
        public string EnemyBuffStayEffectName { get; set; } // 스킬에 영향을 받은 몬스터에 붙은 디버프 이펙트 이름
        public string SimpleCardCastingEffectName { get; set; } // 시전자의 카드 상단에 퍼지는 이펙트 이름
        public string SimpleCardEffectName { get; set; } // 시전자의 카드 경계에서 번쩍이는 이펙트 이름
        public string SimplePortraitCastingEffectName { get; set; } // 시전자의 초상화에서 번쩍이는 이펙트 이름
        public string SimplePortraitEffectName { get; set; } // 시전자의 초상화에서 스킬 마력진 이펙트 이름
        public string SimpleEnemyEffectName { get; set; } // 해당 전투 몬스터 앞에 뜨는 스킬 전펙트 이름
        public string SimpleUserHitEffectName { get; set; } // 스킬에 영향을 받은 아군의 초상화에 뜨는 타격 이펙트 이름
        public string SimpleUserBuffStayEffectName { get; set; } // 스킬에 영향을 받은 아군의 초상화에 뜨는 버프 이펙트 이름
        public string SimpleEnemyHitEffectName { get; set; } // 스킬에 영향을 받은 몬스터에 뜨는 타격 이펙트 이름
        public string SimpleEnemyBuffStayEffectName { get; set; } // 스킬에 영향을 받은 몬스터에 붙은 디버프 이펙트 이름
        public int ShowAlert { get; set; } // 0.일반스킬, 1.경고, 전멸기, 2.경고,타겟, 전멸기, 3.경고,일반 즉사기, 4.경고, 타겟, 즉사기
        public int ShowTarget { get; set; } // 스킬 대상으로 지정됐을때 해당몬스터가 흔들리는 연출이 뜨는지 여부
        public int SkillGrade { get; set; } // 스킬 등급
        public SkillTargetType TargetType { get; set; } // 스킬 대상자 타입
        public int TargetCount { get; set; } // 스킬 대상자 수
        public int TargetDied { get; set; } // 죽은 대상자 타겟 여부
        public int CastingTimeMs { get; set; } // 시전 시간
        public int DelayTimeMs { get; set; } // 후딜레이 시간
        public int CooltimeMs { get; set; } // 재사용 쿨타임
        public int CooltimeGroup { get; set; } // 쿨타임 그룹
        public int BlockInterrupt { get; set; } // 인터럽트 차단
        public int BlockDodge { get; set; } // 회피 차단
        public int BlockReflect { get; set; } // 반사 차단
        public int BlockTaunt { get; set; } // 어그로 차단
        public SkillBuffInfo FixBuffData1 { get; set; } // 고정 버프1 번호
        public SkillBuffInfo FixBuffData2 { get; set; } // 고정 버프2 번호
        public SkillBuffInfo NormalBuffData1 { get; set; } // 일반 버프1 번호
        public SkillBuffInfo NormalBuffData2 { get; set; } // 일반 버프2 번호
        public bool ShowMobSkillDesc { get; set; } // 몬스터 스킬 툴팁 설명 노출 여부
        public string FixDesc { get; set; }
        public string Desc { get; set; } // 툴팁 설명

        /// <summary>
        /// Only names and descriptions are localized. Effects and numbers are left unchanged.
        /// </summary>
        public void ApplyLocalizationData(SkillData data)
        {
            NameKor = data.NameKor;
            ShortName = data.ShortName;
            NameDescKor = data.NameDescKor;
            FixDesc = data.FixDesc;
            Desc = data.Desc;
        }

        /// <summary>
        /// Only the three role-targeted hostile types count as single target.
        /// </summary>
        public bool IsSingleTargetSkill()
        {
            if (TargetType == SkillTargetType.HostileTanker ||
                TargetType == SkillTargetType.HostileDealer ||
                TargetType == SkillTargetType.HostileHealer)
            {
                return true;
            }

            return false;
        }
    }

    [JsonSerializeDisable]
    public class SkillDataServer : SkillData
    {
        public SkillDataServer()
        {
        }

        #region 스킬 차단 옵션 : 전역 스킬에서만 사용하는 옵션임. 다른 스킬들은 해당 Value가 0으로 설정되어있을 것임.

        /// <summary>
        /// Any value of 0 or less means the skill is not blocked.
        /// </summary>
        public bool InterruptAble
        {
            get { return BlockInterrupt <= 0; }
        }

        public bool DodgeAble
        {
            get { return BlockDodge <= 0; }
        }

        public bool ReflectAble
        {
            get { return BlockReflect <= 0; }
        }

        public bool TauntAble
        {
            get { return BlockTaunt <= 0; }
        }

        #endregion 스킬 차단 옵션 : 전역 스킬에서만 사용하는 옵션임. 다른 스킬들은 해당 Value가 0으로 설정되어있을 것임.

        public bool PassiveProcOneTime { get; set; }
        public bool PassiveProcShow { get; set; } // 패시브 스킬에서 Proc을 Ui에 표시할 지 여부

        /// <summary>
        /// A skill that targets a whole party on either side counts as a party buff.
        /// </summary>
        public bool IsPartyBuffSkill()
        {
            return TargetType == SkillTargetType.FriendlyParty ||
                TargetType == SkillTargetType.HostileParty;
        }

        /// <summary>
        /// Low-HP target types choose their target at cast time. Every other type has a fixed
        /// target.
        /// </summary>
        public bool IsFixTargetSkill()
        {
            return (TargetType != SkillTargetType.FriendlyLowHpRate &&
                    TargetType != SkillTargetType.FriendlyLowHpRateTank &&
                    TargetType != SkillTargetType.FriendlyLowHp &&
                    TargetType != SkillTargetType.FriendlyLowHpTank);
        }
    }

    /// <summary>
    /// One buff on a skill. BuffValue and SubValue are indexed by SkillDescData.
    /// </summary>
    [JsonSerializable]
    public class SkillBuffInfo
    {
        public SkillBuffInfo()
        {
        }

        public int BuffId { get; set; } // 버프 번호
        public int[] BuffValue { get; set; } // 버프 값
        public int[] SubValue { get; set; } // 버프 서브 값 
        public bool OnlyOneProc { get; set; } // 동일 효과 버프가 중첩되지 않고 하나만 발생하는지 여부        
        public int BuffDurationMs { get; set; } // 버프 지속시간
        public int BuffIntervalMs { get; set; } // 효과 발생 간격 
        public int BuffStack { get; set; } // 버프 중첩수

        // 버프 중첩 타입 : 0.null, 1.턴만, 2.대상만, 3.효과만, 4.턴,타겟, 5.턴,효과, 6.대상,효과, 7.턴,대상,효과
        public int BuffStackType { get; set; }
    }

    /// <summary>
    /// Describes how a value from a buff array is formatted into tooltip text.
    /// </summary>
    [JsonSerializable]
    public class SkillDescData
    {
        public SkillDescData()
        {
        }

        public string Index { get; set; }
        public int BuffValueIndex { get; set; }
        public int SubValueIndex { get; set; }
        public SkillDescStatType StatType { get; set; }
        public bool ApplyRoleBonusIfExist { get; set; }
        public string Text { get; set; }
    }
}
