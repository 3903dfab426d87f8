/*
 * Builds a CardEnhanceData whose card number is read from token 1 of the speak data context.
 */
using UnityEngine;

public class CardEnhanceDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);

        CardEnhanceData data = new CardEnhanceData();
        data.CardNumber = cardNumber;
        return data;
    }
}
