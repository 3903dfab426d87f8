// Stand-in for the game's server: the avatar skins of the skin table (SelectAvatarScene's list), bought with
// the cash price of the skin's item or with the current event's tokens, and worn.
using System.Collections;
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
		/// <summary>The skins bought (base skins are everyone's and not listed).</summary>
		public List<int> AvatarSkins = new List<int>();
	}

	public static class AvatarSkinHandlers
	{
		/// <summary>The current event's token item, which login reports and token skins are sold for.</summary>
		public const int TokenItemNumber = 700002;

		public static AvatarSkinData Skin(int index)
		{
			return Tables.Parse<AvatarSkinData>("AvatarSkinInfoScript.txt").FirstOrDefault(s => s.Index == index);
		}

		/// <summary>The worn skin of each character (by CharacterId, the skin owner's AvatarType), with the skin put on its owner;
		/// a character without one wears its base skin.</summary>
		private static int[] Wear(Account account, AvatarSkinData skin)
		{
			var worn = (account.Info.AvatarSkinIndics ?? new int[0]).ToList();
			while (worn.Count <= (int)skin.Owner)
			{
				int characterId = worn.Count;
				IDictionary character = Tables.Rows("CharacterInfoScript.txt").FirstOrDefault(c => System.Convert.ToInt32(c["CharacterId"]) == characterId);
				worn.Add(character != null ? System.Convert.ToInt32(character["BaseSkinIndex"]) : 0);
			}
			worn[(int)skin.Owner] = skin.Index;
			return account.Info.AvatarSkinIndics = worn.ToArray();
		}

		/// <summary>A skin bought: the cash price of its item (free cash first) or its token count of the current token;
		/// one owned already answers Exists with the worn skins, too little is refused with the scene's message.</summary>
		[Handler]
		public static Shared.BuyAvatarSkin.Response BuyAvatarSkin(Shared.BuyAvatarSkin.Request request, Session session)
		{
			var response = new Shared.BuyAvatarSkin.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			AvatarSkinData skin = Skin(request.SkinIndex);
			if (skin == null)
			{
				return Refuse(response, ErrorMessageKey.AVATAR_SKIN_INVALID);
			}
			response.SkinIndex = account.Info.AvatarSkinIndics;
			if (skin.BaseAvatar || account.AvatarSkins.Contains(skin.Index))
			{
				response.ErrorCode = Shared.BuyAvatarSkin.ErrorCode.Exists;
				return response;
			}
			if (skin.ItemNumber > 0)
			{
				ItemData item = CardTables.Item(skin.ItemNumber);
				if (item == null)
				{
					return Refuse(response, ErrorMessageKey.AVATAR_SKIN_PURCHASE_DISABLE);
				}
				if (!account.PayCash(item.Cash))
				{
					return Refuse(response, ErrorMessageKey.AVATAR_SKIN_NOT_ENOUGH_CASH);
				}
			}
			else
			{
				UserItemData token = account.Items.FirstOrDefault(i => i.Number == TokenItemNumber);
				if (skin.TokenItemNumber == null || !skin.TokenItemNumber.Contains(TokenItemNumber))
				{
					return Refuse(response, ErrorMessageKey.AVATAR_SKIN_PURCHASE_DISABLE);
				}
				if (token == null || token.Stack < skin.TokenCount)
				{
					return Refuse(response, ErrorMessageKey.AVATAR_SKIN_NOT_ENOUGH_TOKEN);
				}
				token.Stack -= skin.TokenCount;
				response.TokenItemData = token;
			}
			account.AvatarSkins.Add(skin.Index);
			response.AvatarSkins = account.AvatarSkins.ToArray();
			response.Cash = account.Info.Cash;
			response.FreeCash = account.Info.FreeCash;
			return response;
		}

		/// <summary>An owned (or base) skin worn by its character; the reply is every character's worn skin.</summary>
		[Handler]
		public static Shared.ChangeAvatarSkin.Response ChangeAvatarSkin(Shared.ChangeAvatarSkin.Request request, Session session)
		{
			var response = new Shared.ChangeAvatarSkin.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			AvatarSkinData skin = Skin(request.SkinIndex);
			if (skin == null)
			{
				return Refuse(response, ErrorMessageKey.AVATAR_SKIN_INVALID);
			}
			if (!skin.BaseAvatar && !account.AvatarSkins.Contains(skin.Index))
			{
				return Refuse(response, ErrorMessageKey.AVATAR_SKIN_NEED_PURCHASE);
			}
			response.SkinIndex = Wear(account, skin);
			return response;
		}
	}
}
