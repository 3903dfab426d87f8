// Stand-in for the game's server: the world boss that every player's attacks wear down, and the points a
// battle's end credits (its damage to the monster: the season ranking's for every battle, the world-boss
// ranking's too for an attack on the boss).
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;

namespace GameServer
{
	public static class Points
	{
		/// <summary>The rounds a world-boss attack lasts (the stand-in's time limit) unless the boss falls first.</summary>
		public const int WorldBossRounds = 5;

		private static long _bossHp = -1;
		/// <summary>Each world-boss battle's HP at its start, by hash id (other battles start at full).</summary>
		private static readonly Dictionary<string, long> StartHp = new Dictionary<string, long>();

		/// <summary>The world boss: the last monster of the table, its HP at level 1 (the level it is fought at) its full HP.</summary>
		public static MonsterData Boss()
		{
			return BattleHandlers.Monsters().Last();
		}

		/// <summary>The boss's HP as it stands: full until the first attack, lowered by each.</summary>
		public static long BossHp
		{
			get { return _bossHp < 0 ? Boss().GetHp(1) : _bossHp; }
		}

		/// <summary>A world-boss battle (opened at the boss's full HP, level 1) starts from the boss's HP as it stands; a fallen
		/// boss is back at full for the next attack.</summary>
		public static void Face(Battle battle)
		{
			if (BossHp <= 0)
			{
				_bossHp = Boss().GetHp(1);
			}
			battle.Data.CurHp = BossHp;
			StartHp[battle.HashId] = BossHp;
		}

		/// <summary>A battle's end: its damage to the monster is the account's season points, and for the world boss its
		/// world-boss points and off the boss's HP; the reward carries the season points' gain and total.</summary>
		public static long Credit(Account account, Battle battle, BattleReward reward)
		{
			long start;
			if (!StartHp.TryGetValue(battle.HashId, out start))
			{
				start = battle.Data.MaxHp;
			}
			StartHp.Remove(battle.HashId);
			long points = Math.Max(start - battle.Data.CurHp, 0);
			account.SeasonPoint += points;
			reward.GainEventPoint = points;
			reward.EventPoint = account.SeasonPoint;
			if (battle.Data.Type == BattleType.WorldBoss)
			{
				account.WorldBossPoint += points;
				_bossHp = Math.Max(BossHp - points, 0);
			}
			return points;
		}

		/// <summary>The account's world-boss points as the result screen and the ranking summary total them.</summary>
		public static WorldBossSeasonRankData WorldBossRecord(Account account)
		{
			return new WorldBossSeasonRankData { RankList = new WorldBossSeasonRankListData[0], TotalPoint = account.WorldBossPoint };
		}

		/// <summary>The account's place among the server's accounts by world-boss points; none without points.</summary>
		public static RankNumberInfo WorldBossRank(Session session)
		{
			long point = session.Account.WorldBossPoint;
			return point > 0 ? new RankNumberInfo(1 + session.Server.Accounts.Values.Count(a => a.WorldBossPoint > point), long.MaxValue) : new RankNumberInfo();
		}
	}
}
