/*
 * Makes the loaded TutorialBattleComponent process a use of the stored skill id; without that
 * component it does nothing.
 */
using UnityEngine;
using System.Collections;

public class UseSkillData : CustomSpeakData
{
    public int SkillId;

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = Object.FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ProcessSkillUse(SkillId);
    }
}
