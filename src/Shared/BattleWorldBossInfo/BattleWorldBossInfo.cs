/*
 * Message pair for the "worldbossinfo" service: the request sends only a NeedReward flag, and the
 * response gathers world-boss state in one reply, including battle data, point total, daily and
 * season ranks, event data, buff items, cash attack count and cost, and three reward tables.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleWorldBossInfo
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "worldbossinfo";
        public bool NeedReward { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
        public BattleDataWorldBoss WorldBossData { get; set; }
        public long Point { get; set; }
		public RankNumberInfo DailyRank { get; set; }
		public RankNumberInfo SeasonRank { get; set; }
        public WorldBossEventData EventData { get; set; }
        public int[] BuffItems { get; set; }
        public int CashAttackCount { get; set; }
        public int CashItemCost { get; set; }
        public WorldBossRewardPointData[] PointReward { get; set; }
        /// <summary>
        /// DailyReward and SeasonReward share WorldBossRewardRankData, while PointReward uses
        /// WorldBossRewardPointData.
        /// </summary>
        public WorldBossRewardRankData[] DailyReward { get; set; }
        public WorldBossRewardRankData[] SeasonReward { get; set; }
		public WorldBossSeasonRankData RankData { get; set; }
    }
}
