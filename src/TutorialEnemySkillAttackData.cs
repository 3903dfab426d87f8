/*
 * Makes the loaded TutorialBattleComponent process an enemy skill use with the stored id and
 * level; without that component it does nothing.
 */
using UnityEngine;
using System.Collections;

public class TutorialEnemySkillAttackData : CustomSpeakData
{
    public int SkillId;
    public int SkillLevel;

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = Object.FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ProcessEnemySkillUse(SkillId, SkillLevel, true);
    }
}
