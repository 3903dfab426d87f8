/*
 * Request for the "testlog" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.TestLog
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"testlog";

		public Request()
		{
		}
	}
}
