/*
 * Reply to the test log request, carrying only an ErrorCode.
 */
using Shared.BaseSocketItem;

namespace Shared.TestLog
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
