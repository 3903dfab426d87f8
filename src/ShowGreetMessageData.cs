/*
 * A speak-script step that makes the tutorial battle show a greeting message from one ally, with
 * the ally number and text taken from the script line.
 */
using Shared.DataManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowGreetMessageData : CustomSpeakData
{
    public int AllyNo { get; set; }
    public string Message { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // If no tutorial battle component is loaded, no message is shown and the step ends at
        // once.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.ShowGreetMessage(AllyNo, Message);
    }
}

public class ShowGreetMessageDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 is the ally number and token 2 is the message text.
        return new ShowGreetMessageData { AllyNo = context.GetTokenInt(1), Message = context.GetToken(2) };
    }
}
