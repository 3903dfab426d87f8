/*
 * Messages for the "receivenewusercard" service. The request sends a card number, and the response
 * declares only a CardNumber, with no ErrorCode of its own.
 */
using Shared.DataClass;

namespace Shared.ReceiveNewUserCard
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "receivenewusercard";
        public int CardNumber { get; set; }
        public Request() : base() { }
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public int CardNumber { get; set; }
    }
}
