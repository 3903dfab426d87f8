/*
 * Messages for the "friendinfodetail" service. The request sends a FriendId, and the response
 * returns the detailed friend data.
 */
using Shared.DataClass;

namespace Shared.FriendInfoDetail
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "friendinfodetail";
        public string FriendId { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        /// <summary>
        /// The type is qualified because the bare name FriendInfoDetail would resolve to the
        /// enclosing namespace Shared.FriendInfoDetail, not to the data type.
        /// </summary>
        public Shared.DataClass.FriendInfoDetail FriendInfo { get; set; }
	}
}
