/*
 * Creates a WaitFocusData step, which blocks until the focus area is tapped or ends at once when
 * no focus mask exists.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class WaitFocusDataFactory : CustomSpeakDataFactory
{
	public WaitFocusDataFactory()
	{
	}

    /// <summary>
    /// Takes no command arguments.
    /// </summary>
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new WaitFocusData();
    }
}
