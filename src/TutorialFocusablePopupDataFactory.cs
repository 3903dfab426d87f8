/*
 * Builds a TutorialFocusablePopupData step from three string tokens and passes them through
 * unparsed, so the popup type and negative flag are checked only when the step runs.
 */
using UnityEngine;
using System;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialFocusablePopupDataFactory : CustomSpeakDataFactory
{
	public TutorialFocusablePopupDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token order: 1 popup type name (case-insensitive), 2 "negative" or any other word, 3
        // message.
        string type = context.GetToken(1, true);
        // Any word other than negative, in any letter case, gives a positive popup.
        string isNegative = context.GetToken(2, true);
        string msg = context.GetToken(3, true);

        return new TutorialFocusablePopupData 
        { 
            Type = type,
            IsNegative = isNegative,
            Msg = msg
        };
    }
}
