/*
 * Message pair for the "battlesendmessage" service: the request carries battle hash and id with a
 * free-text Message string, and the response carries only an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleSendMessage
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "battlesendmessage";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
		public string Message { get; set; }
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
