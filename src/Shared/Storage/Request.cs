/*
 * Request for the "storage" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.Storage
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"storage";

		public Request()
		{
		}
	}
}
