/*
 * Builds a RecoverWornCardData from token 1, the item id, and token 2, the remaining time in
 * seconds.
 */
using UnityEngine;

public class RecoverWornCardDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int itemId = context.GetTokenInt(1);
        int remainTime = context.GetTokenInt(2);

        RecoverWornCardData data = new RecoverWornCardData();
        data.ItemId = itemId;
        data.RemainTime = remainTime;
        return data;
    }
}
