/*
 * Request for the "gettime" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.UpdateTime
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"gettime";

		public Request()
		{
		}
	}
}
