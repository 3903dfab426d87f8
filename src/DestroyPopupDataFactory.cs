/*
 * Factory for the destroy-popup speak step; it builds a DestroyPopupData and reads no tokens from
 * the context.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class DestroyPopupDataFactory : CustomSpeakDataFactory
{
	public DestroyPopupDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new DestroyPopupData();
    }
}
