/*
 * Messages for the "endlessarea/messages" service. The request carries nothing of its own, and the
 * response returns an ErrorCode and an EndlessAreaMessage array.
 */
using Shared.DataClass;

namespace Shared.EndlessAreaAddMessageList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "endlessarea/messages";
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public EndlessAreaMessage[] Message { get; set; }
	}
}
