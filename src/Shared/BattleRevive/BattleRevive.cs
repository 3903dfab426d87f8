/*
 * Message pair for the "revive" service: the request names a battle by hash and id plus a
 * TargetLoginId string, and the response reports the error code, a UseTicket flag, the resulting
 * Cash and FreeCash amounts, and the Ticket item data.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleRevive
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "revive";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
		public string TargetLoginId { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public bool UseTicket { get; set; }
		public long ResultCash { get; set; }
		public long ResultFreeCash { get; set; }
		public UserItemData Ticket { get; set; }
	}
}
