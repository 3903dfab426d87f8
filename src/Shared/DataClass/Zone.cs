/*
 * Zone button kinds, entry modes and zone subtypes. ZoneButtonType runs without a gap from 0x00 to
 * 0x0C. ZoneSubType runs to 0x0A, then jumps to 0x63 for Comic, Challenge and ChallengeLearn.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum ZoneButtonType          // zone/zone 폴더당 하나
    {
        None		= 0x00,
        Scenario	= 0x01,
        Tutorial	= 0x02,
        Test		= 0x03,
		Daily		= 0x04,
		Event	    = 0x05,
		Trigger	    = 0x06,
        SubScenario = 0x07,
        ReplayStory = 0x08,
        Challenge	= 0x09,
        Comic       = 0x0A,
		Endless		= 0x0B,
		ChallengeLearn	= 0x0C,
    }
    
    public enum ZoneEnterType     // Playing_Simul, Step_Simul __ SimulEnterType 
    {
        None,
        Normal,
        Trigger,
        Daily,
    }
    
    [JsonSerializable]
    public enum ZoneSubType           // Playing_Simul, Step_Simul __ SimulZoneType { Normal = 0x01, Special = 0x02, }
    {
        /// <summary>
        /// Names shared with ZoneButtonType carry different numbers here, for example Challenge is
        /// 0x64 here but 0x09 there, so convert between them by name.
        /// </summary>
        None            = 0x00,
        Normal          = 0x01,
        Scenario        = 0x02,
        Event           = 0x03,
        Tutorial        = 0x04,
        Daily           = 0x05,
        TriggerSummon   = 0x06,
        Trigger         = 0x07, //도감에서 볼수 있는 이벤트 몹 소환
        SubScenario     = 0x08,
        ReplayStory     = 0x09,
        Endless         = 0x0A,
        Comic           = 0x63,
        Challenge       = 0x64,
        ChallengeLearn	= 0x65,
    }
}
