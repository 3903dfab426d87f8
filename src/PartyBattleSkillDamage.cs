/*
 * Shows an HP change from a skill hit on the enemy, the user or one party member, chosen by
 * TargetType. A negative Value is a heal shown as its negated amount; other values are damage.
 * Damage to the user or a party member also shakes their thumbnail. Damage to the enemy adds hit
 * effects scaled by whether the hit was the player's own. Every branch updates HP and shield with
 * LogSeq, waits TimeMessageShow and hides the number. A party target is found by TargetLoginId and
 * skipped if no member matches.
 */
using System.Collections;
using Shared.DataClass;

/// <summary>
/// 스킬 발동에 의한 HP 변화 로그
/// </summary>
public class PartyBattleSkillDamage : PartyBattleLogProcessor
{
    /// <summary>
    /// Sequence number passed with each HP update.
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
                // The out slotIndex is what drives the party effect; the returned member only
                // signals a match.
                if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(BattleLog.TargetLoginId, out slotIndex, false) != null)
                {
                    yield return MonoBehaviour.StartCoroutine(ProcessEffectParty(slotIndex));
                }

                break;
        }

        yield break;
    }

    /// <summary>
    /// 사용자의 HP가 변하는 스킬
    /// </summary>
    private IEnumerator ProcessEffectUser()
    {
        // Example: Value -50 shows a heal of 50, while Value 0 counts as damage.
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            Scene.ShowDamageToUser(BattleLog.Value, true, false);
            Scene.UpdateUserHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);
            // User damage shakes the thumbnail for TimeMessageShow and shakes the skill deck for
            // TimeWait with strength 10.
            Scene.PlayerObjects.BattleUiComponentPlayer.ShakeThumbnail(TimeMessageShow, BattlePlayerUiComponent.ShakeLevel.High);
            Scene.ShakeSkillDeck(TimeWait, 10f);

            yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
            Scene.HideDamageToUser(false);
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
    /// 파티장의 HP가 변하는 스킬
    /// </summary>
    private IEnumerator ProcessEffectParty(int slotIndex)
    {
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            Scene.ShowDamageToParty(slotIndex, BattleLog.Value, true);
            Scene.UpdatePartyHp(slotIndex, BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);
            // The shake is skipped when the scene has no UI component for that slot.
            var playerUiComponent = Scene.GetPlayerUiComponent(slotIndex);
            if (playerUiComponent != null)
            {
                playerUiComponent.ShakeThumbnail(0.4f, BattlePlayerUiComponent.ShakeLevel.High);
            }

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
    /// 몬스터의 HP가 변하는 스킬
    /// </summary>
    private IEnumerator ProcessEffectEnemy()
    {
        bool isHeal = BattleLog.Value < 0;

        if (!isHeal)
        {
            bool isMyAttack = string.Equals(BattleLog.LoginId, PersistentScene.Static.AccountInfo.LoginId);
            // The player's own skill hit gives a Medium shake and 3 hit effects; anyone else's
            // gives no shake and 1 effect.
            BattlePlayerUiComponent.ShakeLevel shakeLevel = isMyAttack ? BattlePlayerUiComponent.ShakeLevel.Medium : BattlePlayerUiComponent.ShakeLevel.None;
            var effectCount = isMyAttack ? 3 : 1;

            var damagePosition = Scene.ShowDamageToEnemy(BattleLog.Value, shakeLevel, isMyAttack, true);
            Scene.UpdateEnemyHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);
            Scene.ShowEnemyHitEffect(effectCount, damagePosition);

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
