
namespace Shared.ContentsSwitchStatus
{
	/// <summary>
	/// Each member names a feature area. None is 0 and is also the default for an unset value, so
	/// it matches no feature. Members count up from 1 in declaration order, so reordering them
	/// changes the numbers sent between sides.
	/// </summary>
	[JsonSerializable]
	public enum ContentsType
	{
		None = 0,
		Gacha,						//	유닛 모집
		AreaEnter,					//	입장
		Post,						//	우편함
		Raid,						//	출격
		CardSell,					//	유닛 판매
		CardMix,					//	합성
		Egg,						//	유닛 제작
		Shop,						//	상점
		EndlessArea,				//	무한 회랑
		Storage,					//	보관함
		Challenge,					//	도전 임무
		CouponUI,					//	쿠폰
	}
}
