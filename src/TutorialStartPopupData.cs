/*
 * Speak step that shows the start-tutorial popup with Message and holds the sequence until the
 * popup's confirm callback runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialStartPopupData : CustomSpeakData
{
	public TutorialStartPopupData()
	{
	}

    public string Message { get; set; }

    public override IEnumerator OnCustomAction (object context)
	{
        bool confirmed = false;
        PersistentScene.Static.TutorialProcessor.ShowStartTutorialPopup(
            Message,
            () =>
            {
                confirmed = true;
            });

        // The flag is checked once per frame, so if the callback never runs, the step never ends.
        while (!confirmed)
        {
            yield return null;
        }
	}
}
