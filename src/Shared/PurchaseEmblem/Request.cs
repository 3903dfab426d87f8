/*
 * Request for the "purchaseemblem" service, naming the EmblemIndex to buy.
 */
using Shared.BaseSocketItem;

namespace Shared.PurchaseEmblem
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"purchaseemblem";

		public Request()
		{
		}

		public int EmblemIndex { get; set; }
	}
}
