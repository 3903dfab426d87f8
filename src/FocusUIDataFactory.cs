/*
 * Turns a command's tokens into a FocusUIData step that waits for the named UI object and frames
 * it with the focus mask.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class FocusUIDataFactory : CustomSpeakDataFactory
{
	public FocusUIDataFactory()
	{
	}

    /// <summary>
    /// Each call returns a new step, so steps built from one factory share no state.
    /// </summary>
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token order: 1 target, 2 margin, 3 mask child name, 4 offset x, 5 offset y.
        return new FocusUIData
        {
            TargetUi = context.GetToken(1, true),
            Margin = context.GetTokenInt(2),
            FocusMaskName = context.GetToken(3, true),
            OffsetX = context.GetTokenInt(4),
            OffsetY = context.GetTokenInt(5)
        };
    }
}
