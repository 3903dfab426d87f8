/*
 * Shows the summon stone panel by name, plays a random voice of the GetOthers kind, and sets the
 * portrait face with that voice's index.
 */
using UnityEngine;
using System.Collections;

public class AdventureEventGetSummonStoneProcessor : AdventureEventProcessor
{
    public string SummonStoneName { get; set; }

    public AdventureEventGetSummonStoneProcessor()
    {
    }

    public override IEnumerator Process()
    {
        Scene.ShowSummonStonePanel(SummonStoneName);
        int voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.GetOthers);
        Scene.SetSpinePortraitFace(Shared.DataClass.AvatarAdventureEventType.GetItem, voiceIndex);
        DebugWrapper.Log ("FACE CALL BY [AdventureEventGetSummonStoneProcessor]");

        // In auto mode the panel is hidden after 1 s. Otherwise the coroutine ends with the panel
        // still shown.
        if (PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
        {
            yield return StartCoroutine(Wait(1.0f));
            Scene.HideSummonStonePanel();
        }

        yield break;
    }
}
