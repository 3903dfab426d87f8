/*
 * Builds a VoiceSpeakData from tokens: 1 is the clip name, 2 the volume and 3 the pitch, the last
 * two as percentages where 0 means the default. InPackage comes from the factory property, not
 * from tokens.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class VoiceSpeakDataFactory : CustomSpeakDataFactory
{
	public VoiceSpeakDataFactory()
	{
	}

    public bool InPackage { get; set; }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string seName = context.GetToken(1, true);
        int volume = context.GetTokenInt(2);
        int pitch = context.GetTokenInt(3);

        return new VoiceSpeakData
        {
            SeName = seName,
            Volume = volume,
            Pitch = pitch,
            InPackage = InPackage
        };
    }
}
