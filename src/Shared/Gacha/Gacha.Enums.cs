namespace Shared.Gacha
{
	/// <summary>
	/// ガチャ種別
	/// </summary>
	public enum GachaType
	{
		/// <summary>
		/// None is 0, so default(GachaType) means no gacha; later members count up from 1, so only
		/// append new types at the end.
		/// </summary>
		None,

		/// <summary>
		/// 友情2500ガチャ.
		/// </summary>
		FriendShip,

		/// <summary>
		/// 友情２５０００ガチャ.
		/// </summary>
		FriendShip10,

		/// <summary>
		/// プレミアム.
		/// </summary>
		Premium,

		/// <summary>
		/// プレミアム11
		/// </summary>
		Premium11,

		/// <summary>
		/// プレミアムセール
		/// </summary>
		PremiumSale,

		/// <summary>
		/// オークション(入札)
		/// </summary>
		Auction,
	}

	/// <summary>
	/// 選択可能チケットの種別.
	/// </summary>
	public enum TicketType
	{
		/// <summary>
		/// マイレージチケット.
		/// </summary>
		Mileage,

		/// <summary>
		/// ゴールドチケット.
		/// </summary>
		Gold,

		/// <summary>
		/// ノーマルチケット.
		/// </summary>
		Normal,

		/// <summary>
		/// None is last here, so default(TicketType) is Mileage, not None; inserting before None
		/// changes its value.
		/// </summary>
		None
	}

	/// <summary>
	/// The only member is None, so 0 is the only defined value.
	/// </summary>
	[Jsonizer.JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
