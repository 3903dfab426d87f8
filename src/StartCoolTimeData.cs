/*
 * A speak-script step that starts a cooldown on one card in the tutorial battle, with its length
 * in milliseconds given by the script.
 */
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartCoolTimeData : CustomSpeakData
{
    public int CardId { get; set; }
    public int CoolTimeMs { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // Ends without effect when no tutorial battle component is loaded.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.StartCoolTime(CardId, CoolTimeMs);
    }
}

public class StartCoolTimeDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 is the card id and token 2 is the cooldown in milliseconds.
        return new StartCoolTimeData { CardId = context.GetTokenInt(1), CoolTimeMs = context.GetTokenInt(2) };
    }
}
