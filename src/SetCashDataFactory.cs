/*
 * Builds a SetCashData from token 1, an integer delta that the action adds to the current cash.
 */
using MiniJSON;
using Shared.DataManager;

public class SetCashDataFactory : CustomSpeakDataFactory
{
    public SetCashDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var cash = context.GetTokenInt(1);
        return new SetCashData { Cash = cash };
    }
}
