// Stand-in for the game's server: the card screens' handlers (enhance, evolve, empower, sell, lock,
// storage, synthesize, craft break, decks and leader, eggs) and the account state they change.
// Prices, experience and costs come from the client's own rules (Shared.Helper and the global
// calculators) read with the shipped tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using Shared.Helper;
using UI.CardList.InfoSub;

namespace GameServer
{
	public partial class Account
	{
		public List<UserCardStorageInfo> Storage = new List<UserCardStorageInfo>();
		public int StorageAddedCount;
		public bool StorageExtendUsingMoneyComplete;
		/// <summary>Bit n set: deck n's leader is its first passive card, not its first active one.</summary>
		public long LeaderBits;
		private List<EggData> _eggs;
		public readonly Dictionary<int, List<SupporterData>> Supporters = new Dictionary<int, List<SupporterData>>();

		public UserCardInfo Card(int slotIndex)
		{
			return Cards.FirstOrDefault(c => c.SlotIndex == slotIndex);
		}

		/// <summary>A card into the next free slot, as every new card gets one.</summary>
		public UserCardInfo AddCard(int cardNumber)
		{
			int slot = Cards.Concat(Storage.Select(s => s.UserCardInfo)).Select(c => c.SlotIndex).DefaultIfEmpty(-1).Max() + 1;
			var card = new UserCardInfo { SlotIndex = slot, CardNumber = cardNumber, Level = 1, CreatedTimeMs = Server.NowMs };
			Cards.Add(card);
			return card;
		}

		/// <summary>Takes the card out of the list and out of every deck.</summary>
		public void RemoveCard(UserCardInfo card)
		{
			Cards.Remove(card);
			foreach (CardDeckInfo deck in Decks)
			{
				deck.ActiveIndices = deck.ActiveIndices.Where(i => i != card.SlotIndex).ToArray();
				deck.PassiveIndices = deck.PassiveIndices.Where(i => i != card.SlotIndex).ToArray();
			}
		}

		public CardDeckInfo Deck(int deckNo)
		{
			while (Decks.Count <= deckNo)
			{
				Decks.Add(new CardDeckInfo { ActiveIndices = new int[0], PassiveIndices = new int[0] });
			}
			return Decks[deckNo];
		}

		/// <summary>The deck's leader: its first active card, or its first passive one when its bit is set; -1 for none.</summary>
		public int LeaderSlot(int deckNo)
		{
			CardDeckInfo deck = Deck(deckNo);
			int[] list = (LeaderBits & (1L << deckNo)) != 0 ? deck.PassiveIndices : deck.ActiveIndices;
			return list.Where(i => i >= 0).DefaultIfEmpty(-1).First();
		}

		public void SetLeader(int deckNo, bool active)
		{
			LeaderBits = active ? LeaderBits & ~(1L << deckNo) : LeaderBits | (1L << deckNo);
			Info.LeaderCardBitMap = LeaderBits.ToString();
			Info.LeaderCardSlotIndex = LeaderSlot(deckNo);
		}

		/// <summary>One egg a slot numbered from 1, as many as the common table sells; the first is open.</summary>
		public List<EggData> Eggs
		{
			get
			{
				if (_eggs == null)
				{
					_eggs = Enumerable.Range(1, CardTables.Common.BuyEggSlotList.Length)
						.Select(slot => new EggData { EggSlot = slot, Locked = slot > 1 }).ToList();
				}
				return _eggs;
			}
		}

		/// <summary>Spends free cash before paid cash; false (and nothing spent) when both together fall short.</summary>
		public bool PayCash(long amount)
		{
			if (Info.Cash + Info.FreeCash < amount)
			{
				return false;
			}
			long free = Math.Min(Info.FreeCash, amount);
			Info.FreeCash -= free;
			Info.Cash -= amount - free;
			return true;
		}
	}

	/// <summary>The shipped tables the card rules read, parsed once.</summary>
	public static class CardTables
	{
		private static readonly Lazy<CommonTableData> _common = new Lazy<CommonTableData>(() =>
			CommonTableDataBuilder.BuildCommonTableData(Tables.Parse<CommonData>("CommonInfoScript.txt").ToDictionary(d => d.ElementId)));
		private static readonly Lazy<List<CardData>> _cards = new Lazy<List<CardData>>(() => Tables.Cards().ToList());
		private static readonly Lazy<List<CardExpData>> _exp = new Lazy<List<CardExpData>>(() => Tables.Parse<CardExpData>("CardExpInfoScript.txt"));
		private static readonly Lazy<List<ItemData>> _items = new Lazy<List<ItemData>>(() => Tables.Parse<ItemData>("ItemInfoScript.txt"));
		private static readonly Lazy<List<CraftBreakRateData>> _breakRates = new Lazy<List<CraftBreakRateData>>(() => Tables.Parse<CraftBreakRateData>("CraftBreakRateInfoScript.txt"));
		private static readonly Lazy<List<CraftUniqueData>> _recipes = new Lazy<List<CraftUniqueData>>(() =>
			Tables.Parse<CraftUniqueRawData>("CraftUniqueInfoScript.txt").Select(raw => new CraftUniqueData(raw)).ToList());

		public static CommonTableData Common { get { return _common.Value; } }
		public static List<ItemData> Items { get { return _items.Value; } }

		public static CardData Card(int number) { return _cards.Value.FirstOrDefault(c => c.Number == number); }
		public static CardExpData Exp(int level) { return _exp.Value.FirstOrDefault(e => e.Level == level); }
		public static ItemData Item(int number) { return _items.Value.FirstOrDefault(i => i.Number == number); }
		public static CraftBreakRateData BreakRate(int level) { return _breakRates.Value.FirstOrDefault(r => r.Level == level); }
		public static CraftUniqueData Recipe(int index) { return _recipes.Value.FirstOrDefault(r => r.Index == index); }
	}

	public static class CardHandlers
	{
		private static readonly Random Random = new Random();

		private static T Fail<T>(T response, ErrorMessageKey key) where T : BaseResponse
		{
			response.BaseErrorCode = BaseErrorCode.Fail;
			response.MessageKey = key.ToString();
			return response;
		}

		/// <summary>The held card of each slot when every key still names it; null when one does not.</summary>
		private static List<UserCardInfo> Keyed(Account account, int[] slots, string[] keys)
		{
			if (slots == null || keys == null || slots.Length != keys.Length)
			{
				return null;
			}
			var cards = new List<UserCardInfo>();
			for (int i = 0; i < slots.Length; i++)
			{
				UserCardInfo card = account.Card(slots[i]);
				if (card == null || UserCardInfoKeyBuilder.BuildUserCardInfoKey(card) != keys[i])
				{
					return null;
				}
				cards.Add(card);
			}
			return cards;
		}

		private static int UserItemStack(Account account, int number)
		{
			UserItemData item = account.Items.FirstOrDefault(i => i.Number == number);
			return item == null ? 0 : item.Stack;
		}

		/// <summary>Adds (or with a negative count takes) items; returns the new stack.</summary>
		private static UserItemData ChangeItem(Account account, int number, int count)
		{
			UserItemData item = account.Items.FirstOrDefault(i => i.Number == number);
			if (item == null)
			{
				item = new UserItemData { Number = number };
				account.Items.Add(item);
			}
			item.Stack += count;
			return item;
		}

		// ---- enhance, evolve, empower

		[Handler]
		public static Shared.CardEnhance.Response CardEnhance(Shared.CardEnhance.Request request, Session session)
		{
			var response = new Shared.CardEnhance.Response { BurnCardSlot = new int[0] };
			Account account = session.Account;
			if (account == null)
			{
				return Fail(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			List<UserCardInfo> bases = Keyed(account, new[] { request.BaseCardSlot }, new[] { request.BaseCardKey });
			List<UserCardInfo> burns = Keyed(account, request.BurnCardSlot, request.BurnCardKey);
			if (bases == null || burns == null || burns.Count == 0 || burns.Contains(bases[0]))
			{
				response.ErrorCode = Shared.CardEnhance.ErrorCode.InvalidKey;
				return Fail(response, ErrorMessageKey.CARD_ENHANCE_BURNCARD_INVALID);
			}
			if (burns.Any(b => b.Locked))
			{
				return Fail(response, ErrorMessageKey.CARD_ENHANCE_INCLUDE_LOCK_CARD);
			}

			UserCardInfo baseCard = bases[0].GetClone();
			CardData baseData = CardTables.Card(baseCard.CardNumber);
			long cost = 0;
			foreach (UserCardInfo burn in burns)
			{
				CardData burnData = CardTables.Card(burn.CardNumber);
				int evolveCount, overCount, enhanceCount;
				if (!CardExpCalculator.CheckEnhanceResult(baseCard, baseData, burn, burnData, out evolveCount, out overCount, out enhanceCount))
				{
					response.ErrorCode = Shared.CardEnhance.ErrorCode.NotFusionableCard;
					return Fail(response, ErrorMessageKey.CARD_ENHANCE_BURNCARD_INVALID);
				}
				cost += MoneyCalculator.GetEnhanceCost(enhanceCount + overCount, baseCard.EnhanceCount, burn.EnhanceCount, CardTables.Common);

				// A copy further along than the base carries the base's experience instead.
				bool swap = CardExpCalculator.CheckEnhanceBaseSwapForCardExp(baseCard, baseData, burn, burnData);
				UserCardInfo giver = swap ? baseCard : burn;
				UserCardInfo taker = swap ? burn : baseCard;
				long expAdd = CardExpCalculator.GetEnhanceExpAdd(giver, CardTables.Card(giver.CardNumber), CardTables.Common, CardTables.Exp);
				int level;
				long exp;
				CardExpCalculator.GetExpUpResult(taker.Level, taker.Exp, ref expAdd, out level, out exp, CardTables.Exp);
				int maxLevel = baseData.GetMaxLevel(evolveCount);
				baseCard.Level = Math.Min(level, maxLevel);
				baseCard.Exp = level >= maxLevel ? 0 : exp;
				baseCard.EvolveCount = evolveCount;
				baseCard.EnhanceCount = enhanceCount;
				baseCard.EnhanceOverCount = overCount;
			}
			if (account.Info.Money < cost)
			{
				return Fail(response, ErrorMessageKey.CARD_ENHANCE_MONEY);
			}

			account.Info.Money -= cost;
			response.ResultInfo = new CardEnhanceInfo
			{
				PrevLevel = bases[0].Level, PrevEnhanceCount = bases[0].EnhanceCount, CardInfo = baseCard, ResultDeckSlot = -1,
			};
			bases[0].CopyData(baseCard);
			burns.ForEach(account.RemoveCard);
			response.BurnCardSlot = burns.Select(b => b.SlotIndex).ToArray();
			response.ResultMoney = account.Info.Money;
			return response;
		}

		[Handler]
		public static Shared.CardEvolve.Response CardEvolve(Shared.CardEvolve.Request request, Session session)
		{
			var response = new Shared.CardEvolve.Response { BurnCardSlot = new int[0] };
			return Evolve(session.Account, request.BaseCardSlot, request.BaseCardKey, request.BurnCardSlot, request.BurnCardKey, false, response);
		}

		/// <summary>A unique card's evolve: the burned cards' empower points raise its evolve count.</summary>
		[Handler]
		public static Shared.CardUniqueEmpower.Response CardUniqueEmpower(Shared.CardUniqueEmpower.Request request, Session session)
		{
			var response = new Shared.CardUniqueEmpower.Response { BurnCardSlot = new int[0] };
			return Evolve(session.Account, request.BaseCardSlot, request.BaseCardKey, request.BurnCardSlot, request.BurnCardKey, true, response);
		}

		/// <summary>The evolve and empower rules as CardEvolveScene previews them.</summary>
		private static T Evolve<T>(Account account, int baseSlot, string baseKey, int[] burnSlots, string[] burnKeys, bool unique, T response)
			where T : Shared.CardEvolve.Response
		{
			if (account == null)
			{
				return Fail(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			List<UserCardInfo> bases = Keyed(account, new[] { baseSlot }, new[] { baseKey });
			List<UserCardInfo> burns = Keyed(account, burnSlots, burnKeys);
			if (bases == null || burns == null || burns.Count == 0 || burns.Contains(bases[0]))
			{
				response.ErrorCode = Shared.CardEvolve.ErrorCode.InvalidKey;
				return Fail(response, ErrorMessageKey.CARD_EVOLVE_BURNCARD_INVALID);
			}
			if (burns.Any(b => b.Locked))
			{
				return Fail(response, ErrorMessageKey.CARD_EVOLVE_INCLUDE_LOCK_CARD);
			}

			UserCardInfo baseCard = bases[0];
			CardData baseData = CardTables.Card(baseCard.CardNumber);
			CommonTableData common = CardTables.Common;
			long evolveExp = baseCard.EvolveExp, levelExp = 0, points = 0, cost = 0;
			foreach (UserCardInfo burn in burns)
			{
				CardData burnData = CardTables.Card(burn.CardNumber);
				if (burnData.CheckEvolveExpExist() && baseCard.EvolveCount < baseData.EvolveCount)
				{
					evolveExp += (int)CardExpCalculator.GetEvolveExp(burn, common, 1.0, burnData, CardTables.Exp);
				}
				cost += MoneyCalculator.GetEvolveExpCost(burn.Level, baseCard.EvolveCount, common);
				levelExp += CardExpCalculator.GetEvolveExpAdd(burn, burnData, common, CardTables.Exp);
				points += CardExpCalculator.GetEmpowerExp(burn, burnData, common);
			}
			if (account.Info.Money < cost)
			{
				return Fail(response, ErrorMessageKey.CARD_EVOLVE_MONEY);
			}

			var info = new CardEvolveInfo
			{
				PrevLevel = baseCard.Level, PrevEvolveCount = baseCard.EvolveCount, PrevEvolveExp = baseCard.EvolveExp, ResultDeckSlot = -1,
			};
			int evolveCount = baseCard.EvolveCount;
			if (unique)
			{
				CardExpCalculator.GetEmpowerResult(baseCard.EvolveCount, baseCard.EvolveExp, ref points, out evolveCount, out evolveExp, CardTables.Exp);
				if (evolveCount >= baseData.EvolveCount)
				{
					evolveCount = baseData.EvolveCount;
					evolveExp = 0;
				}
			}
			else
			{
				// Surplus past the current step's requirement is lost, as the preview shows.
				long required = CardExpCalculator.GetEvolveReqExp(baseCard.EvolveCount, baseData);
				evolveExp = Math.Min(evolveExp, required);
				if (required > 0 && evolveExp >= required && baseCard.EvolveCount < baseData.EvolveCount)
				{
					evolveCount++;
					evolveExp = 0;
				}
			}
			int level;
			long exp;
			CardExpCalculator.GetExpUpResult(baseCard.Level, baseCard.Exp, ref levelExp, out level, out exp, CardTables.Exp);
			int maxLevel = baseData.GetMaxLevel(evolveCount);

			account.Info.Money -= cost;
			baseCard.EvolveCount = evolveCount;
			baseCard.EvolveExp = evolveExp;
			baseCard.Level = Math.Min(level, maxLevel);
			baseCard.Exp = level >= maxLevel ? 0 : exp;
			burns.ForEach(account.RemoveCard);
			info.CardInfo = baseCard;
			response.ResultInfo = info;
			response.ResultMoney = account.Info.Money;
			response.BurnCardSlot = burns.Select(b => b.SlotIndex).ToArray();
			return response;
		}

		[Handler]
		public static Shared.CardSelectEvolve.Response CardSelectEvolve(Shared.CardSelectEvolve.Request request, Session session)
		{
			var response = new Shared.CardSelectEvolve.Response();
			UserCardInfo card = session.Account == null ? null : session.Account.Card(request.CardIndex);
			if (card == null || request.SelectedEvolveOffset > 0 || card.EvolveCount + request.SelectedEvolveOffset < 0)
			{
				return Fail(response, ErrorMessageKey.CARD_DETAIL_CANNOT_SELECT_EVOLVE_LEVEL);
			}
			card.SelectedEvolveOffset = request.SelectedEvolveOffset;
			response.UserCardInfo = card;
			return response;
		}

		// ---- sell, lock

		[Handler]
		public static Shared.CardSell.Response CardSell(Shared.CardSell.Request request, Session session)
		{
			var response = new Shared.CardSell.Response { SellCardSlot = new int[0] };
			Account account = session.Account;
			if (account == null)
			{
				return Fail(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			List<UserCardInfo> cards = Keyed(account, request.SellCardSlot, request.SellCardKey);
			if (cards == null || cards.Count == 0)
			{
				response.ErrorCode = Shared.CardSell.ErrorCode.InvalidKey;
				return Fail(response, ErrorMessageKey.CARD_SELL_FAILED);
			}
			if (cards.Any(c => c.Locked))
			{
				return Fail(response, ErrorMessageKey.CARD_SELL_INCLUDE_LOCK_CARD);
			}
			if (cards.Any(c => c.SlotIndex == account.LeaderSlot(account.Info.CurrentDeckNo)))
			{
				response.ErrorCode = Shared.CardSell.ErrorCode.LeaderCardUnable;
				return Fail(response, ErrorMessageKey.CARD_SELL_LEADER_CARD_UNABLE);
			}

			account.Info.Money += cards.Sum(c => MoneyCalculator.GetSellingValue(CardTables.Card(c.CardNumber).BaseCost, c.Level));
			cards.ForEach(account.RemoveCard);
			response.ResultMoney = account.Info.Money;
			response.SellCardSlot = cards.Select(c => c.SlotIndex).ToArray();
			return response;
		}

		[Handler]
		public static Shared.CardLock.Response CardLock(Shared.CardLock.Request request, Session session)
		{
			var response = new Shared.CardLock.Response();
			List<UserCardInfo> cards = session.Account == null || request.CardSlot == null ? null
				: request.CardSlot.Select(session.Account.Card).ToList();
			if (cards == null || cards.Contains(null))
			{
				return Fail(response, ErrorMessageKey.CARD_LOCK_FAILED);
			}
			cards.ForEach(c => c.Locked = request.Locked);
			return response;
		}

		// ---- storage

		private const int StorageBase = 5;
		private const int StorageExtendStep = 5;
		private const int StorageMax = 200;
		private const int StorageExtendCashItem = 303;

		[Handler]
		public static Shared.Storage.Response Storage(Shared.Storage.Request request, Session session)
		{
			var response = new Shared.Storage.Response();
			if (session.Account == null)
			{
				return Fail(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			response.UserCardStorageInfos = session.Account.Storage.ToArray();
			response.CardStorageAddedCount = session.Account.StorageAddedCount;
			response.CardStorageExtendUsingMoneyComplete = session.Account.StorageExtendUsingMoneyComplete;
			return response;
		}

		[Handler]
		public static Shared.StorageAdd.Response StorageAdd(Shared.StorageAdd.Request request, Session session)
		{
			var response = new Shared.StorageAdd.Response();
			Account account = session.Account;
			List<UserCardInfo> cards = account == null || request.CardSlotIndexList == null ? null
				: request.CardSlotIndexList.Select(account.Card).ToList();
			if (cards == null || cards.Count == 0 || cards.Contains(null))
			{
				return Fail(response, ErrorMessageKey.STORAGE_NOT_EXIST_CARD_INDEX);
			}
			if (account.Storage.Count + cards.Count > StorageBase + account.StorageAddedCount)
			{
				response.ErrorCode = Shared.StorageAdd.ErrorCode.CardStorageMax;
				return Fail(response, ErrorMessageKey.STORAGE_MAX_STORAGE_COUNT);
			}
			long cost = cards.Sum(c => (long)MoneyCalculator.GetStorageValue(CardTables.Card(c.CardNumber).Rarity, CardTables.Common));
			if (account.Info.Money < cost)
			{
				response.ErrorCode = Shared.StorageAdd.ErrorCode.NotEnoughMoney;
				return Fail(response, ErrorMessageKey.STORAGE_NOT_ENOUGH_MONEY);
			}

			account.Info.Money -= cost;
			foreach (UserCardInfo card in cards)
			{
				account.RemoveCard(card);
				account.Storage.Add(new UserCardStorageInfo { CardSlotIndex = card.SlotIndex, SavedTimeMs = Server.NowMs, UserCardInfo = card });
			}
			response.CurrentMoney = account.Info.Money;
			response.UserCardStorageInfos = account.Storage.ToArray();
			response.CardStorageAddedCount = account.StorageAddedCount;
			return response;
		}

		[Handler]
		public static Shared.StorageRemove.Response StorageRemove(Shared.StorageRemove.Request request, Session session)
		{
			var response = new Shared.StorageRemove.Response();
			Account account = session.Account;
			List<UserCardStorageInfo> stored = account == null || request.CardSlotIndexList == null ? null
				: request.CardSlotIndexList.Select(slot => account.Storage.FirstOrDefault(s => s.UserCardInfo.SlotIndex == slot)).ToList();
			if (stored == null || stored.Count == 0 || stored.Contains(null))
			{
				return Fail(response, ErrorMessageKey.STORAGE_NOT_EXIST_CARD_INDEX);
			}
			if (account.Cards.Count + stored.Count > CardTables.Common.Card_Count_Max)
			{
				return Fail(response, ErrorMessageKey.ACCOUNT_CARD_MAX);
			}

			foreach (UserCardStorageInfo info in stored)
			{
				account.Storage.Remove(info);
				account.Cards.Add(info.UserCardInfo);
			}
			response.AddedUserCardInfos = stored.Select(s => s.UserCardInfo).ToArray();
			response.UserCardStorageInfos = account.Storage.ToArray();
			response.CardStorageAddedCount = account.StorageAddedCount;
			return response;
		}

		/// <summary>Five more storage places: the first time for gold, later for the cash item's price.</summary>
		[Handler]
		public static Shared.StorageExtend.Response StorageExtend(Shared.StorageExtend.Request request, Session session)
		{
			var response = new Shared.StorageExtend.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Fail(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (StorageBase + account.StorageAddedCount + StorageExtendStep > StorageMax)
			{
				response.ErrorCode = Shared.StorageExtend.ErrorCode.AlreadyMaxStorageExtend;
				return Fail(response, ErrorMessageKey.STORAGE_ALREADY_MAX_EXTEND);
			}
			if (!account.StorageExtendUsingMoneyComplete)
			{
				long price = CardTables.Common.CardStorage_Extend_First_Money_Cost;
				if (account.Info.Money < price)
				{
					return Fail(response, ErrorMessageKey.STORAGE_NOT_ENOUGH_MONEY);
				}
				account.Info.Money -= price;
				account.StorageExtendUsingMoneyComplete = true;
			}
			else
			{
				ItemData item = CardTables.Item(StorageExtendCashItem);
				if (item == null || !account.PayCash(item.Cash))
				{
					return Fail(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
				}
			}

			account.StorageAddedCount += StorageExtendStep;
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			response.ResultMoney = account.Info.Money;
			response.UserCardStorageInfos = account.Storage.ToArray();
			response.CardStorageAddedCount = account.StorageAddedCount;
			response.CardStorageExtendUsingMoneyComplete = account.StorageExtendUsingMoneyComplete;
			return response;
		}

		// ---- synthesize, craft break

		/// <summary>Three material cards and the recipe's items and price make the recipe's card.</summary>
		[Handler]
		public static Shared.CraftQRare.Response CraftQRare(Shared.CraftQRare.Request request, Session session)
		{
			var response = new Shared.CraftQRare.Response();
			Account account = session.Account;
			CraftUniqueData recipe = CardTables.Recipe(request.RecipeIndex);
			List<UserCardInfo> cards = account == null || request.CardSlot == null ? null : request.CardSlot.Select(account.Card).ToList();
			if (recipe == null || cards == null || cards.Count != 3 || cards.Contains(null) || cards.Distinct().Count() != 3)
			{
				response.ErrorCode = Shared.CraftQRare.ErrorCode.Refresh;
				return Fail(response, ErrorMessageKey.FAIL);
			}
			if (cards.Any(c => c.Locked))
			{
				return Fail(response, ErrorMessageKey.CRAFT_INCLUDE_LOCK_CARD);
			}
			var needs = new[] { recipe.BaseCardInfo, recipe.SubCardInfo, recipe.NormalCardInfo };
			if (Enumerable.Range(0, 3).Any(i => cards[i].Level < needs[i].Level))
			{
				response.ErrorCode = Shared.CraftQRare.ErrorCode.Refresh;
				return Fail(response, ErrorMessageKey.FAIL);
			}
			if (account.Info.Money < recipe.Price)
			{
				response.ErrorCode = Shared.CraftQRare.ErrorCode.NotEnoughMoney;
				return Fail(response, ErrorMessageKey.CRAFT_CREATE_NOT_ENOUGH_MONEY);
			}
			if (recipe.Material.Any(m => UserItemStack(account, m.Key) < m.Value))
			{
				response.ErrorCode = Shared.CraftQRare.ErrorCode.NotEnoughMaterial;
				return Fail(response, ErrorMessageKey.CRAFT_CREATE_NOT_ENOUGH_MATERIAL);
			}

			account.Info.Money -= recipe.Price;
			UserItemData[] items = recipe.Material.Select(m => new UserItemData(ChangeItem(account, m.Key, -m.Value))).ToArray();
			cards.ForEach(account.RemoveCard);
			UserCardInfo made = account.AddCard(recipe.CardNumber);
			response.UserRewardInfo = new UserRewardInfo
			{
				AddedCardInfos = new[] { cards[0] },
				BoxCardInfos = new[] { made },
				AddedItemDatas = new RewardItemData[0],
				BoxItemDatas = items,
			};
			response.RemoveCardSlot = cards.Select(c => c.SlotIndex).ToArray();
			response.Money = account.Info.Money;
			return response;
		}

		/// <summary>
		/// Breaks cards into craft materials: each material comes whole for every 10000 of its break
		/// rate, and once more with the chance of the rest; the cards' break costs are paid.
		/// </summary>
		[Handler]
		public static Shared.CraftBreak.Response CraftBreak(Shared.CraftBreak.Request request, Session session)
		{
			var response = new Shared.CraftBreak.Response();
			Account account = session.Account;
			List<UserCardInfo> cards = account == null || request.CardSlotIndice == null ? null : request.CardSlotIndice.Select(account.Card).ToList();
			if (cards == null || cards.Count == 0 || cards.Contains(null))
			{
				response.ErrorCode = Shared.CraftBreak.ErrorCode.InvalidCardSlot;
				return Fail(response, ErrorMessageKey.FAIL);
			}
			if (cards.Any(c => c.Locked))
			{
				return Fail(response, ErrorMessageKey.CRAFT_INCLUDE_LOCK_CARD);
			}
			CommonTableData common = CardTables.Common;
			long cost = cards.Sum(c =>
			{
				int rarity = CardTables.Card(c.CardNumber).Rarity - 1;
				return CraftCalculator.GetBreakCost(common.CraftBreak_DefaultCost[rarity], common.CraftBreak_LevelConst[rarity], CardTables.BreakRate(c.Level), c);
			});
			if (account.Info.Money < cost)
			{
				response.ErrorCode = Shared.CraftBreak.ErrorCode.NotEnoughMoney;
				return Fail(response, ErrorMessageKey.CRAFT_BREAK_NOT_ENOUGH_MONEY);
			}

			account.Info.Money -= cost;
			var added = new List<RewardItemData>();
			foreach (ItemData material in CardTables.Items.Where(i => i.ItemType == ItemType.CraftMaterial))
			{
				int count = 0;
				foreach (UserCardInfo card in cards)
				{
					CardData cardData = CardTables.Card(card.CardNumber);
					long rate = CardExpCalculator.CheckBreakResult(card, cardData) ? CraftCalculator.GetBreakRate(CardTables.BreakRate(card.Level), card, cardData, material) : 0;
					if (rate > 0)
					{
						count += (int)(rate / 10000) + (Random.Next(10000) < rate % 10000 ? 1 : 0);
					}
				}
				if (count > 0)
				{
					added.Add(new RewardItemData(ChangeItem(account, material.Number, count)) { Count = count });
				}
			}
			cards.ForEach(account.RemoveCard);
			response.UserRewardInfo = new UserRewardInfo { AddedItemDatas = added.ToArray() };
			response.ResultMoney = account.Info.Money;
			return response;
		}

		// ---- decks and leader

		[Handler]
		public static Shared.ChangeDeck.Response ChangeDeck(Shared.ChangeDeck.Request request, Session session)
		{
			var response = new Shared.ChangeDeck.Response();
			if (session.Account == null || request.DeckNo < 0)
			{
				return Fail(response, ErrorMessageKey.ACCOUNT_DECK_INVALID);
			}
			session.Account.Deck(request.DeckNo);
			session.Account.Info.CurrentDeckNo = request.DeckNo;
			response.CurrentDeckNo = request.DeckNo;
			return response;
		}

		/// <summary>Stores the deck as sent (empty places as -1) and makes it the current one.</summary>
		[Handler]
		public static Shared.EquipDeck.Response EquipDeck(Shared.EquipDeck.Request request, Session session)
		{
			var response = new Shared.EquipDeck.Response();
			Account account = session.Account;
			int[] active = request.ActiveSlot ?? new int[0];
			int[] passive = request.PassiveSlot ?? new int[0];
			List<int> used = active.Concat(passive).Where(i => i >= 0).ToList();
			if (account == null || request.DeckNo < 0)
			{
				return Fail(response, ErrorMessageKey.ACCOUNT_DECK_INVALID);
			}
			if (used.Any(i => account.Card(i) == null))
			{
				return Fail(response, ErrorMessageKey.CARD_DECK_SETTING_FAILED);
			}
			if (used.Distinct().Count() != used.Count)
			{
				return Fail(response, ErrorMessageKey.CARD_DECK_DUPLICATE_CARD_FAILED);
			}

			CardDeckInfo deck = account.Deck(request.DeckNo);
			deck.ActiveIndices = active;
			deck.PassiveIndices = passive;
			account.Info.CurrentDeckNo = request.DeckNo;
			account.Info.LeaderCardSlotIndex = account.LeaderSlot(request.DeckNo);
			response.DeckNo = request.DeckNo;
			response.ActiveSlot = active;
			response.PassiveSlot = passive;
			response.LeaderCardSlotIndex = account.Info.LeaderCardSlotIndex;
			response.LeaderCardBitMap = account.LeaderBits.ToString();
			return response;
		}

		[Handler]
		public static Shared.EmptyDeck.Response EmptyDeck(Shared.EmptyDeck.Request request, Session session)
		{
			var response = new Shared.EmptyDeck.Response();
			if (session.Account == null || request.DeckNo < 0)
			{
				return Fail(response, ErrorMessageKey.ACCOUNT_DECK_INVALID);
			}
			if (request.DeckNo == 0)
			{
				response.ErrorCode = Shared.EmptyDeck.ErrorCode.FirstDeckDenied;
				return Fail(response, ErrorMessageKey.CARD_DECK_SETTING_FAILED);
			}
			CardDeckInfo deck = session.Account.Deck(request.DeckNo);
			deck.ActiveIndices = new int[0];
			deck.PassiveIndices = new int[0];
			session.Account.Info.CurrentDeckNo = 0;
			return response;
		}

		/// <summary>Makes the deck's first active card (Active) or its first passive card its leader.</summary>
		[Handler]
		public static Shared.ChangeLeader.Response ChangeLeader(Shared.ChangeLeader.Request request, Session session)
		{
			var response = new Shared.ChangeLeader.Response();
			Account account = session.Account;
			if (account == null || request.DeckNo < 0)
			{
				return Fail(response, ErrorMessageKey.CARD_LEADER_CHANGE_FAILED);
			}
			CardDeckInfo deck = account.Deck(request.DeckNo);
			if (!(request.Active ? deck.ActiveIndices : deck.PassiveIndices).Any(i => i >= 0))
			{
				return Fail(response, request.Active ? ErrorMessageKey.CARD_LEADER_CHANGE_ACTIVE_FAILED : ErrorMessageKey.CARD_LEADER_CHANGE_PASSIVE_FAILED);
			}
			account.SetLeader(request.DeckNo, request.Active);
			response.LeaderCardSlot = account.Info.LeaderCardSlotIndex;
			response.LeaderCardBitMap = account.Info.LeaderCardBitMap;
			return response;
		}

		// ---- eggs: a card grows a level, a worn card (item) is repaired into a card

		private static EggData Egg(Account account, int eggSlot)
		{
			return account == null ? null : account.Eggs.FirstOrDefault(e => e.EggSlot == eggSlot);
		}

		private static void Hatch(EggData egg, int minutes)
		{
			egg.BeginHatchTimeMs = Server.NowMs;
			egg.EndHatchTimeMs = egg.BeginHatchTimeMs + minutes * 60000L;
			egg.IsHatching = true;
		}

		[Handler]
		public static Shared.GetEggInfo.Response GetEggInfo(Shared.GetEggInfo.Request request, Session session)
		{
			var response = new Shared.GetEggInfo.Response();
			Account target;
			if (!session.Server.Accounts.TryGetValue(request.TargetId ?? string.Empty, out target))
			{
				return Fail(response, ErrorMessageKey.FAIL);
			}
			response.EggDatas = target.Eggs.ToArray();
			return response;
		}

		[Handler]
		public static Shared.AddGrowCardEgg.Response AddGrowCardEgg(Shared.AddGrowCardEgg.Request request, Session session)
		{
			var response = new Shared.AddGrowCardEgg.Response();
			Account account = session.Account;
			EggData egg = Egg(account, request.EggSlot);
			UserCardInfo card = account == null ? null : account.Card(request.CardSlotIndex);
			if (egg == null || card == null)
			{
				response.ErrorCode = Shared.AddGrowCardEgg.ErrorCode.Refresh;
				return Fail(response, ErrorMessageKey.GROWCARD_ADD_FAILED);
			}
			if (egg.Locked || !egg.IsEmpty() || account.Eggs.Any(e => !e.IsEmpty() && e.Type == EggData.EggType.Card && e.CardSlotIndex == card.SlotIndex))
			{
				return Fail(response, ErrorMessageKey.GROWCARD_ADD_ALREADY);
			}
			CommonTableData common = CardTables.Common;
			int breedLevel = (CardTables.Card(card.CardNumber).Rarity - 1) * 2;
			int fp = RecoverCardAccelCalcluator.GetFpCost(CalculateHelper.GetArrayValue(common.Recovery_Fp_Cost_Base, breedLevel),
				CalculateHelper.GetArrayValue(common.Recovery_Fp_Cost_Add, breedLevel), card.Level);
			if (account.Info.Fp < fp)
			{
				return Fail(response, ErrorMessageKey.GROWCARD_ADD_NOT_ENOUGH_FP);
			}

			account.Info.Fp -= fp;
			CardExpData exp = CardTables.Exp(card.Level);
			egg.Type = EggData.EggType.Card;
			egg.UserCardInfo = card;
			egg.CardSlotIndex = card.SlotIndex;
			Hatch(egg, RecoverCardAccelCalcluator.GetHatchTimeMin(exp == null ? 0 : exp.NextLevelExp, common.AddGrow_Constant1 / 1000f, common.AddGrow_Constant2));
			response.EggData = egg;
			response.RemainFp = account.Info.Fp;
			return response;
		}

		[Handler]
		public static Shared.AddWornCard.Response AddWornCard(Shared.AddWornCard.Request request, Session session)
		{
			var response = new Shared.AddWornCard.Response();
			Account account = session.Account;
			EggData egg = Egg(account, request.EggSlot);
			ItemData item = CardTables.Item(request.ItemNumber);
			if (egg == null || egg.Locked || !egg.IsEmpty() || item == null || item.ItemType != ItemType.Worn || UserItemStack(account, item.Number) <= 0)
			{
				return Fail(response, ErrorMessageKey.RECOVERY_RECEIVE_FAILED);
			}
			if (account.Info.Fp < item.Cost)
			{
				return Fail(response, ErrorMessageKey.RECOVERY_ADD_NOT_ENOUGH_FP);
			}

			account.Info.Fp -= item.Cost;
			var worn = new WornCardDecorator(item);
			egg.Type = EggData.EggType.Item;
			egg.ItemNumber = item.Number;
			egg.RewardCardNumber = worn.GetRewardIndex();
			Hatch(egg, worn.GetHatchMinute());
			response.ItemNumber = item.Number;
			response.Stack = ChangeItem(account, item.Number, -1).Stack;
			response.EggData = egg;
			response.Fp = account.Info.Fp;
			return response;
		}

		/// <summary>A hatched egg gives its card: the grown card one level up, or the repaired card as a new one.</summary>
		[Handler]
		public static Shared.ReceiveEgg.Response ReceiveEgg(Shared.ReceiveEgg.Request request, Session session)
		{
			var response = new Shared.ReceiveEgg.Response();
			Account account = session.Account;
			EggData egg = Egg(account, request.EggSlot);
			if (egg == null || egg.IsEmpty() || egg.EndHatchTimeMs > Server.NowMs)
			{
				return Fail(response, ErrorMessageKey.RECOVERY_RECEIVE_FAILED);
			}

			if (egg.Type == EggData.EggType.Card)
			{
				UserCardInfo card = account.Card(egg.CardSlotIndex);
				if (card != null)
				{
					card.Level = Math.Min(card.Level + 1, CardTables.Card(card.CardNumber).GetMaxLevel(card.EvolveCount));
					card.Exp = 0;
				}
				response.RewardCard = card;
			}
			else
			{
				response.RewardCard = account.AddCard(egg.RewardCardNumber);
			}
			response.EggType = egg.Type;
			Empty(account, egg);
			return response;
		}

		private static void Empty(Account account, EggData egg)
		{
			account.Eggs[account.Eggs.IndexOf(egg)] = new EggData { EggSlot = egg.EggSlot };
			account.Supporters.Remove(egg.EggSlot);
		}

		[Handler]
		public static Shared.RemoveEgg.Response RemoveEgg(Shared.RemoveEgg.Request request, Session session)
		{
			var response = new Shared.RemoveEgg.Response();
			EggData egg = Egg(session.Account, request.EggSlot);
			if (egg == null || egg.IsEmpty())
			{
				return Fail(response, ErrorMessageKey.RECOVERY_REMOVE_FAILED);
			}
			Empty(session.Account, egg);
			return response;
		}

		/// <summary>Ends the hatching now for the cash the remaining time costs.</summary>
		[Handler]
		public static Shared.FinishNowEgg.Response FinishNowEgg(Shared.FinishNowEgg.Request request, Session session)
		{
			var response = new Shared.FinishNowEgg.Response();
			Account account = session.Account;
			EggData egg = Egg(account, request.EggSlot);
			if (egg == null || egg.IsEmpty())
			{
				return Fail(response, ErrorMessageKey.RECOVERY_INSTANT_FAILED);
			}
			CommonTableData common = CardTables.Common;
			long cash = RecoveryCalculater.GetNeededCash(egg.EndHatchTimeMs - Server.NowMs, common.Recovery_Instant_Constant1, common.Recovery_Instant_Constant2);
			if (!account.PayCash(cash))
			{
				return Fail(response, ErrorMessageKey.RECOVERY_INSTANT_CASH_NOT_ENOUGH);
			}
			egg.EndHatchTimeMs = Math.Min(egg.EndHatchTimeMs, Server.NowMs);
			response.ResultCash = account.Info.Cash;
			response.ResultFreeCash = account.Info.FreeCash;
			return response;
		}

		/// <summary>Opens a locked egg slot for FP or for the slot item's cash price, as the common table says; -1 marks what did not change.</summary>
		[Handler]
		public static Shared.BuyEggSlot.Response BuyEggSlot(Shared.BuyEggSlot.Request request, Session session)
		{
			var response = new Shared.BuyEggSlot.Response { ResultCash = -1, ResultFreeCash = -1, ResultFp = -1 };
			Account account = session.Account;
			EggData egg = Egg(account, request.EggSlot);
			if (egg == null || !egg.Locked)
			{
				return Fail(response, ErrorMessageKey.FAIL);
			}
			if ((EggData.BuyType)CardTables.Common.BuyEggSlotList[egg.EggSlot - 1] == EggData.BuyType.Fp)
			{
				if (account.Info.Fp < CardTables.Common.BuyEggSlotFp)
				{
					return Fail(response, ErrorMessageKey.RECOVERY_ADD_SLOT_NOT_ENOUGH_FP);
				}
				account.Info.Fp -= CardTables.Common.BuyEggSlotFp;
				response.ResultFp = account.Info.Fp;
			}
			else
			{
				ItemData item = CardTables.Item(EggData.GetEggSlotItemId(egg.EggSlot));
				if (item == null || !account.PayCash(item.Cash))
				{
					response.ErrorCode = Shared.BuyEggSlot.ErrorCode.NotEnoughCash;
					return Fail(response, ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
				}
				response.ResultCash = account.Info.Cash;
				response.ResultFreeCash = account.Info.FreeCash;
			}
			egg.Locked = false;
			return response;
		}

		/// <summary>A friend helps a hatching egg: the helper is listed on it and gets the support FP.</summary>
		[Handler]
		public static Shared.SupportEgg.Response SupportEgg(Shared.SupportEgg.Request request, Session session)
		{
			var response = new Shared.SupportEgg.Response();
			Account account = session.Account;
			Account target;
			if (account == null || !session.Server.Accounts.TryGetValue(request.TargetId ?? string.Empty, out target) || target == account)
			{
				response.ErrorCode = Shared.SupportEgg.ErrorCode.Fail;
				return Fail(response, ErrorMessageKey.RECOVERY_SUPPORT_FRIEND_FAILED);
			}
			// The recovery screen names no slot: the friend's first hatching egg is meant then.
			EggData egg = request.EggSlot > 0 ? Egg(target, request.EggSlot) : target.Eggs.FirstOrDefault(e => !e.IsEmpty());
			if (egg == null || egg.IsEmpty() || egg.EndHatchTimeMs <= Server.NowMs)
			{
				response.ErrorCode = Shared.SupportEgg.ErrorCode.SupportTimeError;
				return Fail(response, ErrorMessageKey.RECOVERY_SUPPORT_FRIEND_FAILED);
			}
			List<SupporterData> supporters;
			if (!target.Supporters.TryGetValue(egg.EggSlot, out supporters))
			{
				target.Supporters[egg.EggSlot] = supporters = new List<SupporterData>();
			}
			if (supporters.Any(s => s.LoginId == account.Info.LoginId))
			{
				response.ErrorCode = Shared.SupportEgg.ErrorCode.Fail;
				return Fail(response, ErrorMessageKey.RECOVERY_SUPPORT_FRIEND_FAILED);
			}

			UserCardInfo leader = account.Card(account.LeaderSlot(account.Info.CurrentDeckNo));
			var supporter = new SupporterData
			{
				LoginId = account.Info.LoginId,
				NickName = account.Info.NickName,
				TimeMs = Server.NowMs,
				CardInfo = leader == null ? null : new ShowCardInfo { Number = leader.CardNumber, Evolve = leader.EvolveCount, Level = leader.Level },
			};
			supporters.Add(supporter);
			egg.IsSupported = true;
			account.Info.Fp += CardTables.Common.SupportEggFp;
			response.SupporterData = supporter;
			response.EndHatchTimeMs = egg.EndHatchTimeMs;
			response.SupporterList = supporters.Select(s => s.LoginId).ToArray();
			response.AddedFp = CardTables.Common.SupportEggFp;
			response.Fp = account.Info.Fp;
			return response;
		}

		[Handler]
		public static Shared.SupportedFriendList.Response SupportedFriendList(Shared.SupportedFriendList.Request request, Session session)
		{
			var response = new Shared.SupportedFriendList.Response();
			Account target;
			if (!session.Server.Accounts.TryGetValue(request.TargetId ?? string.Empty, out target))
			{
				return Fail(response, ErrorMessageKey.FAIL);
			}
			List<SupporterData> supporters;
			target.Supporters.TryGetValue(request.EggSlot, out supporters);
			response.SupportedFriendIds = supporters == null ? new SupporterData[0] : supporters.ToArray();
			return response;
		}
	}
}
