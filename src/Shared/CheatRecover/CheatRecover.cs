/*
 * Message pair for the "cheatrecover" service: the request picks a CheatType, and the response
 * repeats a CheatType and returns a TimeStatInfo named Value.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatRecover
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatrecover";
		public CheatType Type { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public CheatType Type { get; set; }
		public TimeStatInfo Value { get; set; }
	}
}
