/*
 * Messages for the "buyeggslot" service. The request gives an EggSlot. The response returns an
 * ErrorCode plus the resulting Cash, FreeCash and Fp balances, all as long.
 */
using Shared.DataClass;

namespace Shared.BuyEggSlot
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "buyeggslot";
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public long ResultCash { get; set; }
        public long ResultFreeCash { get; set; }
        public long ResultFp { get; set; }
	}
}
