/*
 * Messages for the "getegginfo" service. The request names a TargetId, and the response returns an
 * ErrorCode and an array of EggData.
 */
using Shared.DataClass;

namespace Shared.GetEggInfo
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "getegginfo";
        public string TargetId { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public EggData[] EggDatas { get; set; }
	}
}
