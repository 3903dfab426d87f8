/*
 * Creates a UITouchData step, which flushes the reserved whole-screen click handler when it runs.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class UITouchDataFactory : CustomSpeakDataFactory
{
	public UITouchDataFactory()
	{
	}

    /// <summary>
    /// Takes no command arguments.
    /// </summary>
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new UITouchData();
    }
}
