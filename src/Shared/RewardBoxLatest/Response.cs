/*
 * Reply with an ErrorCode and two flags, MailLatest and MessageLatest, reported separately.
 */
using Shared.BaseSocketItem;

namespace Shared.RewardBoxLatest
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public bool MailLatest { get; set; }
		public bool MessageLatest { get; set; }
	}
}
