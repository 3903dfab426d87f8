/*
 * Builds an AddItemData from a speak line, taking the item id from token 1 and the stack count
 * from token 2.
 */
using MiniJSON;
using Shared.DataManager;

public class AddItemDataFactory : CustomSpeakDataFactory
{
    public AddItemDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var itemId = context.GetTokenInt(1);
        var count = context.GetTokenInt(2);
        return new AddItemData { ItemId = itemId, Count = count };
    }
}
