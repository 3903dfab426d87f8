/*
 * Messages for the "supportedfriendlist" service. The request names a TargetId and an EggSlot, as
 * the supportegg request does. The response's SupportedFriendIds holds SupporterData entries, not
 * plain ids.
 */
using Shared.DataClass;

namespace Shared.SupportedFriendList
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "supportedfriendlist";
        public string TargetId { get; set; }
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public SupporterData[] SupportedFriendIds { get; set; }
	}
}
