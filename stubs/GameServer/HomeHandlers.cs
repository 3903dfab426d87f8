// Stand-in for the game's server: the handlers of Home, the base menu, its popups, the shop,
// missions, the nickname step and the cheat screens, and the account state they keep.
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
		public int DailyBonusCount;
		public DateTime DailyBonusDay;
		public int NewUserBonusCount = 1;
		public bool NewUserCardReceived;
		public List<UserMissionInfo> Missions = new List<UserMissionInfo>();
		public List<string> UsedCoupons = new List<string>();
		public bool RecommenderRegistered;
	}

	public static class HomeHandlers
	{
		public const int BasicEggAccelCount = 3;
		/// <summary>Fp an egg acceleration costs, by the tries used (index 0: the first try), the last serving beyond
		/// its end, as EventEggAccelDataManager reads it.</summary>
		public static readonly int[] EggAccelFpCosts = { 10, 20, 30 };
		public const int RecoverCashCost = 10;
		public const int DailyCheckMission = 1;
		public const int RecoverSpMission = 2;
		public const string Coupon = "WELCOME";

		/// <summary>The daily bonus event: gold and friend points on alternate days.</summary>
		public static readonly EventDailyBonusData DailyBonus = new EventDailyBonusData
		{
			Index = 1,
			Name = "Daily bonus",
			BonusTypes = new[] { 1, 2, 1, 2, 1, 2, 1 },
			BonusValues = new[] { 500, 50, 500, 50, 500, 50, 1000 },
			CardIds = new int[0],
			ItemIds = new int[0],
			ItemCounts = new int[0],
			DailyBasicBonusTypes = new int[0],
			DailyBasicBonusValues = new int[0],
		};

		private static long TakeCash(Account account, long cost)
		{
			long fromFree = Math.Min(account.Info.FreeCash, cost);
			account.Info.FreeCash -= fromFree;
			account.Info.Cash -= cost - fromFree;
			return cost;
		}

		/// <summary>Counts progress on a mission not yet rewarded; the reply's mission block carries it.</summary>
		private static UserMissionInfo Progress(Account account, int missionId)
		{
			UserMissionInfo mission = account.Missions.FirstOrDefault(m => m.MissionId == missionId);
			if (mission == null)
			{
				mission = new UserMissionInfo { MissionId = missionId };
				account.Missions.Add(mission);
			}
			if (mission.RewardedTime == 0)
			{
				mission.Count++;
				mission.UpdatedTime = Server.NowMs;
			}
			return mission;
		}

		private static TimeStatInfo TimeStat(TimeStatInfoWithMax stat)
		{
			return new TimeStatInfo { Value = stat.Value, LastUpdatedTimeMs = stat.LastUpdatedTimeMs };
		}

		[Handler]
		public static Shared.DailyCheck.Response DailyCheck(Shared.DailyCheck.Request request, Session session)
		{
			var response = new Shared.DailyCheck.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}

			// The first check of a day gives that day's bonus and refills the egg accelerations.
			DateTime today = DateTime.UtcNow.Date;
			response.DailyBonusReceive = account.DailyBonusDay != today;
			if (response.DailyBonusReceive)
			{
				account.DailyBonusDay = today;
				int day = account.DailyBonusCount++ % DailyBonus.BonusTypes.Length;
				if ((EventDailyBonusType)DailyBonus.BonusTypes[day] == EventDailyBonusType.Gold)
				{
					account.Info.Money += DailyBonus.BonusValues[day];
				}
				else
				{
					account.Info.Fp += DailyBonus.BonusValues[day];
				}
				account.Info.RemainEggAccelCount = BasicEggAccelCount;
				response.UpdatedMissionInfos = new[] { Progress(account, DailyCheckMission) };
			}
			response.EventDailyBonusData = DailyBonus;
			response.DailyBonusCount = account.DailyBonusCount;
			response.Money = account.Info.Money;
			response.Fp = account.Info.Fp;
			response.BasicEggAccelCount = BasicEggAccelCount;
			response.RemainEggAccelCount = account.Info.RemainEggAccelCount;
			response.VisibleCouponUI = true;

			// A new player is offered a first card from the start of the card table until taking one.
			if (!account.NewUserCardReceived)
			{
				response.EventNewUserBonusData = new EventNewUserBonusData
				{
					Title = "Welcome",
					Desc = "Choose your first card.",
					RewardInfos = new[] { new EventComebackBonusReward { Type = (int)NewUserBonusType.GetLastCard } },
					CardNumber = Tables.Cards().Take(3).Select(card => card.Number).ToArray(),
				};
				response.NewUserBonusCount = account.NewUserBonusCount;
				response.NewUserStartMs = Server.NowMs;
				response.NewUserEndMs = Server.NowMs + 7L * 24 * 3600 * 1000;
			}
			return response;
		}

		[Handler]
		public static Shared.ReceiveNewUserCard.Response ReceiveNewUserCard(Shared.ReceiveNewUserCard.Request request, Session session)
		{
			var response = new Shared.ReceiveNewUserCard.Response { CardNumber = request.CardNumber };
			Account account = session.Account;
			if (account == null || account.NewUserCardReceived || !Tables.Cards().Any(card => card.Number == request.CardNumber))
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			account.NewUserCardReceived = true;
			// The chosen card goes to the reward box (RewardBoxReason.NewUserBonusCard), from which the player receives it.
			account.Mails.Add(new RewardBoxData
			{
				Seq = account.Mails.Select(mail => mail.Seq).DefaultIfEmpty(0).Max() + 1, Type = RewardBoxType.Card,
				Reason = RewardBoxReason.NewUserBonusCard, TimeMs = Server.NowMs, ReceiverId = account.Info.LoginId,
				AddedInfo = JsonDeserializer.EncodeJsonString(new RewardBoxDataCard { CardNumber = request.CardNumber }),
			});
			return response;
		}

		[Handler]
		public static Shared.AccelEggInfo.Response AccelEggInfo(Shared.AccelEggInfo.Request request, Session session)
		{
			var response = new Shared.AccelEggInfo.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.BasicEggAccelCount = BasicEggAccelCount;
			response.MaxEggAccelCount = BasicEggAccelCount;
			response.RemainEggAccelCount = account.Info.RemainEggAccelCount;
			response.TryEggAccelCount = BasicEggAccelCount - account.Info.RemainEggAccelCount;
			response.CurrFp = account.Info.Fp;
			response.EggAccelFpCosts = EggAccelFpCosts;
			return response;
		}

		[Handler]
		public static Shared.AccelEgg.Response AccelEgg(Shared.AccelEgg.Request request, Session session)
		{
			var response = new Shared.AccelEgg.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			int remain = account.Info.RemainEggAccelCount;
			int cost = EggAccelFpCosts[Math.Min(Math.Max(BasicEggAccelCount - remain, 0), EggAccelFpCosts.Length - 1)];
			response.BasicEggAccelCount = BasicEggAccelCount;
			response.MaxEggAccelCount = BasicEggAccelCount;
			if (remain <= 0 || account.Info.Fp < cost)
			{
				response.ErrorCode = Shared.AccelEgg.ErrorCode.PopupErrorMsg;
				Refuse(response, remain <= 0 ? ErrorMessageKey.RECOVERY_ACCEL_ALL_USE : ErrorMessageKey.RECOVERY_ACCEL_NOT_ENOUGH_FP);
			}
			else
			{
				account.Info.Fp -= cost;
				account.Info.RemainEggAccelCount = --remain;
				response.AccelTimeMin = 30;
			}
			response.RemainEggAccelCount = account.Info.RemainEggAccelCount;
			response.TryEggAccelCount = BasicEggAccelCount - account.Info.RemainEggAccelCount;
			response.ResultFp = account.Info.Fp;
			return response;
		}

		[Handler]
		public static Shared.RecoverSp.Response RecoverSp(Shared.RecoverSp.Request request, Session session)
		{
			var response = new Shared.RecoverSp.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (account.Info.Sp.Value >= account.Info.Sp.MaxValue)
			{
				return Refuse(response, ErrorMessageKey.CASH_RECOVER_SP_MAX);
			}
			if (account.Info.GetTotalCash() < RecoverCashCost)
			{
				return Refuse(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
			}
			TakeCash(account, RecoverCashCost);
			account.Info.Sp.Value = account.Info.Sp.MaxValue;
			account.Info.Sp.LastUpdatedTimeMs = Server.NowMs;
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.TimeStatInfo = TimeStat(account.Info.Sp);
			response.UpdatedMissionInfos = new[] { Progress(account, RecoverSpMission) };
			return response;
		}

		[Handler]
		public static Shared.RecoverBp.Response RecoverBp(Shared.RecoverBp.Request request, Session session)
		{
			var response = new Shared.RecoverBp.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (account.Info.Bp.Value >= account.Info.Bp.MaxValue)
			{
				return Refuse(response, ErrorMessageKey.CASH_RECOVER_BP_MAX);
			}
			if (account.Info.GetTotalCash() < RecoverCashCost)
			{
				return Refuse(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
			}
			TakeCash(account, RecoverCashCost);
			account.Info.Bp.Value = account.Info.Bp.MaxValue;
			account.Info.Bp.LastUpdatedTimeMs = Server.NowMs;
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.TimeStatInfo = TimeStat(account.Info.Bp);
			return response;
		}

		[Handler]
		public static Shared.RecoverElitePoint.Response RecoverElitePoint(Shared.RecoverElitePoint.Request request, Session session)
		{
			var response = new Shared.RecoverElitePoint.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (account.Info.GetTotalCash() < RecoverCashCost)
			{
				return Refuse(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
			}
			TakeCash(account, RecoverCashCost);
			account.Info.ElitePoint++;
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.ElitePoint = account.Info.ElitePoint;
			return response;
		}

		/// <summary>The cash products; buying one is the SDK's billing, which this server never completes.</summary>
		[Handler]
		public static Shared.ShopList.Response ShopList(Shared.ShopList.Request request, Session session)
		{
			return new Shared.ShopList.Response
			{
				ShopList = new[]
				{
					new ShopCashData { Index = 1, DefaultCash = 100, Price = 1.0f, LocalPrice = 120, NortatorCashId = "cash_100", Name = "100", Order = 1 },
					new ShopCashData { Index = 2, DefaultCash = 500, BonusCash = 50, Price = 5.0f, LocalPrice = 600, NortatorCashId = "cash_500", Name = "500", Order = 2 },
				},
				MonthlyList = new ShopMonthlyData[0],
				ShopItemInfoList = new ShopItemInfo[0],
			};
		}

		[Handler]
		public static Shared.HelpList.Response HelpList(Shared.HelpList.Request request, Session session)
		{
			return new Shared.HelpList.Response
			{
				Title = new[]
				{
					new HelpTitle { GroupIndex = 1, Index = 1, Title = "Stamina" },
					new HelpTitle { GroupIndex = 1, Index = 2, Title = "Missions" },
				},
			};
		}

		[Handler]
		public static Shared.HelpDetail.Response HelpDetail(Shared.HelpDetail.Request request, Session session)
		{
			string[] pages = { "Stamina comes back over time, or at once for cash.", "Finished missions give their reward on the mission screen." };
			if (request.HelpIndex < 1 || request.HelpIndex > pages.Length)
			{
				return Refuse(new Shared.HelpDetail.Response(), ErrorMessageKey.FAIL);
			}
			return new Shared.HelpDetail.Response
			{
				HelpIndex = request.HelpIndex,
				Contents = new[] { new HelpContent { Index = 1, Content = pages[request.HelpIndex - 1], FontSize = 20 } },
			};
		}

		[Handler]
		public static Shared.AnnounceList.Response AnnounceList(Shared.AnnounceList.Request request, Session session)
		{
			// One page; its banner is on the asset host, with no art behind it.
			string banner = "http://127.0.0.1:" + session.Server.Port + Server.AssetPrefix + "Banner/announce.png";
			return new Shared.AnnounceList.Response
			{
				Title = request.PageIndex == 0 ? new[] { new AnnounceTitle { Index = 1, PostTime = 20261201, Title = "Maintenance", BannerImageURL = banner } } : new AnnounceTitle[0],
				TotalPageCount = 1,
			};
		}

		[Handler]
		public static Shared.AnnounceDetail.Response AnnounceDetail(Shared.AnnounceDetail.Request request, Session session)
		{
			if (request.AnnounceIndex != 1)
			{
				return Refuse(new Shared.AnnounceDetail.Response(), ErrorMessageKey.FAIL);
			}
			return new Shared.AnnounceDetail.Response
			{
				AnnounceIndex = request.AnnounceIndex,
				Contents = new[] { new AnnounceContent { Index = 1, Content = "The server is closed for maintenance on Tuesday at 4:00.", FontSize = 20 } },
			};
		}

		[Handler]
		public static Shared.UseCoupon.Response UseCoupon(Shared.UseCoupon.Request request, Session session)
		{
			var response = new Shared.UseCoupon.Response { CouponCode = request.CouponCode };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			string code = (request.CouponCode ?? string.Empty).ToUpperInvariant();
			if (code != Coupon)
			{
				response.ErrorCode = Shared.UseCoupon.ErrorCode.InvalidCouponCode;
				return Refuse(response, ErrorMessageKey.RECOMMENDER_INCORRECT_COUPON);
			}
			if (account.UsedCoupons.Contains(code))
			{
				response.ErrorCode = Shared.UseCoupon.ErrorCode.ExceededMaxUseCount;
				return Refuse(response, ErrorMessageKey.RECOMMENDER_OVER_USECOUNT);
			}
			account.UsedCoupons.Add(code);
			// The coupon's goods go to the mailbox (USECOUPON_SUCCESS: "check the mailbox").
			account.Deliver(RewardBoxReason.Give, RewardBoxType.Cash, new RewardBoxDataCash { FreeCash = 100 }, Coupon);
			return response;
		}

		[Handler]
		public static Shared.RegisterRecommender.Response RegisterRecommender(Shared.RegisterRecommender.Request request, Session session)
		{
			var response = new Shared.RegisterRecommender.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			Account recommender = session.Server.Accounts.Values.FirstOrDefault(a => a.Info.UserCode == request.UserCode && a != account);
			response.ErrorCode = account.RecommenderRegistered ? Shared.RegisterRecommender.ErrorCode.AlreadyRecommend
				: account.Info.UserCode == request.UserCode ? Shared.RegisterRecommender.ErrorCode.CannotSelfRecommend
				: recommender == null ? Shared.RegisterRecommender.ErrorCode.NotFound
				: Shared.RegisterRecommender.ErrorCode.None;
			if (response.ErrorCode != Shared.RegisterRecommender.ErrorCode.None)
			{
				return Refuse(response, ErrorMessageKey.RECOMMENDER_INVALIDUSERCODE);
			}
			account.RecommenderRegistered = true;
			return response;
		}

		[Handler]
		public static Shared.NickName.Response NickName(Shared.NickName.Request request, Session session)
		{
			var response = new Shared.NickName.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (IdValidator.GetNickNameErrorCode(request.NickName) != IdValidator.ErrorCode.Success)
			{
				return Refuse(response, ErrorMessageKey.NICKNAME_INVALID);
			}
			if (session.Server.Accounts.Values.Any(a => a != account && a.Info.NickName == request.NickName))
			{
				return Refuse(response, ErrorMessageKey.NICKNAME_ALREADY);
			}
			account.Info.NickName = request.NickName;
			account.Info.AccountFlag = (long.Parse(account.Info.AccountFlag ?? "0") | long.Parse(AccountFlags.NameSet)).ToString();
			response.NickName = account.Info.NickName;
			response.AccountFlag = account.Info.AccountFlag;
			return response;
		}

		private static MissionData Mission(int missionId)
		{
			return Tables.Parse<MissionData>("MissionInfoScript.txt").FirstOrDefault(m => m.Index == missionId);
		}

		/// <summary>Gives a finished mission's reward and marks it rewarded; null when it has none to give.</summary>
		private static Shared.Mission.MissionRewardInfo Reward(Account account, UserMissionInfo userMission)
		{
			MissionData mission = Mission(userMission.MissionId);
			if (mission == null || userMission.RewardedTime != 0 || userMission.Count < mission.ConditionCount)
			{
				return null;
			}
			var info = new Shared.Mission.MissionRewardInfo { MissionId = mission.Index };
			switch (mission.RewardType)
			{
				case MissionRewardType.Gold: info.IncGold = mission.RewardCount; account.Info.Money += mission.RewardCount; break;
				case MissionRewardType.Fp: info.IncFp = mission.RewardCount; account.Info.Fp += mission.RewardCount; break;
				case MissionRewardType.Cash: info.IncFreeCash = mission.RewardCount; account.Info.FreeCash += mission.RewardCount; break;
			}
			info.NewGold = account.Info.Money;
			info.NewFp = account.Info.Fp;
			info.NewCash = account.Info.Cash;
			info.NewFreeCash = account.Info.FreeCash;
			userMission.RewardedTime = Server.NowMs;
			return info;
		}

		[Handler]
		public static Shared.Mission.ReceiveMissionReward.Response ReceiveMissionReward(Shared.Mission.ReceiveMissionReward.Request request, Session session)
		{
			var response = new Shared.Mission.ReceiveMissionReward.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			UserMissionInfo userMission = account.Missions.FirstOrDefault(m => m.MissionId == request.MissionId);
			response.RewardInfo = userMission == null ? null : Reward(account, userMission);
			if (response.RewardInfo == null)
			{
				response.ErrorCode = userMission != null && userMission.RewardedTime != 0
					? Shared.Mission.ReceiveMissionReward.ErrorCode.AlreadyRewarded : Shared.Mission.ReceiveMissionReward.ErrorCode.NotCompleted;
				return Refuse(response, ErrorMessageKey.MISSION_NOT_COMPLETED);
			}
			response.UpdatedMissionInfos = new[] { userMission };
			return response;
		}

		[Handler]
		public static Shared.Mission.ReceiveAllMissionReward.Response ReceiveAllMissionReward(Shared.Mission.ReceiveAllMissionReward.Request request, Session session)
		{
			var response = new Shared.Mission.ReceiveAllMissionReward.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			var rewarded = account.Missions.Where(m => m.RewardedTime == 0).ToList();
			response.RewardInfos = rewarded.Select(m => Reward(account, m)).Where(info => info != null).ToArray();
			if (response.RewardInfos.Length == 0)
			{
				response.ErrorCode = Shared.Mission.ReceiveAllMissionReward.ErrorCode.NoReward;
				return Refuse(response, ErrorMessageKey.MISSION_NOT_COMPLETED);
			}
			response.UpdatedMissionInfos = rewarded.Where(m => m.RewardedTime != 0).ToArray();
			return response;
		}

		/// <summary>The console's cheat codes: "card N", "item N COUNT", "emblem N".</summary>
		[Handler]
		public static Shared.Cheat.Response Cheat(Shared.Cheat.Request request, Session session)
		{
			var response = new Shared.Cheat.Response();
			Account account = session.Account;
			string[] args = request.Arguments ?? new string[0];
			int number;
			if (account == null || args.Length == 0 || !int.TryParse(args[0], out number))
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			switch ((request.Code ?? string.Empty).ToLowerInvariant())
			{
				case "card":
					var card = new UserCardInfo
					{
						SlotIndex = account.Cards.Count == 0 ? 0 : account.Cards.Max(c => c.SlotIndex) + 1,
						CardNumber = number, Level = 1, CreatedTimeMs = Server.NowMs,
					};
					account.Cards.Add(card);
					response.CheatType = Shared.Cheat.CheatType.Card;
					response.AddedInfo = MiniJSON.Json.Serialize(new List<object> { JsonDeserializer.EncodeJsonObject(card) });
					break;
				case "item":
					int count;
					var item = account.Items.FirstOrDefault(i => i.Number == number);
					if (item == null)
					{
						item = new UserItemData { Number = number };
						account.Items.Add(item);
					}
					item.Stack += args.Length > 1 && int.TryParse(args[1], out count) ? count : 1;
					response.CheatType = Shared.Cheat.CheatType.Item;
					response.AddedInfo = MiniJSON.Json.Serialize(new List<object> { JsonDeserializer.EncodeJsonObject(item) });
					break;
				case "emblem":
					account.Info.EmblemIndex = number;
					response.CheatType = Shared.Cheat.CheatType.Emblem;
					response.AddedInfo = number.ToString();
					break;
				default:
					return Refuse(response, ErrorMessageKey.FAIL);
			}
			return response;
		}

		[Handler]
		public static Shared.CheatStat.Response CheatStat(Shared.CheatStat.Request request, Session session)
		{
			var response = new Shared.CheatStat.Response { Type = request.Type, Value = request.Value };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			AccountInfo info = account.Info;
			switch (request.Type)
			{
				case Shared.CheatStat.CheatType.Level: info.Level = request.Value; break;
				case Shared.CheatStat.CheatType.Money: info.Money = request.Value; break;
				case Shared.CheatStat.CheatType.Exp: info.Exp = request.Value; break;
				case Shared.CheatStat.CheatType.Fp: info.Fp = request.Value; break;
				case Shared.CheatStat.CheatType.Cash:
				case Shared.CheatStat.CheatType.NortatorCash: info.FreeCash = request.Value; break;
				case Shared.CheatStat.CheatType.Sp:
					info.Sp.Value = request.Value;
					info.Sp.LastUpdatedTimeMs = Server.NowMs;
					response.TimeStatInfo = TimeStat(info.Sp);
					break;
				case Shared.CheatStat.CheatType.Bp:
					info.Bp.Value = request.Value;
					info.Bp.LastUpdatedTimeMs = Server.NowMs;
					response.TimeStatInfo = TimeStat(info.Bp);
					break;
			}
			return response;
		}

		[Handler]
		public static Shared.CheatRecover.Response CheatRecover(Shared.CheatRecover.Request request, Session session)
		{
			var response = new Shared.CheatRecover.Response { Type = request.Type };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			account.Info.Sp.Value = account.Info.Sp.MaxValue;
			account.Info.Sp.LastUpdatedTimeMs = Server.NowMs;
			response.Value = TimeStat(account.Info.Sp);
			return response;
		}

		[Handler]
		public static Shared.CheatMonthlyReceive.Response CheatMonthlyReceive(Shared.CheatMonthlyReceive.Request request, Session session)
		{
			var response = new Shared.CheatMonthlyReceive.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			account.Info.FreeCash += 100;
			response.UserMonthlyInfo = new UserMonthlyInfo { Type = MonthlyPopupType.Normal, LeftDay = 30, RewardCount = 100, Cash = account.Info.FreeCash };
			return response;
		}

		[Handler]
		public static Shared.CheatNewUser.Response CheatNewUser(Shared.CheatNewUser.Request request, Session session)
		{
			var response = new Shared.CheatNewUser.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (request.Type == Shared.CheatNewUser.Type.Reset)
			{
				account.NewUserCardReceived = false;
				account.NewUserBonusCount = 1;
			}
			else
			{
				account.NewUserBonusCount++;
			}
			response.MessageKey = ErrorMessageKey.NONE.ToString();
			return response;
		}

		[Handler]
		public static Shared.CheatAccountReset.Response CheatAccountReset(Shared.CheatAccountReset.Request request, Session session)
		{
			var response = new Shared.CheatAccountReset.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			Account fresh = Account.Create(account.Info.LoginId);
			fresh.SessionId = account.SessionId;
			session.Server.Accounts[account.Info.LoginId] = fresh;
			response.AccountInfo = fresh.Info;
			response.UserCardInfos = fresh.Cards.ToArray();
			response.CardDeckInfos = fresh.Decks.ToArray();
			response.UserItemDatas = fresh.Items.ToArray();
			return response;
		}

		[Handler]
		public static Shared.DeleteAccount.Response DeleteAccount(Shared.DeleteAccount.Request request, Session session)
		{
			var response = new Shared.DeleteAccount.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			session.Server.Accounts.Remove(session.Account.Info.LoginId);
			return response;
		}
	}
}
