/*
 * Message pair for the "skilluse" service: the request names a battle and a card slot, and the
 * response holds just an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleSkillUse
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "skilluse";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
		public int CardSlotIndex { get; set; }
        /// <summary>
        /// Only TargetId is marked optional for CheckParameter.
        /// </summary>
        [CheckParameter(Optional = true)] public string TargetId { get; set; }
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
