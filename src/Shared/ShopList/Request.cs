/*
 * Request for the "shoplist" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.ShopList
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"shoplist";

		public Request()
		{
		}
	}
}
