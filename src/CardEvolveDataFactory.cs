/*
 * Builds a CardEvolveData whose card number is read from token 1 of the speak data context.
 */
using UnityEngine;

public class CardEvolveDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);

        CardEvolveData data = new CardEvolveData();
        data.CardNumber = cardNumber;
        return data;
    }
}
