/*
 * Keeps the client-side battle state of one actor: hit points and shield, stat rates, the buffs
 * shown on it and the end times of its skill cooldowns. SynchonizeWithServerData replaces all of
 * it from a full server snapshot. Between snapshots, the SynchonizeStat overloads, UpdateCurHp,
 * UpdateBuffIcon and RemoveBuff apply smaller updates. Stat rates away from their neutral value
 * are mirrored into the same buff dictionary as synthetic passive entries under negative keys, and
 * buff changes recompute whether skills are blocked. Update must run repeatedly so expired
 * cooldowns are dropped, and each dictionary is accessed only under a lock on itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;

public class BattleBaseActor
{
    /// <summary>
    /// Cooldown end times in milliseconds keyed by cooldown group, converted to client time by
    /// GetOffsetApplyedClientTime when compared; key 0 holds the global cooldown that blocks every
    /// skill in IsSkillInCooltime.
    /// </summary>
    private readonly Dictionary<int, long> _skillCoolTimeGroup = new Dictionary<int, long>();
    /// <summary>
    /// Cooldown end times for skills without a group, keyed by card number, which is SkillNumber in
    /// server snapshots.
    /// </summary>
    private readonly Dictionary<int, long> _skillCoolTime = new Dictionary<int, long>();
    /// <summary>
    /// Buffs to display keyed by BuffIndex; server buffs and the synthetic stat passives under keys
    /// -1 to -4 share this dictionary.
    /// </summary>
    private readonly Dictionary<int, UserBuffData> _buffInfoDic = new Dictionary<int, UserBuffData>();

    /// <summary>
    /// Starting both values at 1 rather than 0 means IsDied stays false before the first snapshot
    /// arrives.
    /// </summary>
    private long _curHp = 1;
    private long _maxHp = 1;
    private long _shieldHp;

    public int Level = 1;

    /// <summary>
    /// Rates use 10000 as the neutral value, and UpdateStatPassiveBuffSub removes the passive entry
    /// when a rate equals it; DamageRate is instead neutral at 0 or below.
    /// </summary>
    public int AtkRate = 10000;
    public int HpRate = 10000;
    public int HealRate = 10000;
    public int DamageRate;

    /// <summary>
    /// Set by reference in the passive update helpers to the skill id chosen for the matching
    /// passive entry.
    /// </summary>
    public int AtkSkill;
    public int HpSkill;
    public int HealSkill;
    public int DamageSkill;

    public string NickName = "Unknown";
    public string LoginId = string.Empty;

    public CardRoleType Role;
    public ShowCardInfo ShowCardInfo;

    public bool IsDummy;
    
    /// <summary>
    /// Highest stat log index applied so far by UpdateCurHp; a full snapshot resets it to 0 so the
    /// next update is accepted.
    /// </summary>
    private int _lastStatLogIndex;

    public int AvatarSkinIndex;

    public bool OpenUser;

    public long CurHp
    {
        get { return _curHp; }
    }

    public long MaxHp
    {
        get { return _maxHp; }
    }

    public long ShieldHp
    {
        get { return _shieldHp; }
    }

    public bool IsDied
    {
        get
        {
            // A non-positive max means no stats have been received yet, so the actor is not
            // reported dead even at 0 hit points.
            if (_maxHp <= 0)
            {
                return false;
            }

            return !(_curHp > 0);
        }
    }

    public int LastStatLogIndex
    {
        get { return _lastStatLogIndex; }
    }

    private bool _skillUsable = true;

    public bool SkillUsable
    {
        get { return _skillUsable; }
    }
    
    /// <summary>
    /// Buffs are rebuilt first so skill usability is recomputed before cooldowns and stats are
    /// replaced. The passive stat entries are added back last, because the clear at the start of
    /// the buff section removed them.
    /// </summary>
    public void SynchonizeWithServerData(UserBattleDataTransfer userBattleDataTransfer)
    {
        if (userBattleDataTransfer == null)
        {
            return;
        }

        lock (_buffInfoDic)
        {
            _buffInfoDic.Clear();
            foreach (UserBuffData buffData in userBattleDataTransfer.UserBuffData)
            {
                // The first buff with a given BuffIndex wins; later duplicates are skipped rather
                // than making Add throw.
                if (_buffInfoDic.ContainsKey(buffData.BuffIndex))
                {
                    continue;
                }

                // Buffs whose skill or buff definition is unknown, or whose icon is not visible,
                // are left out so only displayable buffs are kept.
                SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(buffData.SkillId, buffData.Level);
                if (skillData == null)
                {
                    continue;
                }

                BuffData d = PersistentScene.Static.BuffDataManager.GetData(buffData.BuffId);
                if (d == null || !d.CheckIconVisible())
                {
                    continue;
                }

                _buffInfoDic.Add(buffData.BuffIndex, buffData);
            }

            // Runs while the buff lock is held, which CheckSkillUsableByBuff relies on since it
            // takes no lock itself.
            CheckSkillUsableByBuff();
        }

        lock (_skillCoolTime)
        {
            _skillCoolTime.Clear();
            foreach (UserSkillData skillData in userBattleDataTransfer.UserSkillData)
            {
                // Add throws if SkillNumber repeats within the list, unlike the buff loop above,
                // which skips repeats.
                _skillCoolTime.Add(skillData.SkillNumber, skillData.CoolTimeMs);
            }
        }

        lock (_skillCoolTimeGroup)
        {
            _skillCoolTimeGroup.Clear();
            foreach (UserSkillData skillData in userBattleDataTransfer.UserSkillDataGroup)
            {
                _skillCoolTimeGroup.Add(skillData.SkillNumber, skillData.CoolTimeMs);
            }
        }
        
        // With the index at 0, the next UpdateCurHp with any non-negative index takes effect.
        _lastStatLogIndex = 0;
        _curHp = userBattleDataTransfer.CurHp;
        _maxHp = userBattleDataTransfer.MaxHp;
        _shieldHp = userBattleDataTransfer.ShieldHp;
        _lastStatLogIndex = 0;
        AtkRate = userBattleDataTransfer.AtkRate;
        HpRate = userBattleDataTransfer.HpRate;
        HealRate = userBattleDataTransfer.HealRate;
        DamageRate = userBattleDataTransfer.DamageRate;
        Level = userBattleDataTransfer.Level;
        NickName = userBattleDataTransfer.NickName;
        ShowCardInfo = userBattleDataTransfer.CardInfo;
        LoginId = userBattleDataTransfer.LoginId;
        Role = userBattleDataTransfer.Role;
        IsDummy = userBattleDataTransfer.Dummy;
        AvatarSkinIndex = userBattleDataTransfer.AvatarSkinIndex;
        OpenUser = userBattleDataTransfer.OpenUser;

        UpdateStatPassiveBuff();
    }

    /// <summary>
    /// Applies a stat change push and also refreshes the passive stat entries, since rates may have
    /// changed.
    /// </summary>
    public void SynchonizeStat(WebSocketStatChange webSocketData)
    {
        _curHp = webSocketData.Hp;
        _maxHp = webSocketData.MaxHp;
        _shieldHp = webSocketData.ShieldHp;
        AtkRate = webSocketData.AtkRate;
        HpRate = webSocketData.HpRate;
        HealRate = webSocketData.HealRate;
        DamageRate = webSocketData.DamageRate;

        UpdateStatPassiveBuff();
    }

    /// <summary>
    /// Changes only hit points and shield, so the rate-based passive entries stay as they are.
    /// </summary>
    public void SynchonizeStat(WebSocketMaxHpChange webSocketData)
    {
        _curHp = webSocketData.TargetHp;
        _maxHp = webSocketData.MaxHp;
        _shieldHp = webSocketData.ShieldHp;
    }

    /// <summary>
    /// Applies hit points only when newLogIndex is not older than the last one applied. For
    /// example, with 5 stored, index 4 returns false and changes nothing, while 5 or 6 is applied
    /// and returns true.
    /// </summary>
    public bool UpdateCurHp(long curHp, long shieldHp, int newLogIndex)
    {
        if (_lastStatLogIndex <= newLogIndex)
        {
            _lastStatLogIndex = newLogIndex;
            _curHp = curHp;
            _shieldHp = shieldHp;
            return true;
        }

        return false;
    }

    public void Update()
    {
        // Local clock time, compared against cooldown ends after GetOffsetApplyedClientTime
        // converts them to client time.
        DateTime currentTime = DateTime.Now;

        UpdateSkillCoolTime(currentTime);
    }

    public void UpdateSkillCoolTime(DateTime currentTime)
    {
        lock (_skillCoolTime)
        {
            // Keys are collected first and removed afterwards, since removing from a Dictionary
            // while enumerating it throws.
            List<int> remove = new List<int>();
            
            foreach (KeyValuePair<int, long> skillCoolTime in _skillCoolTime)
            {
                var offsetApplyedTime = PersistentScene.Static.GetOffsetApplyedClientTime(skillCoolTime.Value);
       
                // An entry ends once the current time reaches its converted end time; the group
                // dictionary below follows the same rule.
                if (currentTime >= offsetApplyedTime)
                {
                    remove.Add(skillCoolTime.Key);
                }
            }

            foreach (int i in remove)
            {
                _skillCoolTime.Remove(i);
            }
        }
        
        lock (_skillCoolTimeGroup)
        {
            List<int> remove = new List<int>();
            
            foreach (KeyValuePair<int, long> skillCoolTime in _skillCoolTimeGroup)
            {
                var offsetApplyedTime = PersistentScene.Static.GetOffsetApplyedClientTime(skillCoolTime.Value);
                
                if (currentTime >= offsetApplyedTime)
                {
                    remove.Add(skillCoolTime.Key);
                }
            }

            foreach (int i in remove)
            {
                _skillCoolTimeGroup.Remove(i);
            }
        }
    }

    /// <summary>
    /// Checks a global cooldown under group key 0 first, then the skill's group if CooltimeGroup is
    /// above 0, otherwise the per-card entry, and returns the matching end time. A grouped skill
    /// never looks at the per-card dictionary.
    /// </summary>
    public bool IsSkillInCooltime(int cardNumber, SkillData skillData, out long coolEndTimeMs)
    {
        coolEndTimeMs = 0;
        
        // A null skill is reported as in cooldown with end time 0, so callers treat it as not
        // usable.
        if (skillData == null)
        {
            return true;
        }

        lock (_skillCoolTimeGroup)
        {
            if (_skillCoolTimeGroup.TryGetValue(0, out coolEndTimeMs))
            {
                return true;
            }
        }

        if (skillData.CooltimeGroup > 0)
        {
            lock (_skillCoolTimeGroup)
            {
                return _skillCoolTimeGroup.TryGetValue(skillData.CooltimeGroup, out coolEndTimeMs);
            }
        }
        
        lock (_skillCoolTime)
        {
            return _skillCoolTime.TryGetValue(cardNumber, out coolEndTimeMs);
        }
    }

    /// <summary>
    /// Uses the group dictionary when CooltimeGroup is above 0, otherwise the card number. An
    /// existing entry only moves later, so adding 8000 after 9000 keeps 9000. skillData must not be
    /// null here.
    /// </summary>
    public void AddSkillCoolTime(int cardNumber, SkillData skillData, long coolEndTimeMs)
    {
        if (skillData.CooltimeGroup > 0)
        {
            int cooltimeGroup = skillData.CooltimeGroup;
            
            lock (_skillCoolTimeGroup)
            {
                long oldValue;
                if (_skillCoolTimeGroup.TryGetValue(cooltimeGroup, out oldValue))
                {
                    if (oldValue < coolEndTimeMs)
                    {
                        _skillCoolTimeGroup[cooltimeGroup] = coolEndTimeMs;
                    }
                }
                else
                {
                    _skillCoolTimeGroup.Add(cooltimeGroup, coolEndTimeMs);
                }
            }
        }
        else
        {
            int cooltimeGroup = cardNumber;
            
            lock (_skillCoolTime)
            {
                long oldValue;
                if (_skillCoolTime.TryGetValue(cooltimeGroup, out oldValue))
                {
                    if (oldValue < coolEndTimeMs)
                    {
                        _skillCoolTime[cooltimeGroup] = coolEndTimeMs;
                    }
                }
                else
                {
                    _skillCoolTime.Add(cooltimeGroup, coolEndTimeMs);
                }
            }
        }
    }

    /// <summary>
    /// Removes the entry AddSkillCoolTime would have used for this skill; the global cooldown under
    /// key 0 is left alone.
    /// </summary>
    public void RemoveSkillCoolTime(int cardNumber, SkillData skillData)
    {
        if (skillData.CooltimeGroup > 0)
        {
            lock (_skillCoolTimeGroup)
            {
                _skillCoolTimeGroup.Remove(skillData.CooltimeGroup);
            }
        }
        else
        {
            lock (_skillCoolTime)
            {
                _skillCoolTime.Remove(cardNumber);
            }
        }
    }

    public void ClearSkillCoolTime()
    {
        lock (_skillCoolTimeGroup)
        {
            _skillCoolTimeGroup.Clear();
        }

        lock (_skillCoolTime)
        {
            _skillCoolTime.Clear();
        }
    }

    /// <summary>
    /// Stores the global cooldown under key 0 of the group dictionary, keeping the later end time
    /// if one is already set; grouped skills only use keys above 0.
    /// </summary>
    public void AddSkillGlobalCoolTime(long endTimeMs)
    {
        lock (_skillCoolTimeGroup)
        {
            long oldValue;
            if (_skillCoolTimeGroup.TryGetValue(0, out oldValue))
            {
                if (oldValue < endTimeMs)
                {
                    _skillCoolTimeGroup[0] = endTimeMs;
                }
            }
            else
            {
                _skillCoolTimeGroup.Add(0, endTimeMs);
            }
        }
    }

    public void RemoveSkillGlobalCoolTime()
    {
        lock (_skillCoolTimeGroup)
        {
            _skillCoolTimeGroup.Remove(0);
        }
    }

    /// <summary>
    /// Each stat rate has its own negative key from -1 to -4 in the buff dictionary. Damage uses a
    /// zero-based check instead of the 10000 baseline.
    /// </summary>
    private void UpdateStatPassiveBuff()
    {
        lock (_buffInfoDic)
        {
            UpdateStatPassiveBuffSub(-1, AtkRate, ref AtkSkill);
            UpdateStatPassiveBuffSub(-2, HpRate, ref HpSkill);
            UpdateStatPassiveBuffSub(-3, HealRate, ref HealSkill);
            UpdateStatPassiveBuffSubFromZero(-4, DamageRate, ref DamageSkill);
        }
    }

    /// <summary>
    /// Stores the rate as an offset from 10000 in ValueA; for example, HpRate 11500 gives 1500. It
    /// then picks skill id 13, 12 or 11 by comparing that offset with CommonPassive_Positive_2 and
    /// then CommonPassive_Positive_1.
    /// </summary>
    private void UpdateStatPassiveBuffSub(int buffId, int statRate, ref int skillId)
    {
        if (statRate == 10000)
        {
            _buffInfoDic.Remove(buffId);
        }
        else
        {
            int permilRate = statRate - 10000;

            UserBuffData buff;
            if (_buffInfoDic.TryGetValue(buffId, out buff))
            {
                // The skill id is recomputed only when the value changed; otherwise skillId keeps
                // its previous value.
                if (buff.ValueA != permilRate)
                {
                    buff.ValueA = permilRate;
                    if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Positive_2)
                    {
                        skillId = 13;
                    }
                    else if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Positive_1)
                    {
                        skillId = 12;
                    }
                    else
                    {
                        skillId = 11;
                    }
                    buff.SkillId = skillId;
                }
            }
            else
            {
                buff = new UserBuffData()
                {
                    BuffId = buffId,
                    BuffIndex = buffId,
                    BuffStack = 1,
                    IsPassive = true,
                    ValueA = permilRate,
                };
                if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Positive_2)
                {
                    skillId = 13;
                }
                else if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Positive_1)
                {
                    skillId = 12;
                }
                else
                {
                    skillId = 11;
                }
                buff.SkillId = skillId;
                _buffInfoDic.Add(buffId, buff);
            }
        }
    }

    /// <summary>
    /// Like UpdateStatPassiveBuffSub, but the rate itself is the value, and any rate of 0 or below
    /// removes the entry. Thresholds come from the CommonPassive_Negative pair, and the skill id is
    /// recomputed on every call.
    /// </summary>
    private void UpdateStatPassiveBuffSubFromZero(int buffId, int statRate, ref int skillId)
    {
        if (statRate <= 0)
        {
            _buffInfoDic.Remove(buffId);
        }
        else
        {
            int permilRate = statRate;

            UserBuffData buff;
            if (_buffInfoDic.TryGetValue(buffId, out buff))
            {
                buff.ValueA = statRate;
                if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Negative_2)
                {
                    skillId = 13;
                }
                else if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Negative_1)
                {
                    skillId = 12;
                }
                else
                {
                    skillId = 11;
                }
                buff.SkillId = skillId;
            }
            else
            {
                buff = new UserBuffData()
                {
                    BuffId = buffId,
                    BuffIndex = buffId,
                    BuffStack = 1,
                    IsPassive = true,
                    ValueA = statRate,
                };
                if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Negative_2)
                {
                    skillId = 13;
                }
                else if (permilRate > PersistentScene.Static.CommonDataManager.CommonTableData.CommonPassive_Negative_1)
                {
                    skillId = 12;
                }
                else
                {
                    skillId = 11;
                }
                buff.SkillId = skillId;
                _buffInfoDic.Add(buffId, buff);
            }
        }
    }

    public void UpdateBuffIcon(WebSocketBuff webSocketData)
    {
        // A non-passive buff with no remaining duration is ignored; the same skill, buff and icon
        // checks as the full snapshot then decide whether it is shown.
        if (!webSocketData.UserBuffData.IsPassive)
        {
            if (webSocketData.UserBuffData.DurationMs <= 0)
            {
                return;
            }
        }

        lock (_buffInfoDic)
        {
            SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(webSocketData.UserBuffData.SkillId, webSocketData.UserBuffData.Level);
            if (skillData == null)
            {
                return;
            }

            BuffData buffData = PersistentScene.Static.BuffDataManager.GetData(webSocketData.UserBuffData.BuffId);
            if (buffData == null || !buffData.CheckIconVisible())
            {
                return;
            }

            UserBuffData buff;
            // Updates the stored object field by field. BuffId is not copied, so the stun or
            // silence check cannot change and is not rerun.
            if (_buffInfoDic.TryGetValue(webSocketData.UserBuffData.BuffIndex, out buff))
            {
                buff.ValueA = webSocketData.UserBuffData.ValueA;
                buff.ValueB = webSocketData.UserBuffData.ValueB;
                buff.IntervalMs = webSocketData.UserBuffData.IntervalMs;
                buff.DurationMs = webSocketData.UserBuffData.DurationMs;
                buff.BuffStack = webSocketData.UserBuffData.BuffStack;
                buff.EndTimeMs = webSocketData.UserBuffData.EndTimeMs;
            }
            else
            {
                // A new buff is stored as the incoming object itself, then usability is rechecked
                // since it may be a stun or silence.
                _buffInfoDic.Add(webSocketData.UserBuffData.BuffIndex, webSocketData.UserBuffData);
                CheckSkillUsableByBuff();
            }
        }
    }

    /// <summary>
    /// Returns the removed entry, or null when the index is unknown. Removal rechecks usability
    /// since a stun or silence may have ended.
    /// </summary>
    public UserBuffData RemoveBuff(int buffIndex)
    {
        lock (_buffInfoDic)
        {
            UserBuffData buff;
            if (_buffInfoDic.TryGetValue(buffIndex, out buff))
            {
                _buffInfoDic.Remove(buffIndex);
                CheckSkillUsableByBuff();
                return buff;
            }
        }

        return null;
    }

    /// <summary>
    /// 스턴, 침묵 상태를 계산/갱신
    /// </summary>
    private void CheckSkillUsableByBuff()
    {
        // Skills stay usable unless any stored buff resolves to a Silence or Stun definition;
        // unknown BuffIds are ignored, and callers hold the _buffInfoDic lock.
        bool skillUsable = true;
        foreach (var buff in _buffInfoDic.Values)
        {
            BuffData data = PersistentScene.Static.BuffDataManager.GetData(buff.BuffId);
            if (data == null)
            {
                continue;
            }

            if (data.BuffType == BuffActionType.Silence || data.BuffType == BuffActionType.Stun)
            {
                skillUsable = false;
                break;
            }
        }
    
        _skillUsable = skillUsable;
    }

    public List<UserBuffData> GetUserBuffDataList()
    {
        lock (_buffInfoDic)
        {
            // Returns a new list, so callers can enumerate it outside the lock while the
            // dictionary keeps changing.
            return _buffInfoDic.Select(data => data.Value).ToList();
        }
    }
}
