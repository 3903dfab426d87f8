/*
 * Reply to the test long poll request, carrying only an ErrorCode.
 */
using Shared.BaseSocketItem;

namespace Shared.TestLongPoll
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
	}
}
