/*
 * Request for the "buytoken" service, carrying the ItemId to buy.
 */
using Shared.BaseSocketItem;

namespace Shared.BuyToken
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"buytoken";

		public Request()
		{
		}

		public int ItemId { get; set; }
	}
}
