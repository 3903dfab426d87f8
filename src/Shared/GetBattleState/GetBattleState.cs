/*
 * Message pair for the "getbattlestate" service: the request has no fields of its own, and the
 * response reports a BattleExist flag with BattleHostInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.GetBattleState
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "getbattlestate";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public bool BattleExist { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}
}
