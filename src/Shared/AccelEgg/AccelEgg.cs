/*
 * Request and response messages for the "accelegg" service. The request adds no fields to its
 * base. The response returns an ErrorCode, egg-accel counters, an Fp result, an accel time in
 * minutes and the updated EggData.
 */
using Shared.DataClass;

namespace Shared.AccelEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// Static, so the name belongs to the Request type and can be read without an instance.
		/// </summary>
		public static string ServiceName = "accelegg";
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
        public int ResultFp { get; set; }
        public int AccelTimeMin { get; set; }
        public EggData EggData { get; set; }
	}
}
