using System.Collections;
using Shared.DataClass;

/// <summary>
/// 스킬 HIT 처리 로그
/// </summary>
public class PartyBattleSkillHit : PartyBattleLogProcessor
{
    public WebSocketSkillHit BattleLog;
    public int SlotIndex;
    public bool IsPendingLog;

    public override IEnumerator Process()
    {
        // 지연로그이고 서버스킬이 발동되었다면 캐스팅 게이지를 숨겨줘야 하고
        // 서버스킬이 발동되지 않았다면 숨기지 말고 기다려야 한다.(첫타 연출도 있고)
        if (!IsPendingLog && BattleLog.SkillId > 0)
        {
            switch (TargetType)
            {
                case SkillUserType.Enemy:
                    Scene.ShowSkillEffectToEnemy(BattleLog.SkillId, BattleLog.Level);
                    break;

                case SkillUserType.User:
                    Scene.ShowSkillEffectToUser(BattleLog.SkillId, BattleLog.Level);
                    break;

                case SkillUserType.Party:
                    Scene.ShowSkillEffectToParty(SlotIndex, BattleLog.SkillId, BattleLog.Level);
                    break;

                case SkillUserType.PartyAll:
                    Scene.ShowSkillEffectToPartyAll(BattleLog.SkillId, BattleLog.Level);
                    break;
            }
        }

        yield break;
    }
}
