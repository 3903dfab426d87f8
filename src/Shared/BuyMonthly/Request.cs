/*
 * Request for the "buymonthly" service, carrying a monthly ItemId.
 */
using Shared.BaseSocketItem;

namespace Shared.BuyMonthly
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"buymonthly";

		public Request()
		{
		}

		public int ItemId { get; set; }
	}
}
