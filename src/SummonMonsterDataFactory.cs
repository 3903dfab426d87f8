/*
 * Builds a SummonMonsterData whose item id is read from token 1 of the context.
 */
using UnityEngine;

public class SummonMonsterDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        SummonMonsterData data = new SummonMonsterData();
        data.ItemId = context.GetTokenInt(1);
        return data;
    }
}
