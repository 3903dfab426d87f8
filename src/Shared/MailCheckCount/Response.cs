/*
 * Reply holding an ErrorCode plus RewardBoxCount and MessageCount as separate integer counts.
 */
using Shared.BaseSocketItem;

namespace Shared.MailCheckCount
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int RewardBoxCount { get; set; }
		public int MessageCount { get; set; }
	}
}
