/*
 * Message pair for the "cheatendlessarea" service: the request sends an EndlessAreaLevel, and the
 * response returns an EndlessAreaLevel of its own alongside the error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatEndlessArea
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatendlessarea";
		public int EndlessAreaLevel { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int EndlessAreaLevel { get; set; }
    }
}
