/*
 * Builds a DeckSettingData whose card list is tokens 1 through 5 in order, so one line sets at
 * most five cards.
 */
using System.Collections.Generic;
using MiniJSON;
using Shared.DataManager;

public class DeckSettingDataFactory : CustomSpeakDataFactory
{
    private List<int> _cardNos = null;

    public DeckSettingDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // A new list is made on every call, so earlier DeckSettingData instances keep their own
        // lists.
        _cardNos = new List<int>();
        _cardNos.Add(context.GetTokenInt(1));
        _cardNos.Add(context.GetTokenInt(2));
        _cardNos.Add(context.GetTokenInt(3));
        _cardNos.Add(context.GetTokenInt(4));
        _cardNos.Add(context.GetTokenInt(5));

        return new DeckSettingData { CardNumberList = _cardNos };
    }
}
