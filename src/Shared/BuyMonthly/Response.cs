/*
 * Reply to a monthly purchase, carrying only an ErrorCode.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.BuyMonthly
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
