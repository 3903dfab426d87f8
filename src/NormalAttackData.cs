/*
 * A speak-script step that applies a normal attack to the tutorial battle, with the damage given
 * in the script.
 */
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalAttackData : CustomSpeakData
{
    public int Damage;

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // Does nothing if no tutorial battle component is loaded.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ProcessNormalAttack(Damage);
    }
}

public class NormalAttackDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 is the damage.
        return new NormalAttackData { Damage = context.GetTokenInt(1) };
    }
}
