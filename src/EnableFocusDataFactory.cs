/*
 * Factory whose Enable flag is fixed when the factory is constructed, not read from tokens; every
 * EnableFocusData it creates copies that flag.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class EnableFocusDataFactory : CustomSpeakDataFactory
{
	public EnableFocusDataFactory(bool enable) 
	{
        Enable = enable;
	}

    public bool Enable { get; set; }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new EnableFocusData
        {
            Enable = Enable
        };
    }
}
