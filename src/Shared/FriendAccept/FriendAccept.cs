/*
 * Messages for the "friendaccept" service. The request sends a FriendId string, and the response
 * returns an ErrorCode and one FriendInfo.
 */
using Shared.DataClass;

namespace Shared.FriendAccept
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendaccept";
		public string FriendId { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public FriendInfo FriendInfo { get; set; }
	}
}
