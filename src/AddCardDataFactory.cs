/*
 * Builds an AddCardData from a speak line, reading tokens 1 to 4 as card id, count, level and
 * evolve count, which the action then clamps to minimums.
 */
using MiniJSON;
using Shared.DataManager;

public class AddCardDataFactory : CustomSpeakDataFactory
{
    public AddCardDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var cardId = context.GetTokenInt(1);
        var count = context.GetTokenInt(2);
        var level = context.GetTokenInt(3);
        var evolve = context.GetTokenInt(4);
        return new AddCardData { CardId = cardId, Count = count, Level = level, Evolve = evolve };
    }
}
