/*
 * Builds a TutorialPopupData whose message is token 1 of the context; no other tokens are read.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialPopupDataFactory : CustomSpeakDataFactory
{
	public TutorialPopupDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string msg = context.GetToken(1, true);

        return new TutorialPopupData 
        { 
            Msg = msg
        };
    }
}
