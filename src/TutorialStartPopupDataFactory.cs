/*
 * Builds a TutorialStartPopupData that uses token 1 of the context as the message shown in the
 * start-tutorial popup.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialStartPopupDataFactory : CustomSpeakDataFactory
{
	public TutorialStartPopupDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string message = context.GetToken(1, true);

        var data = new TutorialStartPopupData();
        data.Message = message;
        return data;
    }
}
