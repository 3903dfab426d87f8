/*
 * Messages for the "friendrequest" service. The request sends a RequestId string, and the response
 * returns an ErrorCode and a FriendInfo.
 */
using Shared.DataClass;

namespace Shared.FriendRequest
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendrequest";
        public string RequestId { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
        public FriendInfo FriendInfo { get; set; }
	}
}
