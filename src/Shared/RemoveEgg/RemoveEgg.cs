/*
 * Messages for the "removeegg" service. The request names an EggSlot, and the response returns
 * only an ErrorCode.
 */
namespace Shared.RemoveEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "removeegg";
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
	}
}
