// Stand-in for the game's server: the gacha draw, from the shipped card table with the server's
// own random, paid in friend points or cash (game currency; real-money purchases stay unpaid);
// the gacha room, whose events reach its members as GachaRoomLog frames over the room's WebSocket
// (the WebSocketSharp package's server on 127.0.0.1 at the port login reports); the auction
// gacha's round, its cubes bought with cash or auction mileage and their reward card.
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using WebSocketSharp;
using WebSocketSharp.Server;
using static GameServer.Reply;

namespace GameServer
{
	public static class GachaHandlers
	{
		public const int FriendshipFpCost = 10;
		public const int PremiumCashCost = 30;
		public const int CubeTicketItem = 14;
		private static readonly Random Random = new Random();

		[Handler]
		public static Shared.CheckGachaState.Response CheckGachaState(Shared.CheckGachaState.Request request, Session session)
		{
			var response = new Shared.CheckGachaState.Response();
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.Cash = session.Account.Info.Cash;
			response.FreeCash = session.Account.Info.FreeCash;
			response.Fp = session.Account.Info.Fp;
			response.Vp = session.Account.Info.Vp;
			// The cube tickets held (none are sold here).
			response.TicketItem = new UserItemData { Number = CubeTicketItem };
			return response;
		}

		[Handler]
		public static Shared.Gacha.Response Gacha(Shared.Gacha.Request request, Session session)
		{
			var response = new Shared.Gacha.Response { Role = request.Role };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			int count;
			switch (request.Type)
			{
				case Shared.Gacha.GachaType.FriendShip:
				case Shared.Gacha.GachaType.FriendShip10:
					count = request.Type == Shared.Gacha.GachaType.FriendShip ? 1 : 10;
					if (account.Info.Fp < FriendshipFpCost * count)
					{
						return Refuse(response, ErrorMessageKey.GACHA_NOT_ENOUGH_FP);
					}
					account.Info.Fp -= FriendshipFpCost * count;
					break;
				case Shared.Gacha.GachaType.Premium:
				case Shared.Gacha.GachaType.Premium11:
					count = request.Type == Shared.Gacha.GachaType.Premium ? 1 : 11;
					if (account.Info.Cash + account.Info.FreeCash < PremiumCashCost * (count == 1 ? 1 : 10))
					{
						return Refuse(response, ErrorMessageKey.GACHA_NOT_ENOUGH_CASH);
					}
					long cost = PremiumCashCost * (count == 1 ? 1 : 10);
					long fromFree = Math.Min(account.Info.FreeCash, cost);
					account.Info.FreeCash -= fromFree;
					account.Info.Cash -= cost - fromFree;
					break;
				default:
					return Refuse(response, ErrorMessageKey.GACHA_FAILED);
			}

			List<CardData> cards = Tables.Cards().ToList();
			var added = new List<UserCardInfo>();
			for (int i = 0; i < count; i++)
			{
				var card = new UserCardInfo
				{
					SlotIndex = account.Cards.Count == 0 ? 0 : account.Cards.Max(c => c.SlotIndex) + 1,
					CardNumber = cards[Random.Next(cards.Count)].Number, Level = 1, CreatedTimeMs = Server.NowMs,
				};
				account.Cards.Add(card);
				added.Add(card);
			}
			response.UserRewardInfo = new UserRewardInfo { AddedCardInfos = added.ToArray() };
			response.Fp = account.Info.Fp;
			response.Cash = account.Info.Cash;
			response.FreeCash = account.Info.FreeCash;
			response.PremiumGachaPrice = PremiumCashCost;
			response.Premium11GachaPrice = PremiumCashCost * 10;
			response.PremiumRole11GachaPrice = PremiumCashCost * 10;
			return response;
		}
		/// <summary>An open room: the owner's draw, the ids watching it, its log so far and how many cards were shown.</summary>
		private class Room
		{
			public GachaRoomInfo Info;
			public readonly List<GachaRoomLog> Logs = new List<GachaRoomLog>();
			public int Shown;
			public bool Started;
		}

		private static readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>();
		private static readonly Dictionary<int, WebSocketServer> Sockets = new Dictionary<int, WebSocketServer>();

		/// <summary>The owners of the account's friends' open rooms.</summary>
		public static string[] FriendRooms(Account account)
		{
			lock (Rooms)
			{
				return Rooms.Keys.Where(owner => account.Friends.Any(f => f.LoginId == owner)).ToArray();
			}
		}

		/// <summary>The open rooms of the caller's friends, the auction's round and the gacha prices.</summary>
		[Handler]
		public static Shared.CheckGahaRoom.Response CheckGachaRoom(Shared.CheckGahaRoom.Request request, Session session)
		{
			var response = new Shared.CheckGahaRoom.Response { GachaSubInfo = new GachaSubInfo() };
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			lock (Rooms)
			{
				response.GachaRoomDatas = FriendRooms(session.Account).Select(owner => new GachaRoomData { LoginId = owner }).ToArray();
				response.AuctionGachaData = Progress();
			}
			response.PremiumGachaPrice = PremiumCashCost;
			response.Premium11GachaPrice = response.PremiumRole11GachaPrice = PremiumCashCost * 10;
			return response;
		}

		/// <summary>The owner's 11 draw, kept as the room's cards to show one by one.</summary>
		[Handler]
		public static Shared.GachaRoom.Create.Response CreateGachaRoom(Shared.GachaRoom.Create.Request request, Session session)
		{
			var response = new Shared.GachaRoom.Create.Response();
			Shared.Gacha.Response draw = Gacha(new Shared.Gacha.Request { Type = Shared.Gacha.GachaType.Premium11, Role = request.Role }, session);
			if (draw.BaseErrorCode != BaseErrorCode.Success)
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_CREATE_FAILED);
			}
			string owner = session.Account.Info.LoginId;
			lock (Rooms)
			{
				Rooms[owner] = new Room
				{
					Info = new GachaRoomInfo
					{
						OwnerId = owner, ObserverIds = new string[0], GachaRoleType = request.Role,
						CardInfos = draw.UserRewardInfo.AddedCardInfos.Select(c => new GachaRoomCardInfo(c)).ToArray(),
					},
				};
			}
			response.GachaResponse = draw;
			return response;
		}

		[Handler]
		public static Shared.GachaRoom.QueryHost.Response QueryGachaRoomHost(Shared.GachaRoom.QueryHost.Request request, Session session)
		{
			var response = new Shared.GachaRoom.QueryHost.Response();
			if (!Rooms.ContainsKey(request.OwnerId ?? string.Empty))
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_OWNER_OUT);
			}
			OpenSocket(session.Server.WebSocketPort);
			response.Host = "http://127.0.0.1:" + session.Server.Port + Server.ServicePrefix.TrimEnd('/');
			return response;
		}

		/// <summary>The owner's join logs the room ready; anyone else's adds a watcher and logs the join.</summary>
		[Handler]
		public static Shared.GachaRoom.Join.Response JoinGachaRoom(Shared.GachaRoom.Join.Request request, Session session)
		{
			var response = new Shared.GachaRoom.Join.Response();
			Room room;
			if (session.Account == null || !Rooms.TryGetValue(request.OwnerId ?? string.Empty, out room))
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_JOIN_FAILED);
			}
			AccountInfo me = session.Account.Info;
			UserCardInfo shown = session.Account.Cards.First();
			lock (Rooms)
			{
				if (me.LoginId != room.Info.OwnerId)
				{
					room.Info.ObserverIds = room.Info.ObserverIds.Union(new[] { me.LoginId }).ToArray();
				}
				if (!room.Logs.Any(l => l.ActionLog != null && l.ActionLog.SenderId == me.LoginId && l.ActionLog.LogType == GachaActionType.Join))
				{
					Push(session, room, new GachaActionLog
					{
						SenderId = me.LoginId, SenderNick = me.NickName, LogType = GachaActionType.Join,
						CardInfo = new ShowCardInfo { Number = shown.CardNumber, Level = shown.Level },
					});
					if (me.LoginId == room.Info.OwnerId)
					{
						Push(session, room, new GachaActionLog { SenderId = me.LoginId, SenderNick = me.NickName, LogType = GachaActionType.Ready });
					}
				}
			}
			response.GachaRoomInfo = room.Info;
			response.Fp = me.Fp;
			return response;
		}

		/// <summary>
		/// The room scene announces its socket once it handles the room's logs (GachaShowScene adds its
		/// handler after the socket's login): the caller's sockets get the room's log so far and, from
		/// then on, its events.
		/// </summary>
		[Handler]
		public static Shared.GachaRoom.UseWebSocket.Response UseGachaRoomWebSocket(Shared.GachaRoom.UseWebSocket.Request request, Session session)
		{
			var response = new Shared.GachaRoom.UseWebSocket.Response();
			Room room;
			if (session.Account == null || !Rooms.TryGetValue(request.OwnerId ?? string.Empty, out room))
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_OWNER_OUT);
			}
			WebSocketServer socket;
			lock (Rooms)
			{
				if (Sockets.TryGetValue(session.Server.WebSocketPort, out socket))
				{
					foreach (string id in RoomSocket.Announce(session.Account.Info.LoginId))
					{
						foreach (GachaRoomLog log in room.Logs)
						{
							socket.WebSocketServices["/"].Sessions.SendTo(Frame(log), id);
						}
					}
				}
			}
			return response;
		}

		/// <summary>
		/// A room event, logged and pushed to the room's members: the owner's Start, the owner's
		/// SkipCard showing the next card (End after the last), a Leave (the owner's, sent as its
		/// result screen closes, closes the room), an emotion. A watcher's Start or SkipCard changes nothing.
		/// </summary>
		[Handler]
		public static Shared.GachaRoom.SendEvent.Response SendGachaRoomEvent(Shared.GachaRoom.SendEvent.Request request, Session session)
		{
			var response = new Shared.GachaRoom.SendEvent.Response();
			Room room;
			if (session.Account == null || !Rooms.TryGetValue(request.OwnerId ?? string.Empty, out room))
			{
				response.ErrorCode = Shared.GachaRoom.SendEvent.ErrorCode.NoExistGachaRoom;
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_LOG_FAILED);
			}
			AccountInfo sender = session.Account.Info;
			bool owner = sender.LoginId == room.Info.OwnerId;
			var action = new GachaActionLog { SenderId = sender.LoginId, SenderNick = sender.NickName, LogType = request.GachaActionType };
			lock (Rooms)
			{
				if (request.GachaActionType == GachaActionType.Start && owner && !room.Started)
				{
					room.Started = true;
					Push(session, room, action);
				}
				else if (request.GachaActionType == GachaActionType.SkipCard && owner && room.Started && room.Shown <= room.Info.CardInfos.Length)
				{
					action.LogType = room.Shown < room.Info.CardInfos.Length ? GachaActionType.ShowCard : GachaActionType.End;
					action.Value = room.Shown++;
					Push(session, room, action);
				}
				else if (request.GachaActionType == GachaActionType.Leave)
				{
					room.Info.ObserverIds = room.Info.ObserverIds.Where(id => id != sender.LoginId).ToArray();
					Push(session, room, action);
					if (owner)
					{
						Rooms.Remove(room.Info.OwnerId);
					}
				}
				if (!string.IsNullOrEmpty(request.Message) || request.EmotionLogType != EmotionLogType.None)
				{
					Push(session, room, null, new EmotionLog { SenderId = sender.LoginId, SenderNick = sender.NickName, LogType = request.EmotionLogType, Message = request.Message });
				}
			}
			return response;
		}

		/// <summary>Logs the room's next event and sends it to the members' announced room sockets (called under the Rooms lock).</summary>
		private static void Push(Session session, Room room, GachaActionLog action, EmotionLog emotion = null)
		{
			var log = new GachaRoomLog { Index = room.Logs.Count + 1, ActionLog = action, EmotionLog = emotion };
			room.Logs.Add(log);
			WebSocketServer socket;
			if (Sockets.TryGetValue(session.Server.WebSocketPort, out socket))
			{
				foreach (string member in room.Info.ObserverIds.Concat(new[] { room.Info.OwnerId }))
				{
					foreach (string id in RoomSocket.SessionsOf(member))
					{
						socket.WebSocketServices["/"].Sessions.SendTo(Frame(log), id);
					}
				}
			}
		}

		private static string Frame<T>(T payload)
		{
			return JsonDeserializer.EncodeJsonString(new Shared.WebSocket.WebPacketData { Type = typeof(T).ToString(), Value = JsonDeserializer.EncodeJsonString(payload) });
		}

		private static void OpenSocket(int port)
		{
			lock (Sockets)
			{
				if (!Sockets.ContainsKey(port))
				{
					var socket = new WebSocketServer(System.Net.IPAddress.Loopback, port, false);
					socket.AddWebSocketService<RoomSocket>("/");
					socket.Start();
					Sockets[port] = socket;
				}
			}
		}

		/// <summary>
		/// One client's room socket: Login answered with LoginRes, Ping with Pong, Heartbeat accepted.
		/// A room's logs go only to a socket announced by usegacharoomwebsocket, which the client sends
		/// once it handles them (logs sent before that would be dropped by the client).
		/// </summary>
		private class RoomSocket : WebSocketBehavior
		{
			private static readonly Dictionary<string, string> LoginIds = new Dictionary<string, string>();
			private static readonly HashSet<string> Announced = new HashSet<string>();

			public static string[] SessionsOf(string loginId)
			{
				lock (LoginIds)
				{
					return LoginIds.Where(p => p.Value == loginId && Announced.Contains(p.Key)).Select(p => p.Key).ToArray();
				}
			}

			/// <summary>The login id's sockets not yet announced, now announced.</summary>
			public static string[] Announce(string loginId)
			{
				lock (LoginIds)
				{
					string[] ids = LoginIds.Where(p => p.Value == loginId && !Announced.Contains(p.Key)).Select(p => p.Key).ToArray();
					Announced.UnionWith(ids);
					return ids;
				}
			}

			protected override void OnMessage(MessageEventArgs e)
			{
				Shared.WebSocket.WebPacketData packet;
				if (!JsonDeserializer.ParseJsonObject(e.Data, out packet))
				{
					return;
				}
				if (packet.Type == typeof(Shared.WebSocket.Login).ToString())
				{
					Shared.WebSocket.Login login;
					JsonDeserializer.ParseJsonObject(packet.Value, out login, true);
					lock (LoginIds)
					{
						LoginIds[ID] = login.LoginId;
					}
					Send(Frame(new Shared.WebSocket.LoginRes { Success = true }));
				}
				else if (packet.Type == typeof(Shared.WebSocket.Ping).ToString())
				{
					Shared.WebSocket.Ping ping;
					JsonDeserializer.ParseJsonObject(packet.Value, out ping, true);
					Send(Frame(new Shared.WebSocket.Pong { Test = ping.Test }));
				}
			}

			protected override void OnClose(CloseEventArgs e)
			{
				lock (LoginIds)
				{
					LoginIds.Remove(ID);
					Announced.Remove(ID);
				}
			}
		}

		// The auction gacha: one event of one round open for an hour, its reward a card of the
		// shipped table; CubeCount counts the round's cubes sold (as IsBuyable reads it), 10 of
		// them already to other players.
		public const int AuctionId = 1;
		public const int AuctionCubesMax = 100;
		private static int _auctionSold = 10;
		private static long _auctionEndMs;

		private static AuctionGachaData Auction()
		{
			return new AuctionGachaData
			{
				Id = AuctionId, RoundCount = 1, RoundTimeSecond = 3600, RoundCubeCount = AuctionCubesMax, RoundCubePrice = PremiumCashCost,
				Rewards = new[] { new AuctionGachaReward { Index = 1, Type = AuctionGachaReward.RewardType.CARD, Count = 1, RewardIndex = AuctionRewardCard() } },
			};
		}

		public static int AuctionRewardCard()
		{
			return Tables.Cards().Last().Number;
		}

		private static AuctionGachaProgressData Progress()
		{
			if (_auctionEndMs < Server.NowMs)
			{
				_auctionEndMs = Server.NowMs + 3600 * 1000L;
			}
			return new AuctionGachaProgressData
			{
				Id = AuctionId, Round = 1, EndTimeMs = _auctionEndMs, CubeCount = _auctionSold, MaxCubeCount = AuctionCubesMax,
				RewardData = "[{\"Index\":1,\"Count\":" + _auctionSold + "}]",
			};
		}

		[Handler]
		public static Shared.CheckAuctionGacha.Response CheckAuctionGacha(Shared.CheckAuctionGacha.Request request, Session session)
		{
			var response = new Shared.CheckAuctionGacha.Response { AuctionGachaData = Auction(), Cost1Price = PremiumCashCost };
			if (session.Account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			lock (Rooms)
			{
				response.AuctionGachaProgressData = Progress();
			}
			response.PurchasedCubeCount = session.Account.AuctionCubes;
			return response;
		}

		/// <summary>Cubes of the open round, paid in cash (free cash first) or in auction mileage.</summary>
		[Handler]
		public static Shared.PurchaseAuctionGacha.Response PurchaseAuctionGacha(Shared.PurchaseAuctionGacha.Request request, Session session)
		{
			var response = new Shared.PurchaseAuctionGacha.Response { Cost1Price = PremiumCashCost };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			lock (Rooms)
			{
				long cost = PremiumCashCost * request.CubeCount;
				int mileage = 100 * request.CubeCount;
				if (request.AuctionGachaId != AuctionId || request.RoundCount != 1)
				{
					response.ErrorCode = Shared.PurchaseAuctionGacha.ErrorCode.NotExist;
					return Refuse(response, ErrorMessageKey.AUCTION_GACHA_NOT_EXIST);
				}
				if (request.CubeCount <= 0 || !Progress().IsBuyable(request.CubeCount))
				{
					response.ErrorCode = Shared.PurchaseAuctionGacha.ErrorCode.ExceedMaximum;
					return Refuse(response, ErrorMessageKey.AUCTION_GACHA_EXCEED_MAXIMUM);
				}
				if (request.IsMileageUsing ? account.Info.AuctionVp < mileage : account.Info.Cash + account.Info.FreeCash < cost)
				{
					response.ErrorCode = request.IsMileageUsing ? Shared.PurchaseAuctionGacha.ErrorCode.MileageNotEnough : response.ErrorCode;
					return Refuse(response, request.IsMileageUsing ? ErrorMessageKey.GACHA_NOT_ENOUGH_MILEAGE : ErrorMessageKey.AUCTION_GACHA_CASH_NOT_ENOUGH);
				}
				if (request.IsMileageUsing)
				{
					account.Info.AuctionVp -= mileage;
				}
				else
				{
					long fromFree = Math.Min(account.Info.FreeCash, cost);
					account.Info.FreeCash -= fromFree;
					account.Info.Cash -= cost - fromFree;
				}
				_auctionSold += request.CubeCount;
				account.AuctionCubes += request.CubeCount;
				response.AuctionGachaData = Auction();
				response.AuctionGachaProgressData = Progress();
			}
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.ResultAuctionVp = account.Info.AuctionVp;
			return response;
		}

		/// <summary>The reward of the cubes bought: the round's reward card, added to the account.</summary>
		[Handler]
		public static Shared.GetAuctionGachaReward.Response GetAuctionGachaReward(Shared.GetAuctionGachaReward.Request request, Session session)
		{
			var response = new Shared.GetAuctionGachaReward.Response();
			Account account = session.Account;
			if (account == null || account.AuctionCubes == 0)
			{
				return Refuse(response, ErrorMessageKey.AUCTION_GACHA_NOT_EXIST);
			}
			account.AuctionCubes = 0;
			account.Cards.Add(new UserCardInfo
			{
				SlotIndex = account.Cards.Max(c => c.SlotIndex) + 1, CardNumber = AuctionRewardCard(), Level = 1, CreatedTimeMs = Server.NowMs,
			});
			response.RewardInfo = AuctionRewardCard().ToString();
			response.RewardTokenInfo = "0|0";
			return response;
		}
	}

	public partial class Account
	{
		/// <summary>Auction gacha cubes bought and not yet rewarded.</summary>
		public int AuctionCubes;
	}
}
