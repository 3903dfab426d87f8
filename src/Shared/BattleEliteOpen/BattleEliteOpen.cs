/*
 * Message pair for the "eliteopen" service; unlike the join request it names no existing battle,
 * sending a monster number and a CheckParty flag instead, and the response returns transfer data
 * and host information.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleEliteOpen
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "eliteopen";
		public int MonsterNumber { get; set; }
		public bool CheckParty { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleDataTransfer BattleDataTransfer { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}
}
