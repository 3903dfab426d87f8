/*
 * Builds an EnterAreaData whose AreaNumber, the zone to enter, is taken from token 1 of the speak
 * line.
 */
using MiniJSON;
using Shared.DataManager;
using UnityEngine;

public class EnterAreaDataFactory : CustomSpeakDataFactory
{
    public EnterAreaDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var areaNumber = context.GetTokenInt(1);

        return new EnterAreaData { AreaNumber = areaNumber };
    }
}
