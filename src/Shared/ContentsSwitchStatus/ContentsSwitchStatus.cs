/*
 * Messages for the "contents_switch_status" service. The response returns an ErrorCode and two
 * string arrays, one of content names and one of content values.
 */
using Shared.DataClass;

namespace Shared.ContentsSwitchStatus
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "contents_switch_status";
        public Request() : base() { }
    }
    
    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
		public string[] ContentsNames { get; set; }
		public string[] ContentsValues { get; set; }
		public Response() : base() { }
    }
}
