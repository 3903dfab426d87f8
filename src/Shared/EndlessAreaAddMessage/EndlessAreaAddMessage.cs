/*
 * Messages for the "endlessarea/addmessage" service. The request sends one message string, and the
 * response returns an array of EndlessAreaMessage entries.
 */
using Shared.DataClass;

namespace Shared.EndlessAreaAddMessage
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "endlessarea/addmessage";
		public string Message { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public EndlessAreaMessage[] Message { get; set; }
	}
}
