/*
 * Login error codes, plus Publisher and ShopFlag enums; each numbers its members from zero by
 * position, so appending new members keeps the existing values.
 */
namespace Shared.Login
{
	[Jsonizer.JsonSerializable]
	public enum ErrorCode
	{
		None,
		DeletedAccount
	}

	/// <summary>
	/// 決済処理系
	/// </summary>
	[Jsonizer.JsonSerializable]
	public enum Publisher
	{
		Self,
		Nortator,
		Torvatra,
	}

	/// <summary>
	/// 課金で利用するフラグ
	/// </summary>
	[Jsonizer.JsonSerializable]
	public enum ShopFlag
	{
		None,
		Deny,
		Hide
	}
}
