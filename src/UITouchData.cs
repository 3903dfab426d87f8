/*
 * Speak step that flushes the reserved whole-screen click handler through UIHelper and finishes in
 * the same frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class UITouchData : CustomSpeakData
{
	public UITouchData()
	{
	}

	public override IEnumerator OnCustomAction (object context)
	{
        UIHelper.FlushReservedWholeScreenClickHandler();

        yield break;
	}
}
