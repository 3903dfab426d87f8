// Stand-in for the game's server: the billing side of the shop, the Nortator SDK's order receipt.
// No store is here, so no order is paid but one a test's own call pays (Account.PayOrder); every
// other receipt is refused as unpaid.
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using static GameServer.Reply;

namespace GameServer
{
	public partial class Account
	{
		// Orders the store has paid whose receipt has not been redeemed yet.
		internal readonly HashSet<string> PaidOrders = new HashSet<string>();

		/// <summary>What the store's billing would do once the player paid: nothing here calls it but a test.</summary>
		public void PayOrder(string orderId)
		{
			PaidOrders.Add(orderId);
		}
	}

	public static class ShopHandlers
	{
		/// <summary>A paid order's receipt, once: the product's cash paid, its bonus free; any other is an invalid order.</summary>
		[Handler]
		public static Shared.NortatorOrderReceipt.Response NortatorOrderReceipt(Shared.NortatorOrderReceipt.Request request, Session session)
		{
			var response = new Shared.NortatorOrderReceipt.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			ShopCashData product = HomeHandlers.ShopList(null, session).ShopList.FirstOrDefault(p => p.Index == request.ShopCashId);
			if (product == null || request.OrderId == null || !account.PaidOrders.Remove(request.OrderId))
			{
				return Refuse(response, ErrorMessageKey.NORTATOR_INVALID_ORDER);
			}
			account.Info.Cash += product.DefaultCash;
			account.Info.FreeCash += product.BonusCash;
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.ResultMoney = account.Info.Money;
			response.ResultFp = account.Info.Fp;
			response.UserRewardInfo = new UserRewardInfo();
			return response;
		}
	}
}
