/*
 * Builds EnableUIData steps that turn a named object's collider on or off, with the on or off
 * value fixed per factory instance.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class EnableUIDataFactory : CustomSpeakDataFactory
{
	public EnableUIDataFactory(bool enable) 
	{
        Enable = enable;
	}

    /// <summary>
    /// The private setter keeps the flag fixed after construction, so every step from one factory
    /// gets the same value.
    /// </summary>
    public bool Enable { get; private set; }

    /// <summary>
    /// Token 1 is the target object name.
    /// </summary>
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string targetUi = context.GetToken(1, true);

        return new EnableUIData 
        { 
            TargetUi = targetUi,
            Enable = Enable
        };
    }
}
