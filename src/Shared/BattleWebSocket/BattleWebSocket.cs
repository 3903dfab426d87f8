/*
 * Message pair for the "websocketbattle" service: the request names a battle plus a LastLogIndex
 * and an EliteWait flag, and the response returns BattleWebSocketLog entries, a Started flag and
 * transfer data.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleWebSocket
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "websocketbattle";
		public string BattleHashId { get; set; }
        public long BattleId { get; set; }
		public int LastLogIndex { get; set; }
        public bool EliteWait { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleWebSocketLog[] BattleLog { get; set; }
		public bool Started { get; set; }
        public BattleDataTransfer BattleDataTransfer { get; set; }
    }
}
