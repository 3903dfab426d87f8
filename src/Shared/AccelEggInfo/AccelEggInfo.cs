/*
 * Messages for the "accelegginfo" service. The request sends an AccelCount. The response returns
 * an ErrorCode, the egg-accel counters, the current Fp and an array of Fp costs.
 */
namespace Shared.AccelEggInfo
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "accelegginfo";
        public int AccelCount { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
        public int BasicEggAccelCount { get; set; }
        public int MaxEggAccelCount { get; set; }        
        public int RemainEggAccelCount { get; set; }        
        public int TryEggAccelCount { get; set; }        
        public int CurrFp { get; set; }        
        public int[] EggAccelFpCosts { get; set; }        
	}
}
