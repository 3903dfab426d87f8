/*
 * Builds a BGMSpeakData from a script line, taking the clip name, the volume percentage and the
 * option from tokens 1, 2 and 3.
 */
using Shared.DataManager;
using UnityEngine;

public class BGMSpeakDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string se = context.GetToken(1, true);
        int volume = context.GetTokenInt(2);
        string option = context.GetToken(3, true);

        return new BGMSpeakData
        {
            SeName = se,
            Volume = volume,
            Option = option

        };
    }
}
