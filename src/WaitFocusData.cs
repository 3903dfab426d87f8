/*
 * Speak step that runs the mask's click-wait coroutine, so it waits until the focus area shown by
 * the scene's FocusMaskComponent is clicked. With no mask in the scene it ends immediately.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class WaitFocusData : CustomSpeakData
{
	public WaitFocusData()
	{
	}

    public override IEnumerator OnCustomAction(object context)
    {
        FocusMaskComponent focusMask = UnityEngine.Object.FindObjectOfType(typeof(FocusMaskComponent)) as FocusMaskComponent;
        if (focusMask == null)
        {
            yield break;
        }

		yield return CoroutineManager.StartCoroutine(focusMask.WaitFocusAreaClickCoroutine(), true);
	}
}
