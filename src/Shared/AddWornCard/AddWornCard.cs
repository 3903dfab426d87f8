/*
 * Messages for the "addworncard" service. The request names an item number and an egg slot. The
 * response echoes the item number with its Stack count and returns the EggData and Fp.
 */
using System.Collections.Generic;
using Shared.DataClass;

namespace Shared.AddWornCard
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "addworncard";
        public int ItemNumber { get; set; }
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
        public int ItemNumber { get; set; }
        public int Stack { get; set; }
        public EggData EggData { get; set; }
        public int Fp { get; set; }
	}
}
