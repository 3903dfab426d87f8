/*
 * Response-only message carrying an error code, a battle count, a FirstOwnerNickName string and a
 * WorldBossExist flag.
 */
using System;
using Shared.DataClass;

namespace Shared.GetBattleCount
{
	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int BattleCount { get; set; }
		public string FirstOwnerNickName { get; set; }
        public bool WorldBossExist { get; set; }
	}
}
