/*
 * Creates a ClearItemData for a speak line; no tokens are read.
 */
using MiniJSON;
using Shared.DataManager;

public class ClearItemDataFactory : CustomSpeakDataFactory
{
    public ClearItemDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new ClearItemData { };
    }
}
