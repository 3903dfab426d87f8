/*
 * Reply carrying an ErrorCode and the CurrentDeckNo returned by the service.
 */
using Shared.BaseSocketItem;

namespace Shared.CurrentDeckNo
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int CurrentDeckNo { get; set; }
	}
}
