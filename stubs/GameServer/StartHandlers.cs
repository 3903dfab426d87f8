// Stand-in for the game's server: the handlers of the start (update, account, login and the
// requests on the way to Home).
using System;
using System.Collections;
using System.Linq;
using Shared.BaseSocketItem;
using Shared.ContentsSwitchStatus;
using Shared.DataClass;
using Shared.Helper;
using static GameServer.Reply;

namespace GameServer
{
	public static class StartHandlers
	{
		private static readonly long VersionTimeMs = Server.NowMs;

		[Handler]
		public static Shared.Update.Response Update(Shared.Update.Request request, Session session)
		{
			string version = (string)Tables.Config()["Version"];
			return new Shared.Update.Response
			{
				ClientVersion = version,
				ServerVersion = version,
				ServerVersionNow = version,
				VersionTimeMs = VersionTimeMs,
				CommonTableData = Tables.Rows("CommonInfoScript.txt").Select(row => MiniJSON.Json.Serialize(row)).ToArray(),
			};
		}

		[Handler]
		public static Shared.RegisterAccount.Response RegisterAccount(Shared.RegisterAccount.Request request, Session session)
		{
			var response = new Shared.RegisterAccount.Response();
			string loginId = request.LoginId ?? string.Empty;
			response.LoginIdError = (int)IdValidator.GetLoginIdErrorCode(loginId);
			if (response.LoginIdError != (int)IdValidator.ErrorCode.Success || session.Server.Accounts.ContainsKey(loginId))
			{
				return Refuse(response, ErrorMessageKey.LOGIN_INVALID_ID);
			}
			Register(session, loginId);
			return response;
		}

		/// <summary>A new account as registration makes it; a Nortator member's first login makes one too.</summary>
		private static Account Register(Session session, string loginId)
		{
			Account account = Account.Create(loginId);
			// A registration carries only the id: the first login asks the player for a name.
			account.Info.AccountFlag = "0";
			// The registration's reward (RewardBoxReason.Register) waits in the mailbox: stamina potions, a worn card and
			// the Fp of a first egg speed-up.
			account.Deliver(RewardBoxReason.Register, RewardBoxType.Item, new RewardBoxDataItem { ItemNumber = (int)ItemIconEnum.PotionSp, ItemCount = 3 }, "Welcome");
			account.Deliver(RewardBoxReason.Register, RewardBoxType.Item,
				new RewardBoxDataItem { ItemNumber = CardTables.Items.First(i => i.ItemType == ItemType.Worn).Number, ItemCount = 1 }, "Welcome");
			account.Deliver(RewardBoxReason.Register, RewardBoxType.Fp, new RewardBoxDataFp { Fp = HomeHandlers.EggAccelFpCosts[0] }, "Welcome");
			session.Server.Accounts.Add(loginId, account);
			return account;
		}

		[Handler]
		public static Shared.Login.Response Login(Shared.Login.Request request, Session session)
		{
			var response = new Shared.Login.Response();
			Account account = session.Account;
			// A device's first login has no register screen: the SDK's member the server has never seen gets its account.
			if (account == null && request.Publisher == Shared.Login.Publisher.Nortator && !string.IsNullOrEmpty(request.LoginId))
			{
				account = Register(session, request.LoginId);
			}
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.LOGIN_INVALID_ID);
			}
			account.SessionId = Guid.NewGuid().ToString("N");
			response.SessionId = account.SessionId;
			response.AccountInfo = account.Info;
			response.CardInfos = account.Cards.ToArray();
			response.CardDeckInfos = account.Decks.ToArray();
			response.ItemInfos = account.Items.ToArray();
			response.FriendInfos = account.Friends.ToArray();
			response.CardCollections = account.Collections();
			response.OptionData = account.Options ?? OptionData.DefaultOptionData();
			response.TutorialClearDataArray = account.TutorialClears
				.Select(clear => new TutorialClearData { SeqGroupIndex = clear.Key, TutorialResult = clear.Value }).ToArray();
			// The home menu's gacha and battle buttons go where the banners it rotates point (no image is served:
			// a banner without art).
			string banners = "http://127.0.0.1:" + session.Server.Port + Server.AssetPrefix + "Banner/";
			response.EventImageBannerInfo = new EventImageBannerData { PremiumBanner = banners + "premium.png", SummonBanner = banners + "summon.png" };
			response.WebSocketPort = session.Server.WebSocketPort;
			// An unfinished battle: LoginScene takes the player back into it.
			Shared.GetBattleState.Response battle = BattleHandlers.GetBattleState(null, session);
			response.BattleExist = battle.BattleExist;
			response.BattleHostInfo = battle.BattleHostInfo;
			// The skins bought (the worn ones are AccountInfo's AvatarSkinIndics) and the token the skin list sells for.
			response.AvatarSkins = account.AvatarSkins.ToArray();
			response.TokenItemNumber = AvatarSkinHandlers.TokenItemNumber;
			return response;
		}

		[Handler]
		public static Response ContentsSwitchStatus(Request request, Session session)
		{
			string[] names = Enum.GetNames(typeof(ContentsType)).Where(n => n != ContentsType.None.ToString()).ToArray();
			return new Response { ContentsNames = names, ContentsValues = names.Select(n => "1").ToArray() };
		}

		[Handler]
		public static Shared.MainMenuState.Response MainMenuState(Shared.MainMenuState.Request request, Session session)
		{
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(new Shared.MainMenuState.Response(), ErrorMessageKey.SESSION_EXPIRED);
			}
			// The account's friends' running raids and open gacha rooms (Home's alerts name one friend).
			Battle[] raids = BattleHandlers.FriendBattles(account).ToArray();
			string room = GachaHandlers.FriendRooms(account).FirstOrDefault();
			// What the account holds: unreceived rewards, unread messages, friend requests and its eggs; the world boss is on.
			return new Shared.MainMenuState.Response
			{
				RewardCount = account.Mails.Count, MessageCount = account.Messages.Count(m => !m.IsRead()),
				FriendRequestCount = account.FriendRequestsReceived.Count, RecoveryData = account.Eggs.ToArray(), WorldBossExist = true,
				BattleCount = raids.Length, BattleNickName = raids.Select(b => b.Owner.Info.NickName).FirstOrDefault(),
				GachaRoomExist = room != null, GachaRoomNickName = room != null ? session.Server.Accounts[room].Info.NickName : null,
			};
		}

		[Handler]
		public static Shared.CardRefresh.Response CardRefresh(Shared.CardRefresh.Request request, Session session)
		{
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(new Shared.CardRefresh.Response(), ErrorMessageKey.SESSION_EXPIRED);
			}
			return new Shared.CardRefresh.Response
			{
				UserCardInfos = account.Cards.ToArray(),
				CardDeckInfos = account.Decks.ToArray(),
				CardCollections = account.Collections(),
				UserItemDatas = account.Items.ToArray(),
			};
		}
	}
}
