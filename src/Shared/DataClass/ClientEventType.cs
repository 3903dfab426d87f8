/*
 * Client-side event kinds are numbered without a gap from 0x00 to 0x1A. They cover card handling,
 * recovery, entering areas, raids and the lobby, zone selection, pieces and tutorials.
 */
namespace Shared.DataClass
{
	////============================================================
    /// <summary>
    /// 클라이언트 전용 이벤트 타입.
    /// </summary>
    [JsonSerializable]
	public enum ClientEventType
    {
		None						= 0x00,
		FirstRun					= 0x01,
        GetCard						= 0x02,
		DeckSetting					= 0x03,
		EnhanceCard					= 0x04,
		EvolveCard					= 0x05,
		SellCard					= 0x06,
		PrintCard					= 0x07,
		RecoverSp					= 0x08,
		RecoverLp					= 0x09,
		EnterRushBattle				= 0x0A,
		EnterArea					= 0x0B,
		LeaveArea					= 0x0C,
		EnterRaid					= 0x0D,
		EnterLobby					= 0x0E,
		GetWornCard					= 0x0F,
		SelectSmallZone				= 0x10,
		SelectMiddleZone			= 0x11,
		GetPiece					= 0x12,
		CompletePiece				= 0x13,
		/// <summary>
		/// The tutorial kinds are 0x14 through 0x19, and CompletePreviewScreen follows them at
		/// 0x1A.
		/// </summary>
		EncounterTutorial			= 0x14,
		DeckSettingTutorial			= 0x15,
		EnhanceTutorial				= 0x16,
		CubeTutorial				= 0x17,
		RecoveryTutorial			= 0x18,
		SummonBattleTutorial		= 0x19,
		CompletePreviewScreen		= 0x1A,
    };
}
