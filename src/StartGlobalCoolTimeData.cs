/*
 * A speak-script step that starts the tutorial battle's global cooldown. It carries no data, so
 * its factory reads no tokens.
 */
using Shared.DataManager;
using System.Collections;

public class StartGlobalCoolTimeData : CustomSpeakData
{
    public override IEnumerator OnCustomAction(object context)
    {
        TutorialBattleComponent tutorialBattleComponent = FindObjectOfType(typeof(TutorialBattleComponent)) as TutorialBattleComponent;
        // Without a tutorial battle component, the step ends at once.
        if (tutorialBattleComponent == null)
        {
            yield break;
        }

        tutorialBattleComponent.StartGlobalCoolTime();
    }
}

public class StartGlobalCoolTimeDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new StartGlobalCoolTimeData();
    }
}
