// Stand-in for the game's server: the gacha draw, from the shipped card table with the server's
// own random, paid in friend points or cash (game currency; real-money purchases stay unpaid);
// the gacha room, whose events reach its members as GachaRoomLog frames over the room's WebSocket
// (the WebSocketSharp package's server on 127.0.0.1 at the port login reports).
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GameServer
{
	public static class GachaHandlers
	{
		public const int FriendshipFpCost = 10;
		public const int PremiumCashCost = 30;
		private static readonly Random Random = new Random();

		private static T Refuse<T>(T response, ErrorMessageKey key) where T : BaseResponse
		{
			response.BaseErrorCode = BaseErrorCode.Fail;
			response.MessageKey = key.ToString();
			return response;
		}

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
			/// <summary>The open rooms by owner: the owner's draw and the ids watching it.</summary>
		private static readonly Dictionary<string, GachaRoomInfo> Rooms = new Dictionary<string, GachaRoomInfo>();
		private static readonly Dictionary<string, List<GachaRoomLog>> RoomLogs = new Dictionary<string, List<GachaRoomLog>>();
		private static readonly Dictionary<int, WebSocketServer> Sockets = new Dictionary<int, WebSocketServer>();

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
				Rooms[owner] = new GachaRoomInfo
				{
					OwnerId = owner, ObserverIds = new string[0], GachaRoleType = request.Role,
					CardInfos = new GachaRoomCardInfo[0], MileageIndex = -1, LastBonusIndex = -1,
				};
				RoomLogs[owner] = new List<GachaRoomLog>();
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

		[Handler]
		public static Shared.GachaRoom.Join.Response JoinGachaRoom(Shared.GachaRoom.Join.Request request, Session session)
		{
			var response = new Shared.GachaRoom.Join.Response();
			GachaRoomInfo room;
			if (session.Account == null || !Rooms.TryGetValue(request.OwnerId ?? string.Empty, out room))
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_JOIN_FAILED);
			}
			lock (Rooms)
			{
				room.ObserverIds = room.ObserverIds.Union(new[] { session.Account.Info.LoginId }).ToArray();
			}
			response.GachaRoomInfo = room;
			response.Fp = session.Account.Info.Fp;
			return response;
		}

		[Handler]
		public static Shared.GachaRoom.UseWebSocket.Response UseGachaRoomWebSocket(Shared.GachaRoom.UseWebSocket.Request request, Session session)
		{
			var response = new Shared.GachaRoom.UseWebSocket.Response();
			return Rooms.ContainsKey(request.OwnerId ?? string.Empty) ? response : Refuse(response, ErrorMessageKey.GACHA_ROOM_OWNER_OUT);
		}

		/// <summary>A room event (an action or an emotion) as the next GachaRoomLog, pushed to the room's members.</summary>
		[Handler]
		public static Shared.GachaRoom.SendEvent.Response SendGachaRoomEvent(Shared.GachaRoom.SendEvent.Request request, Session session)
		{
			var response = new Shared.GachaRoom.SendEvent.Response();
			GachaRoomInfo room;
			if (session.Account == null || !Rooms.TryGetValue(request.OwnerId ?? string.Empty, out room))
			{
				return Refuse(response, ErrorMessageKey.GACHA_ROOM_LOG_FAILED);
			}
			AccountInfo sender = session.Account.Info;
			var log = new GachaRoomLog
			{
				ActionLog = new GachaActionLog { SenderId = sender.LoginId, SenderNick = sender.NickName, LogType = request.GachaActionType },
			};
			if (!string.IsNullOrEmpty(request.Message) || request.EmotionLogType != default(EmotionLogType))
			{
				log.EmotionLog = new EmotionLog { SenderId = sender.LoginId, SenderNick = sender.NickName, LogType = request.EmotionLogType, Message = request.Message };
			}
			string frame;
			lock (Rooms)
			{
				log.Index = RoomLogs[room.OwnerId].Count + 1;
				RoomLogs[room.OwnerId].Add(log);
				frame = Frame(log);
			}
			WebSocketServer socket;
			if (Sockets.TryGetValue(session.Server.WebSocketPort, out socket))
			{
				foreach (string member in room.ObserverIds.Concat(new[] { room.OwnerId }))
				{
					foreach (string id in RoomSocket.SessionsOf(member))
					{
						socket.WebSocketServices["/"].Sessions.SendTo(frame, id);
					}
				}
			}
			return response;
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

		/// <summary>One client's room socket: Login answered with LoginRes, Ping with Pong, Heartbeat accepted.</summary>
		private class RoomSocket : WebSocketBehavior
		{
			private static readonly Dictionary<string, string> LoginIds = new Dictionary<string, string>();

			public static string[] SessionsOf(string loginId)
			{
				lock (LoginIds)
				{
					return LoginIds.Where(p => p.Value == loginId).Select(p => p.Key).ToArray();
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
				}
			}
		}
	}
}
