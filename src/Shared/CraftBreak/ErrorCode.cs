
namespace Shared.CraftBreak
{
	/// <summary>
	/// Values are pinned explicitly, so reordering these lines keeps each code's number. Zero means
	/// no error.
	/// </summary>
	[JsonSerializable]
	public enum ErrorCode
	{
		None = 0,

		InvalidCardSlot = 1,	// 유효한 유닛 슬롯이 없습니다
		NotEnoughMoney = 2,		// 재료가 부족합니다
		
		/// <summary>
		/// Refresh is listed apart from the two failure causes; its comment says the data was
		/// updated.
		/// </summary>
		Refresh = 3,			// 데이터가 갱신되었다
	}
}
