/*
 * Shows a skill activation on the target chosen by TargetType, using skill data looked up by the
 * log's skill id and level. A party target is resolved through the log's LoginId and skipped when
 * no member matches. IsPendingLog is passed through to the scene. Process finishes within the same
 * frame.
 */
using System.Collections;
using Shared.DataClass;

/// <summary>
/// 스킬 발동 처리 로그
/// </summary>
public class PartyBattleSkill : PartyBattleLogProcessor
{
    public WebSocketSkill BattleLog;
    public PartyBattleWebSocketManager WebSocketManager;
    public bool IsPendingLog;

    public override IEnumerator Process()
    {
        var skillData = PersistentScene.Static.SkillDataManager.GetData(BattleLog.SkillId, BattleLog.Level);

        switch (TargetType)
        {
            case SkillUserType.Enemy:
                Scene.ShowSkillToEnemy(skillData, IsPendingLog);
                break;

            case SkillUserType.User:
                Scene.ShowSkillToUser(skillData, BattleLog.CardInfo.Number, IsPendingLog);
                break;

            case SkillUserType.Party:
                int slotIndex;

                // Only the slot index from the lookup is used; the returned member just confirms a
                // match.
                if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(BattleLog.LoginId, out slotIndex, false) != null)
                {
                    Scene.ShowSkillToParty(slotIndex, skillData, BattleLog.CardInfo, IsPendingLog);
                }

                break;
        }

        yield break;
    }
}
