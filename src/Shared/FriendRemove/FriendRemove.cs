/*
 * Messages for the "friendremove" service. The request identifies its target by RequestId, while
 * the response reports the result under FriendId along with an ErrorCode.
 */
using Shared.DataClass;

namespace Shared.FriendRemove
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendremove";
        public string RequestId { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public string FriendId { get; set; }
	}
}
