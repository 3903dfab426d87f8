/*
 * Builds a CardSynthesizeData from six integer tokens: token 1 is the target card, tokens 2 to 4
 * are the material card, its level and its evolve count, and tokens 5 and 6 are the by-product
 * item and its count.
 */
using UnityEngine;

public class CardSynthesizeDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int cardNumber = context.GetTokenInt(1);
        int materialCard = context.GetTokenInt(2);
        int materialLevel = context.GetTokenInt(3);
        int materialEvolve = context.GetTokenInt(4);
        int byProductItem = context.GetTokenInt(5);
        int byProductCount = context.GetTokenInt(6);

        CardSynthesizeData data = new CardSynthesizeData();
        data.CardNumber = cardNumber;
        data.MaterialCard = materialCard;
        data.MaterialLevel = materialLevel;
        data.MaterialEvolve = materialEvolve;
        data.ByProductItem = byProductItem;
        data.ByProductCount = byProductCount;

        return data;
    }
}
