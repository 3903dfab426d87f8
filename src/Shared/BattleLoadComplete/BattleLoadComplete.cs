/*
 * Message pair for the "loadcomplete" service: the request names a battle by hash and id, and the
 * response holds nothing but an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleLoadComplete
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "loadcomplete";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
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
