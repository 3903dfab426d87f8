/*
 * Messages for the "frienddeckinfo" service. The request sends a FriendId. The response returns
 * attack and HP values as long plus an array of active UserCardInfo entries.
 */
using Shared.DataClass;

namespace Shared.FriendDeckInfo
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "frienddeckinfo";
        public string FriendId { get; set; }
        public Request() : base() { }
	}
	
	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
        public long AtkValue { get; set; }
        public long HpValue { get; set; }
        public UserCardInfo[] ActiveUserCardInfos { get; set; }
    }
}
