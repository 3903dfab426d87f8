/*
 * Builds a SelectCardData whose card number is read from token 1 of the speak data context.
 */
using UnityEngine;

public class SelectCardDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);

        SelectCardData data = new SelectCardData();
        data.CardNumber = cardNumber;
        return data;
    }
}
