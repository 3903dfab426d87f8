/*
 * Plays a normal-attack log. TargetType names the attacker, not the target. Enemy means the
 * monster hit the user. User and Party mean the user or the party leader hit the monster. Damage
 * is shown, HP and shield are updated with LogSeq, and after TimeMessageShow the damage number is
 * hidden.
 */
using System.Collections;
using Shared.DataClass;

/// <summary>
/// 평타 처리 로그
/// </summary>
public class PartyBattleLogAttackNormal : PartyBattleLogProcessor
{
    public int LogSeq;
    public WebSocketNormalAttackDamage BattleLog;

    public override IEnumerator Process()
    {
        switch (TargetType)
        {
            case SkillUserType.Enemy:
                // 몬스터가 사용자를 공격한 경우
                yield return MonoBehaviour.StartCoroutine(ProcessMobAttackUser());
                break;

            case SkillUserType.User:
                // 사용자가 몬스터를 공격한 경우
                yield return MonoBehaviour.StartCoroutine(ProcessUserAttackMob(true));
                break;

            case SkillUserType.Party:
                // 파티장이 몬스터를 공격한 경우
                yield return MonoBehaviour.StartCoroutine(ProcessUserAttackMob(false));
                break;
        }
    }

    /// <summary>
    /// 사용자가 몬스터를 공격한 경우
    /// </summary>
    private IEnumerator ProcessUserAttackMob(bool isMyAttack)
    {
        // The player's own hit gets a High shake and the enemy hit effect; a party leader's hit
        // gets no shake and the friend hit effect, both with one effect.
        var shakeLevel = isMyAttack ? BattlePlayerUiComponent.ShakeLevel.High : BattlePlayerUiComponent.ShakeLevel.None;
        var damagePosition = Scene.ShowDamageToEnemy(BattleLog.Value, shakeLevel, isMyAttack, false);
        Scene.UpdateEnemyHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);

        if (isMyAttack)
            Scene.ShowEnemyHitEffect(1, damagePosition);
        else
            Scene.ShowFriendHitEffect(1, damagePosition);

        yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
        Scene.HideDamageToEnemy();
    }

    /// <summary>
    /// 몬스터가 사용자를 공격한 경우
    /// </summary>
    private IEnumerator ProcessMobAttackUser()
    {
        Scene.ShowDamageToUser(BattleLog.Value, false, false);
        Scene.UpdateUserHp(BattleLog.TargetHp, BattleLog.ShieldHp, LogSeq);
        // The thumbnail shakes for as long as the damage number is shown.
        Scene.PlayerObjects.BattleUiComponentPlayer.ShakeThumbnail(TimeMessageShow,
                                                BattlePlayerUiComponent.ShakeLevel.Medium);

        yield return MonoBehaviour.StartCoroutine(Wait(TimeMessageShow));
        Scene.HideDamageToUser(false);
    }
}
