/*
 * Messages for the "friendreject" service. The request sends a FriendId, and the response returns
 * only an ErrorCode.
 */
namespace Shared.FriendReject
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendreject";
		public string FriendId { get; set; }
		public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}
