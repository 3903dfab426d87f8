/*
 * Messages for the "friendrequestlist" service. The request picks a RequestType, and the response
 * returns an ErrorCode and an array of FriendRequestInfo entries.
 */
using System;
using Shared.DataClass;

namespace Shared.FriendRequestList
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendrequestlist";
        public RequestType Type { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public FriendRequestInfo[] FriendRequestInfoList { get; set; }
	}
}
