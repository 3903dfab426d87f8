
namespace Shared.CraftQRare
{
	/// <summary>
	/// This has the same numbering as the CraftCreate codes, 1 to 4. The two are still separate
	/// types, so a value has to be converted explicitly to move between them.
	/// </summary>
	[JsonSerializable]
	public enum ErrorCode
	{
		None = 0,

		NotEnoughMoney = 1,		// 재료가 부족합니다.
		NotEnoughMaterial = 2,	// 재료가 부족합니다.
		
		FullCardSlot = 3,		// 유닛 슬롯이 가득 찼음
		Refresh = 4,			// 데이터가 갱신되었다
	}
}
