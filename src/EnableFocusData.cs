/*
 * Speak step that turns clicking on or off for the focus area currently shown by the scene's
 * FocusMaskComponent, then finishes in the same frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class EnableFocusData : CustomSpeakData
{
	public EnableFocusData()
	{
	}

    public bool Enable { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        FocusMaskComponent focusMask = UnityEngine.Object.FindObjectOfType(typeof(FocusMaskComponent)) as FocusMaskComponent;
        // Only a focus area that is already showing can be changed; with no mask or no area, the
        // step logs an error and still ends normally.
        if (focusMask != null && focusMask.CurrentFocusAreaInfo != null)
        {
            focusMask.CurrentFocusAreaInfo.EnableClick = Enable;
        }
        else
        {
            DebugWrapper.LogError("No focusing");
        }

        yield break;
    }
}
