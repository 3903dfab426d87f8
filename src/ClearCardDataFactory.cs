/*
 * Creates a ClearCardData for a speak line; no tokens are read.
 */
using MiniJSON;
using Shared.DataManager;

public class ClearCardDataFactory : CustomSpeakDataFactory
{
    public ClearCardDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new ClearCardData { };
    }
}
