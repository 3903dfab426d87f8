/*
 * Reply with an ErrorCode and CurrentTimeMs as a long.
 */
using Shared.BaseSocketItem;

namespace Shared.UpdateTime
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public long CurrentTimeMs { get; set; }
	}
}
