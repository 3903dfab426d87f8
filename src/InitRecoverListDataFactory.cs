/*
 * Builds an InitRecoverListData whose slot count is read from token 1 of the speak data context.
 */
using UnityEngine;

public class InitRecoverListDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        int slotCount = context.GetTokenInt(1);

        InitRecoverListData data = new InitRecoverListData();
        data.SlotCount = slotCount;
        return data;
    }
}
