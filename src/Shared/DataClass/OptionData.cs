/*
 * User settings for sound volume, notifications, screen behavior and text speed.
 */
namespace Shared.DataClass
{
	[JsonSerializable]
	public class OptionData
	{
		public OptionData() { }
		
		public float SfxVolume { get; set; }
		public float BgmVolume { get; set; }
		public bool NotificationCubeRoom { get; set; }
		public bool NotificationSummon { get; set; }
		public bool NotificationRecovery { get; set; }
		public bool NotificationMessage { get; set; }
		public bool NotificationEvent { get; set; }
		public bool Screenlock { get; set; }
		public bool PowerSaveMode { get; set; }
		public bool DisableOpenBattle { get; set; }
        public int SpeakTextSpeed { get; set; }

        /// <summary>
        /// A plain new OptionData() leaves both volumes at 0 and every flag false, so this factory
        /// supplies the defaults. These are full volume, all five notifications on, the other three
        /// flags off and SpeakTextSpeed 26.
        /// </summary>
        public static OptionData DefaultOptionData()
		{
			return new OptionData() { SfxVolume = 1.0f , BgmVolume = 1.0f, NotificationCubeRoom = true, 
										NotificationSummon = true, NotificationRecovery = true, 
										NotificationMessage = true, NotificationEvent = true, Screenlock = false,
										PowerSaveMode = false, DisableOpenBattle = false, SpeakTextSpeed = 26};
		}
	}
}
