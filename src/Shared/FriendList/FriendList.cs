/*
 * Messages for the "friendlist" service. The response returns an array of FriendInfo, a friend
 * request count and a separate FriendReqExist flag.
 */
using Shared.DataClass;

namespace Shared.FriendList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendlist";
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public FriendInfo[] FriendInfos { get; set; }
        public int FriendReqCount { get; set; }
		public bool FriendReqExist { get; set; }
	}
}
