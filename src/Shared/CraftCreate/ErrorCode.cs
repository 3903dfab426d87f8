
namespace Shared.CraftCreate
{
	/// <summary>
	/// Numbers are explicit and zero means success. NotEnoughMoney and NotEnoughMaterial share one
	/// comment but are separate codes, 1 and 2.
	/// </summary>
	[JsonSerializable]
	public enum ErrorCode
	{
		None = 0,

		NotEnoughMoney = 1,		// 재료가 부족합니다
		NotEnoughMaterial = 2,	// 재료가 부족합니다
		
		FullCardSlot = 3,		// 유닛 한도 초과
		Refresh = 4,			// 데이터가 갱신되었다
	}
}
