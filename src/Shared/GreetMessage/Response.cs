/*
 * Reply to the greet message request, returning an ErrorCode and a GreetMessage string.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.GreetMessage
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public string GreetMessage { get; set; }
	}
}
