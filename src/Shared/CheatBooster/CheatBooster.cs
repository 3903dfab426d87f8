/*
 * Message pair for the "cheatbooster" service: the request names a booster type as a string with
 * int TimeSec and Percentage values, and the response holds only an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatBooster
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatbooster";
		public string BoosterType { get; set; }
		public int TimeSec { get; set; }
		public int Percentage { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
	}
}
