/*
 * Speak step that unregisters the whole-screen touch handler and then yields forever, so it never
 * ends by itself and its SpeakProcessor never reaches OnEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class UnregisterWholeSpeakData : CustomSpeakData
{
	public UnregisterWholeSpeakData()
	{
	}

	public override IEnumerator OnCustomAction (object context)
	{
        SpeakProcessorManager.UnregisterWholeScreenTouchHandler();

        // wait for holding
        while (true)
        {
            yield return null;
        }
	}
}
