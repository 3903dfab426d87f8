/*
 * A speak-script step that ends the tutorial battle and passes it the reward card id parsed from
 * the script line.
 */
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleEndData : CustomSpeakData
{
    public int RewardCardId;

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // If no tutorial battle component is found, nothing happens and the step ends.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ProcessBattleEnd(RewardCardId);
    }
}

public class BattleEndDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 of the script line is the reward card id.
        return new BattleEndData { RewardCardId = context.GetTokenInt(1) };
    }
}
