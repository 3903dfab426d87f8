// Stand-in for the game's server: the handlers of the friend, message, mail, option, item, avatar and
// ranking screens, between the accounts this server holds.
using System.Collections.Generic;
using System.Linq;
using Shared.BaseSocketItem;
using Shared.DataClass;
using static GameServer.Reply;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The login ids that asked this account to be friends.</summary>
		public List<string> FriendRequestsReceived = new List<string>();
		public List<MessageData> Messages = new List<MessageData>();
		/// <summary>The options last saved (OptionScene), sent back at login; null until then.</summary>
		public OptionData Options;
		/// <summary>The reward mail waiting in the mailbox.</summary>
		public List<RewardBoxData> Mails = new List<RewardBoxData>();
		/// <summary>The points the world-boss and the season-event rankings order the accounts by.</summary>
		public long WorldBossPoint;
		public long SeasonPoint;

		/// <summary>Puts one reward into the mailbox (RewardBoxData: Type names the payload AddedInfo carries).</summary>
		public void Deliver<T>(RewardBoxReason reason, RewardBoxType type, T payload, string message) where T : RewardBoxDataSub
		{
			Mails.Add(new RewardBoxData
			{
				Type = type, Reason = reason, Seq = Mails.Select(m => m.Seq).DefaultIfEmpty(0).Max() + 1, TimeMs = Server.NowMs,
				ReceiverId = Info.LoginId, Message = message, AddedInfo = Shared.JsonDeserializer.EncodeJsonString(payload),
			});
		}
	}

	public static class SocialHandlers
	{
		private static int _lastMessageId;

		public static FriendInfo FriendInfoOf(Account account)
		{
			return FriendInfoOf(account, new FriendInfo());
		}

		/// <summary>Fills a friend row (or a detail, which is one) with the account's fields.</summary>
		private static T FriendInfoOf<T>(Account account, T info) where T : FriendInfo
		{
			info.LoginId = account.Info.LoginId;
			info.NickName = account.Info.NickName;
			info.UserCode = account.Info.UserCode;
			info.Level = account.Info.Level;
			info.FriendCount = account.Friends.Count;
			info.FriendMaxCount = account.Info.MaxFriendCount;
			info.LastPlayedTime = Server.NowMs;
			info.ShowCardInfo = ShowCard(account);
			return info;
		}

		/// <summary>Another player's detail (the user info screen): its row, and whether the two are friends or one asked the other.</summary>
		[Handler]
		public static Shared.FriendInfoDetail.Response FriendInfoDetail(Shared.FriendInfoDetail.Request request, Session session)
		{
			var response = new Shared.FriendInfoDetail.Response();
			Account target = Other(session, request.FriendId);
			if (session.Account == null || target == null)
			{
				return Refuse(response, ErrorMessageKey.FRIEND_DETAIL_FAILED);
			}
			response.FriendInfo = FriendInfoOf(target, new FriendInfoDetail
			{
				IsFriend = session.Account.Friends.Any(f => f.LoginId == request.FriendId),
				IsFriendRequestSent = target.FriendRequestsReceived.Contains(session.Account.Info.LoginId),
				IsFriendRequestRecv = session.Account.FriendRequestsReceived.Contains(request.FriendId),
			});
			return response;
		}

		/// <summary>The card a friend row shows for the account: its first.</summary>
		private static ShowCardInfo ShowCard(Account account)
		{
			return new ShowCardInfo { Number = account.Cards.Select(c => c.CardNumber).FirstOrDefault(), Level = 1 };
		}

		private static Account Other(Session session, string loginId)
		{
			Account account;
			session.Server.Accounts.TryGetValue(loginId ?? string.Empty, out account);
			return account == session.Account ? null : account;
		}

		[Handler]
		public static Shared.FriendRequest.Response FriendRequest(Shared.FriendRequest.Request request, Session session)
		{
			var response = new Shared.FriendRequest.Response();
			Account target = Other(session, request.RequestId);
			if (session.Account == null || target == null)
			{
				return Refuse(response, ErrorMessageKey.FRIEND_REQUEST_FAILED);
			}
			string me = session.Account.Info.LoginId;
			if (target.Friends.Any(f => f.LoginId == me))
			{
				return Refuse(response, ErrorMessageKey.FRIEND_REQUEST_ALREADY_FRIEND);
			}
			if (target.FriendRequestsReceived.Contains(me))
			{
				return Refuse(response, ErrorMessageKey.FRIEND_REQUEST_ALREADY_SENT);
			}
			target.FriendRequestsReceived.Add(me);
			response.FriendInfo = FriendInfoOf(target);
			return response;
		}

		[Handler]
		public static Shared.FriendRequestList.Response FriendRequestList(Shared.FriendRequestList.Request request, Session session)
		{
			var response = new Shared.FriendRequestList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			string me = session.Account.Info.LoginId;
			IEnumerable<Account> others = request.Type == Shared.FriendRequestList.RequestType.Receive
				? session.Account.FriendRequestsReceived.Select(id => session.Server.Accounts[id])
				: session.Server.Accounts.Values.Where(a => a.FriendRequestsReceived.Contains(me));
			response.FriendRequestInfoList = others
				.Select(a => new FriendRequestInfo { LoginId = a.Info.LoginId, FriendInfo = FriendInfoOf(a) }).ToArray();
			return response;
		}

		[Handler]
		public static Shared.FriendAccept.Response FriendAccept(Shared.FriendAccept.Request request, Session session)
		{
			var response = new Shared.FriendAccept.Response();
			Account other = Other(session, request.FriendId);
			if (session.Account == null || other == null || !session.Account.FriendRequestsReceived.Remove(request.FriendId))
			{
				response.ErrorCode = Shared.FriendAccept.ErrorCode.RemoveFriendRequest;
				return Refuse(response, ErrorMessageKey.FRIEND_ACCEPT_FAILED);
			}
			session.Account.Friends.Add(FriendInfoOf(other));
			other.Friends.Add(FriendInfoOf(session.Account));
			response.FriendInfo = FriendInfoOf(other);
			return response;
		}

		[Handler]
		public static Shared.FriendReject.Response FriendReject(Shared.FriendReject.Request request, Session session)
		{
			var response = new Shared.FriendReject.Response();
			if (session.Account == null || !session.Account.FriendRequestsReceived.Remove(request.FriendId ?? string.Empty))
			{
				return Refuse(response, ErrorMessageKey.FRIEND_REJECT_FAILED);
			}
			return response;
		}

		[Handler]
		public static Shared.FriendRemove.Response FriendRemove(Shared.FriendRemove.Request request, Session session)
		{
			var response = new Shared.FriendRemove.Response { FriendId = request.RequestId };
			Account other = Other(session, request.RequestId);
			if (session.Account == null || other == null || session.Account.Friends.RemoveAll(f => f.LoginId == request.RequestId) == 0)
			{
				return Refuse(response, ErrorMessageKey.FRIEND_REMOVE_FAILED);
			}
			other.Friends.RemoveAll(f => f.LoginId == session.Account.Info.LoginId);
			return response;
		}

		[Handler]
		public static Shared.FriendList.Response FriendList(Shared.FriendList.Request request, Session session)
		{
			var response = new Shared.FriendList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.FriendInfos = session.Account.Friends.Select(f => FriendInfoOf(session.Server.Accounts[f.LoginId])).ToArray();
			response.FriendReqCount = session.Account.FriendRequestsReceived.Count;
			response.FriendReqExist = response.FriendReqCount > 0;
			return response;
		}

		[Handler]
		public static Shared.FriendSearch.Response FriendSearch(Shared.FriendSearch.Request request, Session session)
		{
			var response = new Shared.FriendSearch.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			string me = session.Account.Info.LoginId;
			response.FriendInfoList = session.Server.Accounts.Values
				.Where(a => a != session.Account && (a.Info.LoginId == request.FindLoginId || a.Info.NickName == request.FindNickName))
				.Select(FriendInfoOf).ToArray();
			// The Find tab opens with an empty search: an empty list, not a refusal.
			if (response.FriendInfoList.Length == 0 && !string.IsNullOrEmpty(request.FindNickName + request.FindLoginId))
			{
				return Refuse(response, ErrorMessageKey.FRIEND_SEARCH_NOT_FOUND);
			}
			response.FriendRequestList = session.Server.Accounts.Values
				.Where(a => a.FriendRequestsReceived.Contains(me)).Select(a => a.Info.LoginId).ToArray();
			return response;
		}

		[Handler]
		public static Shared.MessageSend.Response MessageSend(Shared.MessageSend.Request request, Session session)
		{
			var response = new Shared.MessageSend.Response();
			Account target = Other(session, request.TargetLoginId);
			if (session.Account == null || target == null)
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			Send(session.Account, target, request.Message);
			return response;
		}

		[Handler]
		public static Shared.MessageAllSend.Response MessageAllSend(Shared.MessageAllSend.Request request, Session session)
		{
			var response = new Shared.MessageAllSend.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			foreach (FriendInfo friend in session.Account.Friends)
			{
				Send(session.Account, session.Server.Accounts[friend.LoginId], request.Message);
			}
			return response;
		}

		private static void Send(Account sender, Account target, string message)
		{
			target.Messages.Add(new MessageData
			{
				MessageId = ++_lastMessageId, TimeMs = Server.NowMs, SenderId = sender.Info.LoginId,
				SenderNickName = sender.Info.NickName, ReceiverId = target.Info.LoginId, Message = message,
			});
		}

		[Handler]
		public static Shared.MessageList.Response MessageList(Shared.MessageList.Request request, Session session)
		{
			var response = new Shared.MessageList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.MessageDatas = session.Account.Messages.ToArray();
			return response;
		}

		[Handler]
		public static Shared.MessageRead.Response MessageRead(Shared.MessageRead.Request request, Session session)
		{
			var response = new Shared.MessageRead.Response();
			MessageData message = session.Account == null ? null : session.Account.Messages.FirstOrDefault(m => m.MessageId == request.MessageId);
			if (message == null)
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			message.Read = 1;
			return response;
		}

		[Handler]
		public static Shared.MessageRemove.Response MessageRemove(Shared.MessageRemove.Request request, Session session)
		{
			var response = new Shared.MessageRemove.Response { MessageIds = request.MessageIds ?? new int[0] };
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			session.Account.Messages.RemoveAll(m => response.MessageIds.Contains(m.MessageId));
			return response;
		}

		[Handler]
		public static Shared.MessageRemoveAll.Response MessageRemoveAll(Shared.MessageRemoveAll.Request request, Session session)
		{
			var response = new Shared.MessageRemoveAll.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			session.Account.Messages.Clear();
			return response;
		}

		[Handler]
		public static Shared.OptionSave.Response OptionSave(Shared.OptionSave.Request request, Session session)
		{
			var response = new Shared.OptionSave.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			OptionData options;
			if (!Shared.JsonDeserializer.ParseJsonObject(request.OptionJson, out options))
			{
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			session.Account.Options = options;
			return response;
		}

		[Handler]
		public static Shared.ItemList.Response ItemList(Shared.ItemList.Request request, Session session)
		{
			var response = new Shared.ItemList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.ItemDatas = session.Account.Items.ToArray();
			response.CustomDatas = new UserCustomItemData[0];
			return response;
		}

		[Handler]
		public static Shared.ItemUse.Response ItemUse(Shared.ItemUse.Request request, Session session)
		{
			var response = new Shared.ItemUse.Response { ItemNumber = request.ItemNumber };
			UserItemData item = session.Account == null ? null : session.Account.Items.FirstOrDefault(i => i.Number == request.ItemNumber && i.Stack > 0);
			if (item == null)
			{
				return Refuse(response, ErrorMessageKey.ITEM_USE_FAILED);
			}
			item.Stack--;
			response.Stack = item.Stack;
			response.AccountFlag = session.Account.Info.AccountFlag;
			// A stamina refill (the item table's SpRecover row) adds its first argument to SP, up to the maximum.
			System.Collections.IDictionary row = Tables.Rows("ItemInfoScript.txt").FirstOrDefault(r => System.Convert.ToInt32(r["Number"]) == item.Number);
			if (row != null && (string)row["ItemType"] == ItemType.SpRecover.ToString())
			{
				TimeStatInfoWithMax sp = session.Account.Info.Sp;
				sp.Value = System.Math.Min(sp.MaxValue, sp.Value + System.Convert.ToInt32(((System.Collections.IList)row["FunctionArgs"])[0]));
				response.Type = ItemType.SpRecover;
				response.TimeStatInfo = sp;
			}
			return response;
		}

		[Handler]
		public static Shared.RewardBoxList.Response RewardBoxList(Shared.RewardBoxList.Request request, Session session)
		{
			var response = new Shared.RewardBoxList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.RewardBoxDatas = session.Account.Mails.ToArray();
			return response;
		}

		/// <summary>Pays the money, cash, Fp, item and card mails asked for and takes them out of the mailbox.</summary>
		[Handler]
		public static Shared.RewardBoxReceive.Response RewardBoxReceive(Shared.RewardBoxReceive.Request request, Session session)
		{
			var response = new Shared.RewardBoxReceive.Response { Cash = -1, FreeCash = -1, Fp = -1, UserRewardInfo = new UserRewardInfo() };
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			List<RewardBoxData> mails = session.Account.Mails.Where(m => (request.MailIds ?? new long[0]).Contains(m.Seq)).ToList();
			var items = new List<RewardItemData>();
			foreach (RewardBoxData mail in mails)
			{
				RewardBoxDataMoney money;
				RewardBoxDataCash cash;
				RewardBoxDataFp fp;
				RewardBoxDataItem item;
				RewardBoxDataCard card;
				if (mail.Type == RewardBoxType.Money && Shared.JsonDeserializer.ParseJsonObject(mail.AddedInfo, out money))
				{
					session.Account.Info.Money += money.Money;
				}
				else if (mail.Type == RewardBoxType.Cash && Shared.JsonDeserializer.ParseJsonObject(mail.AddedInfo, out cash))
				{
					session.Account.Info.FreeCash += cash.FreeCash;
					session.Account.Info.Cash += cash.Cash;
				}
				else if (mail.Type == RewardBoxType.Fp && Shared.JsonDeserializer.ParseJsonObject(mail.AddedInfo, out fp))
				{
					session.Account.Info.Fp += fp.Fp;
				}
				else if (mail.Type == RewardBoxType.Item && Shared.JsonDeserializer.ParseJsonObject(mail.AddedInfo, out item))
				{
					UserItemData held = session.Account.Items.FirstOrDefault(i => i.Number == item.ItemNumber);
					if (held == null)
					{
						session.Account.Items.Add(held = new UserItemData { Number = item.ItemNumber });
					}
					held.Stack += item.ItemCount;
					items.Add(new RewardItemData(held) { Count = item.ItemCount });
				}
				else if (mail.Type == RewardBoxType.Card && Shared.JsonDeserializer.ParseJsonObject(mail.AddedInfo, out card))
				{
					response.UserRewardInfo.AddedCardInfos = (response.UserRewardInfo.AddedCardInfos ?? new UserCardInfo[0]).Concat(new[] { session.Account.AddCard(card.CardNumber) }).ToArray();
				}
				session.Account.Mails.Remove(mail);
			}
			response.MailIds = mails.Select(m => m.Seq).ToArray();
			response.Money = session.Account.Info.Money;
			response.FreeCash = session.Account.Info.FreeCash;
			response.Cash = session.Account.Info.Cash;
			response.Fp = session.Account.Info.Fp;
			response.UserRewardInfo.AddedItemDatas = items.ToArray();
			return response;
		}

		[Handler]
		public static Shared.AvatarChange.Response AvatarChange(Shared.AvatarChange.Request request, Session session)
		{
			var response = new Shared.AvatarChange.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			session.Account.Info.AvatarIndex = request.AvatarIndex;
			response.AvatarIndex = request.AvatarIndex;
			return response;
		}

		/// <summary>A ranking page holds this many rows; ranks up to it show as absolute numbers.</summary>
		private const int RankPageSize = 20;

		/// <summary>The accounts by the point, highest first: the page around the caller's own rank (Mine),
		/// from the rank asked on (Custom), or the caller and its friends (Friend).</summary>
		private static RankData[] RankRows(Session session, System.Func<Account, long> point, RankUserType type, int from)
		{
			List<Account> ranked = session.Server.Accounts.Values.OrderByDescending(point).ThenBy(a => a.Info.LoginId).ToList();
			int mine = ranked.IndexOf(session.Account);
			IEnumerable<int> ranks = Enumerable.Range(0, ranked.Count);
			switch (type)
			{
				case RankUserType.Mine:
					ranks = ranks.Skip(System.Math.Max(0, mine - RankPageSize / 2)).Take(RankPageSize);
					break;
				case RankUserType.Friend:
					ranks = ranks.Where(i => i == mine || session.Account.Friends.Any(f => f.LoginId == ranked[i].Info.LoginId));
					break;
				default:
					ranks = ranks.Skip(System.Math.Max(0, from - 1)).Take(RankPageSize);
					break;
			}
			return ranks.Select(i => new RankData
			{
				LoginId = ranked[i].Info.LoginId, NickName = ranked[i].Info.NickName, Level = ranked[i].Info.Level,
				CardInfo = ShowCard(ranked[i]), RankInfo = new RankNumberInfo(i + 1, RankPageSize), RankPoint = point(ranked[i]),
			}).ToArray();
		}

		/// <summary>One world-boss ranking: the accounts' world-boss points.</summary>
		[Handler]
		public static Shared.GetWorldBossRankKeyList.Response RankKeyList(Shared.GetWorldBossRankKeyList.Request request, Session session)
		{
			return new Shared.GetWorldBossRankKeyList.Response
			{
				RankKeyDatas = new[] { new RankKeyData { EventName = "World Boss", Type = WorldBossContributeType.SingleTotal, RankKey = "1" } },
			};
		}

		/// <summary>Rate is taken as the rank a Custom page starts from.</summary>
		[Handler]
		public static Shared.GetWorldBossRankList.Response RankList(Shared.GetWorldBossRankList.Request request, Session session)
		{
			var response = new Shared.GetWorldBossRankList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.RankDatas = RankRows(session, a => a.WorldBossPoint, request.RankType, (int)request.Rate);
			return response;
		}

		/// <summary>The caller's season standing (no rank without points), no rewards.</summary>
		[Handler]
		public static Shared.SeasonEventInfo.Response SeasonEventInfo(Shared.SeasonEventInfo.Request request, Session session)
		{
			var response = new Shared.SeasonEventInfo.Response
			{
				PointRewardData = new SeasonEventPointRewardData[0], RankRewardData = new SeasonEventRankRewardData[0],
			};
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			long point = session.Account.SeasonPoint;
			response.TotalPoint = response.CurrDayPoint = point;
			response.Rank = point > 0 ? 1 + session.Server.Accounts.Values.Count(a => a.SeasonPoint > point) : 0;
			return response;
		}

		[Handler]
		public static Shared.GetSeasonEventRankList.Response GetSeasonEventRankList(Shared.GetSeasonEventRankList.Request request, Session session)
		{
			var response = new Shared.GetSeasonEventRankList.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.RankDatas = RankRows(session, a => a.SeasonPoint, request.RankType, request.From);
			return response;
		}
	}
}
