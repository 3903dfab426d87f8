/*
 * Builds a PlayGachaData whose card number is read from token 1 of the speak data context.
 */
using UnityEngine;

public class PlayGachaDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);

        PlayGachaData data = new PlayGachaData();
        data.CardNumber = cardNumber;
        return data;
    }
}
