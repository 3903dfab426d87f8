/*
 * Messages for the "finishnowegg" service. The request names an EggSlot. The response returns an
 * ErrorCode with the resulting Cash and FreeCash balances.
 */
using Shared.DataClass;

namespace Shared.FinishNowEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "finishnowegg";
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public long ResultCash { get; set; }
        public long ResultFreeCash { get; set; }
	}
}
