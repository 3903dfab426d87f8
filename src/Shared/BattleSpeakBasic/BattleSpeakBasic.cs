/*
 * Message pair for the "speakbasic" service: the request names a battle and picks a
 * BattlePlayerSpeakEnum value instead of sending text, and the response carries only an error
 * code.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleSpeakBasic
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "speakbasic";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
		public BattlePlayerSpeakEnum Type { get; set; }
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
