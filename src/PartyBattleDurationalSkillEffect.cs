/*
 * Shows an HP change caused by a durational skill on the enemy, the user or one party member,
 * chosen by TargetType. A negative Value is a heal, shown as its negated amount; any other Value
 * is damage. Each branch shows the number, updates HP and shield with LogSeq, waits
 * TimeMessageShow and then hides the number. A party target is found by TargetLoginId. If no
 * member matches, nothing is shown. PartyAll has no case here.
 */
using System.Collections;
using Shared.DataClass;

/// <summary>
/// 지속형 스킬에 의한 HP 변화 로그
/// </summary>
public class PartyBattleDurationalSkillEffect : PartyBattleLogProcessor
{
    /// <summary>
    /// Sequence number passed with every HP update this processor makes.
    /// </summary>
    public int LogSeq;
    public WebSocketSkillDamage BattleLog;

    public override IEnumerator Process()
    {
        switch (TargetType)
        {
            case SkillUserType.Enemy:
                yield return MonoBehaviour.StartCoroutine(ProcessEffectEnemy());
                break;

            case SkillUserType.User:
                yield return MonoBehaviour.StartCoroutine(ProcessEffectUser());
                break;

            case SkillUserType.Party:
                int slotIndex;
                // The matching member's slot comes back through slotIndex; the member object
                // itself is used only as a found/not-found check.
                if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(BattleLog.TargetLoginId, out slotIndex, false) != null)
                {
                    yield return MonoBehaviour.StartCoroutine(ProcessEffectParty(slotIndex));
                }
                break;
        }
    }

    /// <summary>
    /// 사용자
    /// </summary>
    private IEnumerator ProcessEffectUser()
    {
        // Example: Value -120 shows a heal of 120, and Value 0 takes the damage branch.
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            Scene.ShowDamageToUser(BattleLog.Value, true, true);
            Scene.UpdateUserHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideDamageToUser(true);
        }
        else
        {
            Scene.ShowHealToUser(-BattleLog.Value);
            Scene.UpdateUserHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideHealToUser();
        }
    }

    /// <summary>
    /// 파티장
    /// </summary>
    private IEnumerator ProcessEffectParty(int slotIndex)
    {
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            Scene.ShowDamageToParty(slotIndex, BattleLog.Value, true);
            Scene.UpdatePartyHp(slotIndex, BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideDamageToParty(slotIndex);
        }
        else
        {
            Scene.ShowHealToParty(slotIndex, -BattleLog.Value);
            Scene.UpdatePartyHp(slotIndex, BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideHealToParty(slotIndex);
        }
    }

    /// <summary>
    /// 몬스터
    /// </summary>
    private IEnumerator ProcessEffectEnemy()
    {
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            // Only marks the hit as the player's own when the log's LoginId equals the account's
            // LoginId.
            bool isMyAttack = string.Equals(BattleLog.LoginId, PersistentScene.Static.AccountInfo.LoginId);
            // Durational damage never shakes the enemy, whoever caused it.
            var shakeLevel = BattlePlayerUiComponent.ShakeLevel.None;

            Scene.ShowDamageToEnemy(BattleLog.Value, shakeLevel, isMyAttack, true);
            Scene.UpdateEnemyHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideDamageToEnemy();
        }
        else
        {
            Scene.ShowHealToEnemy(-BattleLog.Value);
            Scene.UpdateEnemyHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideHealToEnemy();
        }
    }
}
