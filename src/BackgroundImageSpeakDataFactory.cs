/*
 * Builds a BackgroundImageSpeakData from tokens 1 to 3: the image name, an immediate flag set by
 * any value above 0, and a tips flag set only by 0.
 */
using Shared.DataManager;
using UnityEngine;

public class BackgroundImageSpeakDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        string backgroundImage = context.GetToken(1, true);
        bool showImmediately = context.GetTokenInt(2) > 0;
        bool showTips = context.GetTokenInt(3) == 0;

        return new BackgroundImageSpeakData
        {
            BackgroundImage = backgroundImage,
            ShowImmediately = showImmediately,
            ShowTips = showTips
        };
    }
}
