/*
 * Builds a NoticeUIData from tokens: 1 is the target name, 2 the sequence group index, 3 the
 * margin, 4 the mask object name, and 5 and 6 the x and y offsets.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class NoticeUIDataFactory : CustomSpeakDataFactory
{
	public NoticeUIDataFactory ()
	{
	}

	public override CustomSpeakData CreateCustomSpeakData (SpeakDataContext context)
	{
		// The nested initializer sets SeqGroupIndex on the helper instance the new object already
		// holds; it does not create a helper.
		return new NoticeUIData {
			TargetUi = context.GetToken (1, true),
			TutorialNoticeUIHelper = {
				SeqGroupIndex = context.GetTokenInt (2)
			},
			Margin = context.GetTokenInt (3),
			FocusMaskName = context.GetToken (4, true),
			OffsetX = context.GetTokenInt (5),
			OffsetY = context.GetTokenInt (6)
		};
	}
}
