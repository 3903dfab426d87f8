/*
 * Request for the "buyitem" service, carrying the ItemId to buy.
 */
using Shared.BaseSocketItem;

namespace Shared.BuyItem
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"buyitem";

		public Request()
		{
		}

		public int ItemId { get; set; }
	}
}
