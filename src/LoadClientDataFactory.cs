/*
 * Creates a LoadClientData, which asks the tutorial processor to refresh client data; no tokens
 * are read.
 */
using MiniJSON;
using Shared.DataManager;

public class LoadClientDataFactory : CustomSpeakDataFactory
{
    public LoadClientDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new LoadClientData { };
    }
}
