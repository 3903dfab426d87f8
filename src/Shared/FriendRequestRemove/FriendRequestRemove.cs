/*
 * Messages for the "friendrequestremove" service. The request sends a FriendId, and the response
 * carries only an ErrorCode.
 */
using Shared.DataClass;

namespace Shared.FriendRequestRemove
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendrequestremove";
		public string FriendId { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
    }
}
