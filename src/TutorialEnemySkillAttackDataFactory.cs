/*
 * Builds a TutorialEnemySkillAttackData with the skill id from token 1 and the skill level always
 * set to 1.
 */
using UnityEngine;

public class TutorialEnemySkillAttackDataFactory : CustomSpeakDataFactory 
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context) 
    {
        TutorialEnemySkillAttackData data = new TutorialEnemySkillAttackData();
        data.SkillId = context.GetTokenInt(1);
        data.SkillLevel = 1;
        return data;
    }
}
