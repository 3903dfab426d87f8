/*
 * Shows the worn card panel for WordCardName and Faction, then plays a random worn-card voice and
 * sets the matching portrait face.
 */
using UnityEngine;
using System.Collections;

public class AdventureEventGetWornCardProcessor : AdventureEventProcessor
{
    public string WordCardName { get; set; }
    public int Faction { get; set; }

    public AdventureEventGetWornCardProcessor()
    {
    }

    public override IEnumerator Process()
    {
        Scene.ShowWornCardPanel(WordCardName, Faction);

        int voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.GetWornCard);
        Scene.SetSpinePortraitFace(Shared.DataClass.AvatarAdventureEventType.GetWorn, voiceIndex);
        DebugWrapper.Log ("FACE CALL BY [AdventureEventGetWornCardProcessor]");

        // Only auto mode hides the panel, after 1 s. Otherwise the panel is left open when the
        // coroutine ends.
        if (PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
        {
            yield return StartCoroutine(Wait(1.0f));
            Scene.HideWornCardPanel();
        }

        yield break;
    }
}
