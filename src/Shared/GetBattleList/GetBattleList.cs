/*
 * Message pair for the "getbattlelist" service: the request sends an Offset with Reward and
 * DisableOpen flags, and the response groups battles into MyBattle, EliteBattles, BattleDatas and
 * OpenBattleDatas, all BattleDataWithLeader, plus world-boss data.
 */
using System;
using Shared.DataClass;

namespace Shared.GetBattleList
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "getbattlelist";
		public int Offset { get; set; }
		public bool Reward { get; set; }
		public bool DisableOpen { get; set; }                
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
        public BattleDataWorldBoss WorldBossData { get; set; }
		public BattleDataWithLeader MyBattle { get; set; }
		public BattleDataWithLeader[] EliteBattles { get; set; }
		public BattleDataWithLeader[] BattleDatas { get; set; }
		public BattleDataWithLeader[] OpenBattleDatas { get; set; }
	}
}
