/*
 * Handles a skill-cast cancel log. Only an enemy target has any effect: the scene gets an
 * interrupt alert when the skill data is missing or has a nonzero ShowAlert. User and party
 * cancels do nothing here.
 */
using System;
using System.Collections;
using Shared.DataClass;

/// <summary>
/// 스킬 시전 취소 처리 로그
/// </summary>
public class PartyBattleSkillCancel : PartyBattleLogProcessor
{
    public WebSocketSkillCastingCancel BattleLog;
    public bool ProcessStopRequired;
    public PartyBattleWebSocketManager WebSocketManager;

    public override IEnumerator Process()
    {
        var skillData = PersistentScene.Static.SkillDataManager.GetData(BattleLog.SkillId, BattleLog.Level);

        switch (TargetType)
        {
            case SkillUserType.Enemy:
                if (skillData == null || skillData.ShowAlert != 0)
                {
                    // The interrupt time is server time plus 1000 ms, while the fade-in and remain
                    // times use the local clock at +0.8 s and +1 s.
                    var skillInterruptTime = PersistentScene.Static.GetServerTimeMs() + 1000L;
                    var fadeInTime = DateTime.Now.AddSeconds(0.8);
                    var remainTime = DateTime.Now.AddSeconds(1d);
                    Scene.SetEnemySkillInterruptAlert(skillInterruptTime, fadeInTime, remainTime, skillData);
                }
                break;

            case SkillUserType.User:
                break;

            case SkillUserType.Party:
                break;
        }

        yield break;
    }
}
