/*
 * Builds a ReceiveWornCardData whose card number is read from token 1 of the speak data context.
 */
using UnityEngine;

public class ReceiveWornCardDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);

        ReceiveWornCardData data = new ReceiveWornCardData();
        data.CardNumber = cardNumber;
        return data;
    }
}
