/*
 * Builds a SetGoldData from token 1, an integer delta that the action adds to the current money.
 */
using MiniJSON;
using Shared.DataManager;

public class SetGoldDataFactory : CustomSpeakDataFactory
{
    public SetGoldDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var gold = context.GetTokenInt(1);
        return new SetGoldData { Gold = gold };
    }
}
