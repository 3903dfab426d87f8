/*
 * A speak-script step that sets the adventure scene's progress to a percentage from the script and
 * turns on DisableProgressUpdate.
 */
using Shared.DataManager;
using System.Collections;
using UnityEngine;

public class SetAdventureProgressData : CustomSpeakData
{
    public int Percentage { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        AdventureScene scene = FindObjectOfType(typeof(AdventureScene)) as AdventureScene;
        if (scene == null)
        {
            yield break;
        }

        // The flag's previous value becomes playAnim, so the first call while updates are enabled
        // passes false and later calls pass true.
        var playAnim = scene.DisableProgressUpdate;
        scene.DisableProgressUpdate = true;
        // Dividing by 100f keeps the fraction: 75 gives 0.75, where integer division would give 0.
        var ratio = Percentage / 100f;
        scene.SetProgressRatio(ratio, playAnim);
    }
}

public class SetAdventureProgressDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        int percentage = context.GetTokenInt(1);

        return new SetAdventureProgressData() { Percentage = percentage };
    }
}
