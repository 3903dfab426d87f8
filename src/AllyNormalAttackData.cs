/*
 * A speak-script step that tells the tutorial battle to play one ally's normal attack. It carries
 * the ally number and the damage read from the script line's tokens.
 */
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AllyNormalAttackData : CustomSpeakData
{
    public int AllyNo { get; set; }
    public int Damage { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // If no tutorial battle component is loaded, the step ends without doing anything.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ProcessAllyNormalAttack(AllyNo, Damage);
    }
}

public class AllyNormalAttackDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 becomes AllyNo and token 2 becomes Damage.
        return new AllyNormalAttackData { AllyNo = context.GetTokenInt(1), Damage = context.GetTokenInt(2) };
    }
}
