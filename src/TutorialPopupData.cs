/*
 * Speak step that closes the speech bubble and any open popup, then shows a general popup with
 * Msg. It does not wait for the popup to close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialPopupData : CustomSpeakData
{
    public string Msg;

	public TutorialPopupData()
	{
	}

    public override IEnumerator OnCustomAction(object context)
    {
        SpeakProcessorManager.Hide(true);

        if (PersistentScene.Static.IsPopupOn())
        {
            PersistentScene.Static.ClosePopup();
        }

        PersistentScene.Static.ShowGeneralPopup(Msg);

        yield break;
    }
}
