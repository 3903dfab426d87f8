/*
 * Request for the "testlongpoll" service, carrying an integer Duration.
 */
using Shared.BaseSocketItem;

namespace Shared.TestLongPoll
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"testlongpoll";

		public Request()
		{
		}

		public int Duration { get; set; }
	}
}
