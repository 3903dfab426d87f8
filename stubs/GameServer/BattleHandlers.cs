// Stand-in for the game's battle server: it opens battles (summon, raid join, elite, world boss,
// endless area, challenge) and answers the websocketbattle poll with each battle's log, built from
// that battle's deck and monster. It runs no real combat: every poll after the start adds one round.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using Shared.Helper;
using static GameServer.Reply;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The battle this account is in, or null.</summary>
		public Battle Battle;
		/// <summary>The world-boss attacks made on WorldBossDay (the server's day): the day's first three are free.</summary>
		public int WorldBossAttacks;
		public DateTime WorldBossDay;
	}

	/// <summary>One battle and its log; sequence numbers start at 1, so a new battle's log count is 0. A member who
	/// joins a raid gets a seat of its own (Owner, Deck, hp), which shares the opener's Data, monster, log and party.</summary>
	public class Battle
	{
		public BattleData Data;
		public string HashId;
		public Account Owner;
		public MonsterData Monster;
		public List<UserCardInfo> Deck = new List<UserCardInfo>();
		public List<BattleWebSocketLog> Log = new List<BattleWebSocketLog>();
		/// <summary>The members' seats, the opener's first.</summary>
		public List<Battle> Party = new List<Battle>();
		/// <summary>The entries (by sequence) that only one member gets: each member's own end and reward.</summary>
		public Dictionary<int, Account> Addressed = new Dictionary<int, Account>();
		public bool Started;
		public bool Ended;
		public long UserHp;
		public long UserMaxHp;
		public int Round;

		public int Attack(UserCardInfo card)
		{
			CardData cardData = Tables.Cards().First(c => c.Number == card.CardNumber);
			return cardData.GetAttack(card.Level, card.EnhanceCount);
		}

		/// <summary>Adds one entry; JsonValue is the payload in short keys, as the client parses it.</summary>
		public void Add<T>(BattlwWebSocketLogType type, T payload)
		{
			Log.Add(new BattleWebSocketLog
			{
				BattleHashId = HashId, Seq = Log.Count + 1, Type = type, JsonValue = JsonDeserializer.EncodeJsonString(payload),
			});
			Data.BattleLogCount = Log.Count;
		}
	}

	public static class BattleHandlers
	{
		private const int UserDamage = 30;
		private const int ExpReward = 50;
		private const int MoneyReward = 100;
		/// <summary>The world-boss attacks a day gives free; each one after them costs the cash item WorldBossRetry's price.</summary>
		public const int FreeWorldBossAttacks = 3;

		private static readonly Dictionary<string, Battle> Battles = new Dictionary<string, Battle>();
		private static long _lastBattleId;

		private static readonly Lazy<List<MonsterData>> _monsters = new Lazy<List<MonsterData>>(() => Tables.Parse<MonsterData>("MonsterInfoScript.txt"));

		public static IEnumerable<MonsterData> Monsters()
		{
			return _monsters.Value;
		}

		/// <summary>A new battle of the account's deck against the monster; the account's battle from now on.</summary>
		private static Battle Open(Session session, BattleType type, int monsterNumber, int level, int deckNo)
		{
			Account account = session.Account;
			MonsterData monster = Monsters().FirstOrDefault(m => m.Number == monsterNumber) ?? Monsters().First();
			long now = Server.NowMs;
			long maxHp = monster.GetHp(Math.Max(level, 1));
			var battle = new Battle { Owner = account, Monster = monster };
			battle.Data = new BattleData
			{
				Type = type,
				OwnerLoginId = account.Info.LoginId,
				BattleId = ++_lastBattleId,
				Host = string.Format("http://127.0.0.1:{0}{1}", session.Server.Port, Server.ServicePrefix),
				MonsterNumber = monster.Number,
				Level = Math.Max(level, 1),
				CurHp = maxHp,
				MaxHp = maxHp,
				RegisterTimeMs = now,
				LimitTimeMs = now + 3600 * 1000L,
				RoleCount = new short[3],
				UserCount = 1,
				BattleImage = string.Empty,
			};
			battle.HashId = BattleIdCalculator.BuildBattleHashId(battle.Data);
			Seat(battle, account, deckNo);
			Battles[battle.HashId] = battle;
			return battle;
		}

		/// <summary>The account takes the seat with its deck (its hp the deck's), which is its battle from now on.</summary>
		private static void Seat(Battle battle, Account account, int deckNo)
		{
			CardDeckInfo deck = account.Decks[Math.Min(Math.Max(deckNo, 0), account.Decks.Count - 1)];
			battle.Deck = deck.ActiveIndices.Select(i => account.Cards.First(c => c.SlotIndex == i)).ToList();
			battle.UserMaxHp = battle.Deck.Sum(c => (long)Tables.Cards().First(d => d.Number == c.CardNumber).GetHp(c.Level, c.EnhanceCount));
			battle.UserHp = battle.UserMaxHp;
			battle.Party.Add(battle);
			account.Battle = battle;
		}

		/// <summary>A member joins the raid: a seat of the listed battle with the member's deck; the others get its member change entry.</summary>
		private static Battle Join(Battle listed, Account account, int deckNo)
		{
			var seat = new Battle
			{
				Owner = account, Monster = listed.Monster, Data = listed.Data, HashId = listed.HashId, Log = listed.Log,
				Party = listed.Party, Addressed = listed.Addressed, Started = listed.Started,
			};
			Seat(seat, account, deckNo);
			listed.Data.UserCount = listed.Party.Count;
			string me = account.Info.LoginId;
			seat.Add(BattlwWebSocketLogType.MemberChange, new WebSocketPartyMemberChange { LoginId = me, TargetLoginId = me, UserData = Member(seat), GreetMessage = string.Empty, NewOwnerFp = -1 });
			return seat;
		}

		/// <summary>The battle's end reaches every member: each seat's own end entry, with its reward, for that member alone.</summary>
		private static void EndParty(Battle battle)
		{
			foreach (Battle seat in battle.Party)
			{
				int from = battle.Log.Count;
				End(seat);
				for (int seq = from + 1; seq <= battle.Log.Count; seq++)
				{
					battle.Addressed[seq] = seat.Owner;
				}
			}
		}

		/// <summary>The running raids (summons) that the account's friends opened.</summary>
		public static IEnumerable<Battle> FriendBattles(Account account)
		{
			return Battles.Values.Where(b => !b.Ended && b.Data.Type == BattleType.Summon && account.Friends.Any(f => f.LoginId == b.Owner.Info.LoginId));
		}

		/// <summary>A map's monster met on a step: a solo battle against it with the current deck, as the step's event value.</summary>
		public static string Encounter(Session session, int monsterNumber)
		{
			Battle battle = Open(session, BattleType.Solo, monsterNumber, 1, session.Account.Info.CurrentDeckNo);
			return JsonDeserializer.EncodeJsonString(Transfer(battle), true);
		}

		private static BattleHostInfo HostInfo(Battle battle)
		{
			return new BattleHostInfo(battle.Data, battle.HashId);
		}

		/// <summary>A member's side as the client reads it.</summary>
		private static UserBattleDataTransfer Member(Battle seat)
		{
			AccountInfo info = seat.Owner.Info;
			return new UserBattleDataTransfer
			{
				LoginId = info.LoginId, NickName = info.NickName, Level = info.Level, CurHp = seat.UserHp, MaxHp = seat.UserMaxHp,
				CardInfo = new ShowCardInfo { Number = seat.Deck[0].CardNumber, Level = seat.Deck[0].Level },
				UserBuffData = new UserBuffData[0], UserSkillData = new UserSkillData[0], UserSkillDataGroup = new UserSkillData[0],
			};
		}

		/// <summary>The battle as a joining client syncs it: the account's side first, then the other members, the monster and the deck.</summary>
		private static BattleDataTransfer Transfer(Battle battle)
		{
			return new BattleDataTransfer
			{
				BattleData = battle.Data,
				UserData = battle.Party.OrderBy(s => s != battle).Select(Member).ToArray(),
				EnemyData = new UserBattleDataTransfer
				{
					LoginId = string.Empty, NickName = battle.Monster.GivenName, Level = battle.Data.Level,
					CurHp = battle.Data.CurHp, MaxHp = battle.Data.MaxHp, CardInfo = new ShowCardInfo { Number = battle.Monster.Number },
					UserBuffData = new UserBuffData[0], UserSkillData = new UserSkillData[0], UserSkillDataGroup = new UserSkillData[0],
				},
				ActiveBattleCard = battle.Deck.Select(c => new UserCardDataBattle { Number = c.CardNumber, Level = c.Level, Slot = c.SlotIndex, SkillLevel = 1 }).ToArray(),
				PassiveBattleCard = new UserCardDataBattle[0],
				Started = battle.Started,
				ReviveLeftCount = -1,
				BoostCard = new int[0],
				PartyDeckInfo = new WebSocketEliteDeckChange[0],
				AwayUser = new string[0],
				UserRuleData = new UserChallengeRuleData[0],
			};
		}

		/// <summary>One round: each deck card hits the monster (the second round's first card with its skill), the monster hits back; at 0 hp the monster dies and the battle ends with its reward.</summary>
		private static void PlayRound(Battle battle)
		{
			string me = battle.Owner.Info.LoginId;
			battle.Round++;
			foreach (UserCardInfo card in battle.Deck)
			{
				long damage = battle.Attack(card);
				if (battle.Round == 2 && card == battle.Deck[0])
				{
					battle.Add(BattlwWebSocketLogType.SkillUse, new WebSocketSkill
					{
						LoginId = me, TargetLoginId = string.Empty, SkillId = Tables.Cards().First(c => c.Number == card.CardNumber).SkillIndex, Level = 1,
						CardInfo = new ShowCardInfo { Number = card.CardNumber, Level = card.Level },
					});
					damage *= 2;
					battle.Data.CurHp = Math.Max(battle.Data.CurHp - damage, 0);
					battle.Add(BattlwWebSocketLogType.SkillDamage, new WebSocketSkillDamage { LoginId = me, TargetLoginId = string.Empty, Value = damage, TargetHp = battle.Data.CurHp });
				}
				else
				{
					battle.Data.CurHp = Math.Max(battle.Data.CurHp - damage, 0);
					battle.Add(BattlwWebSocketLogType.NormalAttackDamage, new WebSocketNormalAttackDamage { LoginId = me, TargetLoginId = string.Empty, Value = damage, TargetHp = battle.Data.CurHp });
				}
				if (battle.Data.CurHp <= 0)
				{
					battle.Add(BattlwWebSocketLogType.Kill, new WebSocketKill { LoginId = me, TargetLoginId = string.Empty });
					EndParty(battle);
					return;
				}
			}
			battle.UserHp = Math.Max(battle.UserHp - UserDamage, 1);
			battle.Add(BattlwWebSocketLogType.NormalAttackDamage, new WebSocketNormalAttackDamage { LoginId = string.Empty, TargetLoginId = me, Value = UserDamage, TargetHp = battle.UserHp });
			// The client shows a monster's normal attack as a hit on its own player: it goes to that member alone.
			battle.Addressed[battle.Log.Count] = battle.Owner;
			if (battle.Data.Type == BattleType.WorldBoss && battle.Round >= Points.WorldBossRounds)
			{
				End(battle, BattleResultType.TimeOver);
			}
		}

		/// <summary>The win (or a world-boss attack's last round: TimeOver): the account gets exp and money and each deck card exp, and the battle's points; the end entry of the battle's type carries the new totals.</summary>
		private static void End(Battle battle, BattleResultType result = BattleResultType.Win)
		{
			Account account = battle.Owner;
			battle.Ended = true;
			account.Battle = null;
			account.Info.Exp += ExpReward;
			account.Info.Money += MoneyReward;
			foreach (UserCardInfo card in battle.Deck)
			{
				card.Exp += ExpReward;
			}
			var reward = new BattleReward
			{
				Exp = account.Info.Exp, BaseGainExp = ExpReward, Money = account.Info.Money, BaseGainMoney = MoneyReward,
				Fp = account.Info.Fp, ElitePoint = account.Info.ElitePoint, EmblemIndex = account.Info.EmblemIndex,
				DeckCardInfos = battle.Deck.Select(c => new ExpRewardUserCardInfo { CardInfo = c }).ToArray(),
				RewardCardInfos = new UserCardInfo[0], RewardItemDatas = new RewardItemData[0],
			};
			long points = Points.Credit(account, battle, reward);
			switch (battle.Data.Type)
			{
				case BattleType.Summon:
					battle.Add(BattlwWebSocketLogType.EndSummon, new WebSocketBattleEndSummon { Type = BattleResultType.Win, BattleReward = reward });
					break;
				case BattleType.Elite:
				case BattleType.EliteWait:
					battle.Add(BattlwWebSocketLogType.EndElite, new WebSocketBattleEndElite { Type = BattleResultType.Win, BattleReward = reward });
					break;
				case BattleType.WorldBoss:
					battle.Add(BattlwWebSocketLogType.EndWorldBoss, new WebSocketBattleEndWorldBoss
					{
						Type = result, BattleReward = reward, BuffNumber = new int[0],
						GainContPoint = points, ResultContPoint = account.WorldBossPoint, RankData = Points.WorldBossRecord(account),
					});
					break;
				case BattleType.EndlessArea:
					battle.Add(BattlwWebSocketLogType.EndEndlessArea, new WebSocketBattleEndEndlessArea { Type = BattleResultType.Win, BattleReward = reward });
					break;
				case BattleType.Challenge:
					battle.Add(BattlwWebSocketLogType.ChallengeEnd, new WebSocketBattleEndChallenge { Type = BattleResultType.Win, BattleReward = reward, Data = new UserChallengeRuleData[0] });
					break;
				default:
					// A map's monster: the map the player goes back to, with the new totals.
					UserAreaMapData map = account.AreaMap;
					if (map != null)
					{
						map.Exp = account.Info.Exp;
						map.Money = account.Info.Money;
					}
					battle.Add(BattlwWebSocketLogType.EndSolo, new WebSocketBattleEndSolo { Type = BattleResultType.Win, BattleReward = reward, UserAreaMapData = map });
					break;
			}
		}

		/// <summary>The caller's own seat of the battle, else the battle by its hash, else the caller's battle.</summary>
		private static Battle Find(Session session, string hashId)
		{
			Battle battle;
			Battle own = session.Account != null ? session.Account.Battle : null;
			if (own != null && own.HashId == hashId)
			{
				return own;
			}
			return hashId != null && Battles.TryGetValue(hashId, out battle) ? battle : own;
		}

		[Handler]
		public static Shared.GetEventMonsterList.Response GetEventMonsterList(Shared.GetEventMonsterList.Request request, Session session)
		{
			return new Shared.GetEventMonsterList.Response
			{
				MonsterData = Monsters().Select(m => new EventMonsterData { Number = m.Number, LimitLevel = 10, SkillId = new int[0] }).ToArray(),
				SummonItemDataInfos = new UserItemData[0],
			};
		}

		[Handler]
		public static Shared.BattleRegisterBattle.Response RegisterBattle(Shared.BattleRegisterBattle.Request request, Session session)
		{
			var response = new Shared.BattleRegisterBattle.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			// The summon stones are spent: one per Summon_Level_Per_Cost levels, twice that for DoubleCost; too few
			// (or none of the monster's stone) is refused with the message SummonScene's own check shows.
			UserItemData stone = session.Account.Items.FirstOrDefault(i => i.Number == request.ItemNumber);
			ItemData stoneData = CardTables.Item(request.ItemNumber);
			int cost = SummonBattleCalculator.GetSummonCost(request.Level, CardTables.Common) * (request.DoubleCost ? 2 : 1);
			if (stone == null || stone.Stack < cost || stoneData == null || stoneData.GetFunctionArgValue(0) != request.MonsterNumber)
			{
				return Refuse(response, ErrorMessageKey.BATTLE_START_ITEM_NOT_VALID);
			}
			Battle battle = Open(session, BattleType.Summon, request.MonsterNumber, request.Level, request.DeckNo);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleHostInfo = HostInfo(battle);
			stone.Stack -= cost;
			response.ItemData = stone;
			return response;
		}

		/// <summary>Joining a listed battle makes the joiner one of its members (at most four); a finished one is gone.</summary>
		[Handler]
		public static Shared.BattleRegisterUser.Response RegisterUser(Shared.BattleRegisterUser.Request request, Session session)
		{
			var response = new Shared.BattleRegisterUser.Response { Fp = -1 };
			Battle listed = Find(session, request.BattleHashId);
			if (session.Account == null || listed == null)
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			if (listed.Ended)
			{
				response.ErrorCode = Shared.BattleRegisterUser.ErrorCode.NoBattle;
				return Refuse(response, ErrorMessageKey.BATTLE_JOIN_NON_EXIST);
			}
			// The caller's own unfinished battle (a login's BattleHostInfo, a raid it is in) is rejoined as it stands: Current.
			bool own = listed == session.Account.Battle;
			if (!own && listed.Party.Count >= 4)
			{
				response.ErrorCode = Shared.BattleRegisterUser.ErrorCode.Full;
				response.BattleData = listed.Data;
				return Refuse(response, ErrorMessageKey.BATTLE_JOIN_FULL);
			}
			Battle battle = own ? listed : Join(listed, session.Account, request.DeckNo);
			response.ErrorCode = own ? Shared.BattleRegisterUser.ErrorCode.Current : Shared.BattleRegisterUser.ErrorCode.None;
			response.BattleDataTransfer = Transfer(battle);
			response.BattleData = battle.Data;
			response.BattleHostInfo = HostInfo(battle);
			return response;
		}

		[Handler]
		public static Shared.BattleEliteOpen.Response EliteOpen(Shared.BattleEliteOpen.Request request, Session session)
		{
			var response = new Shared.BattleEliteOpen.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			Battle battle = Open(session, BattleType.Elite, request.MonsterNumber, 1, 0);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleHostInfo = HostInfo(battle);
			return response;
		}

		[Handler]
		public static Shared.BattleEliteJoin.Response EliteJoin(Shared.BattleEliteJoin.Request request, Session session)
		{
			var response = new Shared.BattleEliteJoin.Response();
			Battle listed = Find(session, request.BattleHashId);
			if (session.Account == null || listed == null)
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			Battle battle = Open(session, BattleType.Elite, listed.Data.MonsterNumber, listed.Data.Level, request.DeckNo);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleData = battle.Data;
			response.BattleHostInfo = HostInfo(battle);
			return response;
		}

		/// <summary>The raid list: the caller's friends' running raids, and the caller's own battle (its opener named); no battle is opened to all here.</summary>
		[Handler]
		public static Shared.GetBattleList.Response GetBattleList(Shared.GetBattleList.Request request, Session session)
		{
			Func<Battle, BattleDataWithLeader> row = b => new BattleDataWithLeader { NickName = b.Party[0].Owner.Info.NickName, BattleData = b.Data };
			Battle own = session.Account != null ? session.Account.Battle : null;
			return new Shared.GetBattleList.Response
			{
				MyBattle = own != null ? row(own) : null,
				BattleDatas = session.Account == null ? new BattleDataWithLeader[0] : FriendBattles(session.Account).Where(b => own == null || b.HashId != own.HashId).Select(row).ToArray(),
				EliteBattles = new BattleDataWithLeader[0],
				OpenBattleDatas = new BattleDataWithLeader[0],
				WorldBossData = WorldBoss(session),
			};
		}

		[Handler]
		public static Shared.GetReportList.Response GetReportList(Shared.GetReportList.Request request, Session session)
		{
			return new Shared.GetReportList.Response { ReportDatas = new ReportDataWithLeader[0] };
		}

		/// <summary>The world boss, always on (the battle list's row, the world boss screen): the last monster of the table.</summary>
		private static BattleDataWorldBoss WorldBoss(Session session)
		{
			MonsterData boss = Points.Boss();
			long now = Server.NowMs;
			return new BattleDataWorldBoss
			{
				LeftAttackCount = session.Account != null ? Math.Max(FreeWorldBossAttacks - WorldBossAttacks(session.Account), 0) : FreeWorldBossAttacks,
				BattleData = new BattleData
				{
					Type = BattleType.WorldBoss, MonsterNumber = boss.Number, Level = 1, CurHp = Points.BossHp, MaxHp = boss.GetHp(1),
					RegisterTimeMs = now, LimitTimeMs = now + 3600 * 1000L, RoleCount = new short[3], BattleImage = string.Empty,
					Host = string.Format("http://127.0.0.1:{0}{1}", session.Server.Port, Server.ServicePrefix),
				},
				AppearData = new EventWorldBossAppearData[0],
			};
		}

		/// <summary>The account's world-boss attacks made today; a new day starts the count again.</summary>
		private static int WorldBossAttacks(Account account)
		{
			if (account.WorldBossDay != DateTime.UtcNow.Date)
			{
				account.WorldBossDay = DateTime.UtcNow.Date;
				account.WorldBossAttacks = 0;
			}
			return account.WorldBossAttacks;
		}

		/// <summary>With the day's free attacks used, the info names the next paid attack (1 for the first) and its cost.</summary>
		[Handler]
		public static Shared.BattleWorldBossInfo.Response WorldBossInfo(Shared.BattleWorldBossInfo.Request request, Session session)
		{
			int paid = session.Account != null ? WorldBossAttacks(session.Account) - FreeWorldBossAttacks + 1 : 0;
			return new Shared.BattleWorldBossInfo.Response
			{
				WorldBossData = WorldBoss(session),
				Point = session.Account != null ? session.Account.WorldBossPoint : 0,
				DailyRank = session.Account != null ? Points.WorldBossRank(session) : new RankNumberInfo(),
				SeasonRank = session.Account != null ? Points.WorldBossRank(session) : new RankNumberInfo(),
				RankData = session.Account != null ? Points.WorldBossRecord(session.Account) : null,
				BuffItems = new int[0],
				CashAttackCount = Math.Max(paid, 0),
				CashItemCost = paid > 0 ? CardTables.Item(CashItemNumber.WorldBossRetry).Cash : 0,
				PointReward = new WorldBossRewardPointData[0],
				DailyReward = new WorldBossRewardRankData[0],
				SeasonReward = new WorldBossRewardRankData[0],
			};
		}

		[Handler]
		public static Shared.BattleRegisterWorldBoss.Response RegisterWorldBoss(Shared.BattleRegisterWorldBoss.Request request, Session session)
		{
			var response = new Shared.BattleRegisterWorldBoss.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			// Past the day's free attacks the tickets pay when they cover the cost, else cash (as WorldBossScene's confirm said).
			Account account = session.Account;
			int attacks = WorldBossAttacks(account);
			if (attacks >= FreeWorldBossAttacks)
			{
				int cost = CardTables.Item(CashItemNumber.WorldBossRetry).Cash;
				UserItemData ticket = account.Items.FirstOrDefault(i => i.Number == (int)ItemGroupType.Cash);
				response.UseTicket = ticket != null && ticket.Stack >= cost;
				if (response.UseTicket)
				{
					ticket.Stack -= cost;
					response.Ticket = ticket;
				}
				else if (!account.PayCash(cost))
				{
					response.ErrorCode = Shared.BattleRegisterWorldBoss.ErrorCode.NoCash;
					return Refuse(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
				}
			}
			account.WorldBossAttacks = attacks + 1;
			Battle battle = Open(session, BattleType.WorldBoss, Points.Boss().Number, 1, request.DeckNo);
			Points.Face(battle);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleHostInfo = HostInfo(battle);
			response.Cash = account.Info.Cash;
			response.FreeCash = account.Info.FreeCash;
			response.Money = account.Info.Money;
			return response;
		}

		[Handler]
		public static Shared.EndlessArea.Response EndlessArea(Shared.EndlessArea.Request request, Session session)
		{
			return new Shared.EndlessArea.Response
			{
				LevelInfo = new EndlessAreaLevelInfo { Index = 1, BossMonsterNumber = Monsters().First().Number, BossLevel = 1, BossSkills = new int[0], RewardInfos = new RefinedRewardBoxData[0] },
				UserInfo = new EndlessAreaUserInfo { Index = 1, LifeCount = 3 },
				Message = new EndlessAreaMessage[0],
			};
		}

		[Handler]
		public static Shared.BattleRegisterEndlessArea.Response RegisterEndlessArea(Shared.BattleRegisterEndlessArea.Request request, Session session)
		{
			var response = new Shared.BattleRegisterEndlessArea.Response { Type = request.Type };
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			Battle battle = Open(session, BattleType.EndlessArea, Monsters().First().Number, 1, request.DeckNo);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleHostInfo = HostInfo(battle);
			response.UserInfo = new EndlessAreaUserInfo { Index = 1, LifeCount = 3 };
			return response;
		}

		/// <summary>The one challenge mission; the area list lists it under each challenge middle zone.</summary>
		public static readonly ChallengeMissionMiniData ChallengeMission = new ChallengeMissionMiniData { Index = 1, Name = "Challenge", LimitLevel = 1 };

		/// <summary>One mission, against the first monster, without rules.</summary>
		[Handler]
		public static Shared.BattleChallengeInfo.Response BattleChallengeInfo(Shared.BattleChallengeInfo.Request request, Session session)
		{
			return new Shared.BattleChallengeInfo.Response
			{
				MissionData = new ChallengeMissionRefineData
				{
					Index = ChallengeMission.Index, Name = ChallengeMission.Name, LimitLevel = ChallengeMission.LimitLevel, MonsterIndex = Monsters().First().Number,
					MonsterSkill = new int[0], Reward = new ChallengeRewardData[0], Rule = new ChallengeRuleRefineData[0],
				},
			};
		}

		[Handler]
		public static Shared.BattleChallengeStart.Response BattleChallengeStart(Shared.BattleChallengeStart.Request request, Session session)
		{
			var response = new Shared.BattleChallengeStart.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			Battle battle = Open(session, BattleType.Challenge, Monsters().First().Number, 1, 0);
			response.BattleDataTransfer = Transfer(battle);
			response.BattleHostInfo = HostInfo(battle);
			return response;
		}

		/// <summary>The ready tap: the battle starts with its LoadingComplete entry and a first round.</summary>
		[Handler]
		public static Shared.BattleLoadComplete.Response LoadComplete(Shared.BattleLoadComplete.Request request, Session session)
		{
			Battle battle = Find(session, request.BattleHashId);
			if (battle != null && !battle.Started)
			{
				battle.Party.ForEach(seat => seat.Started = true);
				battle.Add(BattlwWebSocketLogType.LoadingComplete, new WebSocketLoadingComplete { LoginId = string.Empty, TargetLoginId = string.Empty, LimitTimeMs = battle.Data.LimitTimeMs });
				PlayRound(battle);
			}
			return new Shared.BattleLoadComplete.Response();
		}

		/// <summary>A tapped card: its skill use and double damage.</summary>
		[Handler]
		public static Shared.BattleSkillUse.Response SkillUse(Shared.BattleSkillUse.Request request, Session session)
		{
			Battle battle = Find(session, request.BattleHashId);
			UserCardInfo card = battle == null ? null : battle.Deck.FirstOrDefault(c => c.SlotIndex == request.CardSlotIndex);
			if (battle == null || card == null || !battle.Started || battle.Ended)
			{
				return Refuse(new Shared.BattleSkillUse.Response(), ErrorMessageKey.FAIL);
			}
			string me = battle.Owner.Info.LoginId;
			long damage = battle.Attack(card) * 2L;
			battle.Add(BattlwWebSocketLogType.SkillUse, new WebSocketSkill
			{
				LoginId = me, TargetLoginId = string.Empty, SkillId = Tables.Cards().First(c => c.Number == card.CardNumber).SkillIndex, Level = 1,
				CardInfo = new ShowCardInfo { Number = card.CardNumber, Level = card.Level },
			});
			battle.Data.CurHp = Math.Max(battle.Data.CurHp - damage, 0);
			battle.Add(BattlwWebSocketLogType.SkillDamage, new WebSocketSkillDamage { LoginId = me, TargetLoginId = string.Empty, Value = damage, TargetHp = battle.Data.CurHp });
			if (battle.Data.CurHp <= 0)
			{
				battle.Add(BattlwWebSocketLogType.Kill, new WebSocketKill { LoginId = me, TargetLoginId = string.Empty });
				EndParty(battle);
			}
			return new Shared.BattleSkillUse.Response();
		}

		[Handler]
		public static Shared.BattleSendMessage.Response BattleSendMessage(Shared.BattleSendMessage.Request request, Session session)
		{
			Battle battle = Find(session, request.BattleHashId);
			if (battle != null && session.Account != null)
			{
				battle.Add(BattlwWebSocketLogType.Message, new WebSocketReceiveMessage { LoginId = session.Account.Info.LoginId, NickName = session.Account.Info.NickName, Message = request.Message });
			}
			return new Shared.BattleSendMessage.Response();
		}

		/// <summary>The poll: the entries after LastLogIndex; a started battle plays a round first.</summary>
		[Handler]
		public static Shared.BattleWebSocket.Response WebSocketBattle(Shared.BattleWebSocket.Request request, Session session)
		{
			Battle battle = Find(session, request.BattleHashId);
			if (battle == null)
			{
				return new Shared.BattleWebSocket.Response { ErrorCode = Shared.BattleWebSocket.ErrorCode.NonExist, BattleLog = new BattleWebSocketLog[0] };
			}
			if (battle.Started && !battle.Ended)
			{
				PlayRound(battle);
			}
			Account to;
			return new Shared.BattleWebSocket.Response
			{
				BattleLog = battle.Log.Where(l => l.Seq > request.LastLogIndex && (!battle.Addressed.TryGetValue(l.Seq, out to) || to == session.Account)).ToArray(),
				Started = battle.Started,
			};
		}

		[Handler]
		public static Shared.GetBattleState.Response GetBattleState(Shared.GetBattleState.Request request, Session session)
		{
			Battle battle = session.Account != null ? session.Account.Battle : null;
			return new Shared.GetBattleState.Response { BattleExist = battle != null, BattleHostInfo = battle != null ? HostInfo(battle) : null };
		}
	}
}
