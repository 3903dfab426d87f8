/*
 * Shop listing reply: error code, cash, monthly and item lists, a single event ShopCashData, a
 * bubble message, token item info, the user's monthly info, and an IsRefreshCash flag with a long
 * RefreshCash amount.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.ShopList
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public ShopCashData[] ShopList { get; set; }
		public ShopMonthlyData[] MonthlyList { get; set; }
		public ShopItemInfo[] ShopItemInfoList { get; set; }
		public ShopCashData EventShopData { get; set; }
		public string BubbleMessage { get; set; }
		
		public UserItemData TokenItemInfo { get; set; }
		public UserMonthlyInfo UserMonthlyInfo { get; set; }
		public bool IsRefreshCash { get; set; }
		public long RefreshCash { get; set; }
	}
}
