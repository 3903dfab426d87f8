/*
 * Builds a WaitSpeakData from token 1, a time in milliseconds, and token 2, where only the value 1
 * turns HideChat on and any other value leaves it off.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class WaitSpeakDataFactory : CustomSpeakDataFactory
{
	public WaitSpeakDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        int timeMs = context.GetTokenInt(1);
        int hideChat = context.GetTokenInt(2);

        return new WaitSpeakData
        {
            TimeMs = timeMs,
            HideChat = (hideChat == 1)
        };
    }
}
