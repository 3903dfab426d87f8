/*
 * Messages for the "friendsearch" service. The request offers two search keys. The response
 * returns a FriendInfo array plus a string array of friend requests.
 */
using Shared.DataClass;

namespace Shared.FriendSearch
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendsearch";
		/// <summary>
		/// Both search keys are marked optional for parameter checking, so a request may omit
		/// either one.
		/// </summary>
		[CheckParameter(Optional=true)]
		public string FindLoginId { get; set; }
		[CheckParameter(Optional=true)]
		public string FindNickName { get; set; }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public FriendInfo[] FriendInfoList { get; set; }
		public string[] FriendRequestList { get; set; }
	}
}
