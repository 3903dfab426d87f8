/*
 * Messages for the "querygacharoomhost" service. The request sends an OwnerId, and the response
 * returns an ErrorCode and a Host string.
 */
using Shared.DataClass;

namespace Shared.GachaRoom.QueryHost
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "querygacharoomhost";

		public string OwnerId { get; set; }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public string Host { get; set; }
	}
}
