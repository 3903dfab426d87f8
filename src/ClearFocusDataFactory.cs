/*
 * Creates a ClearFocusData; it reads no tokens from the context.
 */
using UnityEngine;

public class ClearFocusDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        return new ClearFocusData();
    }
}
