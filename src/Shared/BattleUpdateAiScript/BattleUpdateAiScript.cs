/*
 * Message pair for the "UpdateAiScript" service, whose name alone here is mixed case: the request
 * sends battle hash, id and script text; the response holds only an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleUpdateAiScript
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "UpdateAiScript";
		public string BattleHashId { get; set; }
        public long BattleId { get; set; }
		public string AiScriptText { get; set; }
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
