/*
 * Creates a SaveClientData for a speak line; no tokens are read.
 */
using MiniJSON;
using Shared.DataManager;

public class SaveClientDataFactory : CustomSpeakDataFactory
{
    public SaveClientDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new SaveClientData { };
    }
}
