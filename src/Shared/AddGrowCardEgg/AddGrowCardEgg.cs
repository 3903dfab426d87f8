/*
 * Messages for the "addgrowcardegg" service. The request names a card slot index and an egg slot.
 * The response returns an ErrorCode, the resulting EggData and the remaining Fp.
 */
using Shared.DataClass;

namespace Shared.AddGrowCardEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "addgrowcardegg";
        public int CardSlotIndex { get; set; }
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public EggData EggData { get; set; }
        public int RemainFp { get; set; }
	}
}
