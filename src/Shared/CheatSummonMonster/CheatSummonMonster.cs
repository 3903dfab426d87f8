/*
 * Message pair for the "cheatsummonmonster" service; neither class adds fields beyond the base
 * types except the response's error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatSummonMonster
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatsummonmonster";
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
