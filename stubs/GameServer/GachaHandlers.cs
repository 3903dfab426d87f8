// Stand-in for the game's server: the gacha draw, from the shipped card table with the server's
// own random, paid in friend points or cash (game currency; real-money purchases stay unpaid).
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.BaseSocketItem;
using Shared.DataClass;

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
	}
}
