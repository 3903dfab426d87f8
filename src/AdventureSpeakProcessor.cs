/*
 * Plays a speech sequence after StartDelay seconds and waits until SetEnd is called. With no speak
 * data, the scene handles the event value. Otherwise the data goes to the speak processor manager,
 * with auto-progress turned off and the spine portrait switched when entries exist. Afterwards the
 * speech UI is hidden and the portrait is restored.
 */
using System.Collections;
using Shared.DataClass;
using Spine;
using UnityEngine;

public class AdventureSpeakProcessor : AdventureProcessor
{
    public float StartDelay ;
    public SpeakData[] SpeakData;
    public int EventValue = 0;

    private bool _isEnd = false;

    public override IEnumerator Process()
    {
        yield return new WaitForSeconds(this.StartDelay);

        if (Scene == null)
            yield break;

        if (SpeakData == null)
        {
            // The scene calls SetEnd when it has finished handling the event.
            Scene.HandleSpeakEvent(this.EventValue, SetEnd);
        }
        else
        {
            PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
            var speakDataList = ClientZoneSpeakDataManager.InitSpeakData(Scene.SpeakProcessorManager, SpeakData, true);
            // SetEnd is handed over as the callback for when the queued speech completes.
            Scene.SpeakProcessorManager.AddSpeakData(speakDataList, SetEnd);

            if (speakDataList != null && speakDataList.Length > 0)
            {
                Scene.SetSpinePortrait(false, true);
            }
        }

        while (_isEnd == false)
        {
            yield return null;

        }

        Scene.SpeakProcessorManager.Hide(true);
        Scene.SetSpinePortrait(true, false);
    }

    void SetEnd()
    {
        _isEnd = true;
    }
}
