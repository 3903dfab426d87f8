/*
 * Pauses the tutorial for a set number of milliseconds and can hide the speech bubble first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class WaitSpeakData : CustomSpeakData
{
	public WaitSpeakData()
	{
	}

    public int TimeMs { get; set; }
    public bool HideChat { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        // For example, 1500 ms becomes 1.5 seconds; 0 still takes one frame to pass.
        float waitTime = TimeMs / 1000.0f;

        // The bubble is hidden before the wait starts, so it stays gone for the whole pause.
        if (HideChat)
        {
            SpeakProcessorManager.Hide(true);
        }

        yield return new WaitForSeconds(waitTime);
    }
}
