/*
 * Drives the list panel for picking one base card to enhance: a tap replaces the selection with
 * that slot, focusing a card fills the level labels, the enhance-count label and the gauge
 * buttons, and confirming stores the first selected slot as CardListSetupData.BaseCard.
 * BuildCardListForRefresh assembles the cards shown for the current CardListType, running owned
 * cards through IsValidCardOnList and the sort mode filter, and recording Disable results in
 * DisableCardSlotList. Most modes first scan the owned burn-only cards, because which bind-type
 * materials the user holds decides which other cards qualify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

public class CardListInfoEnhanceBase : CardListInfoSubBase
{
	#region serialize (Enhance)
	public UILabel CurLevelLabel;
	public UILabel MaxLevelLabel;
	/// <summary>
	/// Gauge pips: the first maxGauge entries show regular enhance progress, and entries past
	/// maxGauge act as over-gauge slots, shown only while the focused card has an over count.
	/// </summary>
	public GameObject[] EnhanceGaugeButtons;
	/// <summary>
	/// The separator and EnhanceOverLabel are enabled only when the focused card's EnhanceOverCount
	/// is above zero.
	/// </summary>
	public GameObject EnhanceOverSeperator;
	public UILabel EnhanceOverLabel;
	public UILabel EnhanceCountLabel;
	#endregion

	private void Start()
	{
	}

	/// <summary>
	/// Clearing before adding keeps the selection to the one tapped slot, so picking another base
	/// card replaces the previous one; isInitial makes no difference.
	/// </summary>
	public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
	{
		cardListUIController.ClearUserCardSelected();
		cardListUIController.AddUserCardSelected(cardSlotIndex);

		return true;
	}

	/// <summary>
	/// Accepts the deselect and changes nothing here.
	/// </summary>
	public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		return true;
	}

	public override void Refresh(ICardListController cardListUIController)
	{
		// Passes -1 as the slot, so the labels show the placeholder text whenever GetInfo finds no
		// card for that index.
		OnFocusCard(-1, cardListUIController);
	}

	/// <summary>
	/// Example: CardData.EnhanceCount 5 and EnhanceOverCount 2 give maxGauge 7; with a user
	/// EnhanceCount of 3 the label reads "3 / 7", pips 0-2 are lit and 3-6 are dimmed. Without an
	/// over count the label divides by the card's own EnhanceCount, e.g. "3 / 5".
	/// </summary>
	public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		UserCardInfo targetUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
		CardData targetCardData = targetUserCardInfo != null ? PersistentScene.Static.CardDataManager.GetCardData(targetUserCardInfo.CardNumber) : null;
		if (targetUserCardInfo == null || targetCardData == null)
		{
			// A missing user card or card master puts the disabled text in every label, and
			// RefreshGauge with maxGauge 1 shows one dimmed pip and hides the rest, since the over
			// count is 0.
			string disabledValueText = UtilityLocalize.GetClientTextMessage(MessageKey.DISABLED_VALUE);
			RefreshGauge(0, 0, 1, 0);
			UIHelper.SetUiLabelText(CurLevelLabel, disabledValueText);
			UIHelper.SetUiLabelText(MaxLevelLabel, disabledValueText);
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", disabledValueText, disabledValueText));
			return;
		}

		int maxGauge = targetCardData.EnhanceCount + targetUserCardInfo.EnhanceOverCount;
		RefreshGauge(targetUserCardInfo.EnhanceCount, targetUserCardInfo.EnhanceCount, maxGauge, targetUserCardInfo.EnhanceOverCount);
		UIHelper.SetUiLabelText(CurLevelLabel, targetUserCardInfo.Level);
		UIHelper.SetUiLabelText(MaxLevelLabel, targetCardData.GetMaxLevel(targetUserCardInfo.EvolveCount));

		bool enable = targetUserCardInfo.EnhanceOverCount > 0;
		UIHelper.EnableGameObject(EnhanceOverSeperator, enable);
		UIHelper.EnableGameObject(EnhanceOverLabel, enable);
		if (enable)
		{
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", targetUserCardInfo.EnhanceCount, maxGauge));
			// Runs after the count text is written, placing EnhanceOverLabel against
			// EnhanceCountLabel with an offset of 2.0.
			UIHelper.ConcateUiLabelPosition(EnhanceOverLabel, 2.0f, EnhanceCountLabel);
		}
		else
		{
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", targetUserCardInfo.EnhanceCount, targetCardData.EnhanceCount));
		}
	}

	/// <summary>
	/// Both counts are clamped to maxGauge first. Pips below currentGauge are lit without flashing,
	/// pips from there up to resultGauge are lit and flashing, and the rest up to maxGauge are
	/// dimmed. Example: current 2, result 4, max 6 lights pips 0-1, flashes 2-3 and dims 4-5.
	/// Callers in this class pass the same value for both counts, so no pip flashes.
	/// </summary>
	private void RefreshGauge(int currentGauge, int resultGauge, int maxGauge, int currentOverCount, bool flashOverGauge = false)
	{
		currentGauge = Math.Min(currentGauge, maxGauge);
		resultGauge = Math.Min(resultGauge, maxGauge);

		// Keeps the loop inside the pip array when maxGauge exceeds its length.
		int sizeOfGauge = Math.Min(maxGauge, EnhanceGaugeButtons.Length);
		for (int i = 0; i < sizeOfGauge; ++i)
		{
			GameObject gaugeObject = EnhanceGaugeButtons[i];
			UIHelper.EnableGameObject(gaugeObject, true);

			UIButtonController gauge = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);
			if (gauge != null)
			{
				if (i < currentGauge)
				{
					gauge.SetButtonEnable(true);
					gauge.SetFlash(false, true);
				}
				else if (i < resultGauge)
				{
					gauge.SetButtonEnable(true);
					gauge.SetFlash(true, true);
				}
				else if (i < maxGauge)
				{
					gauge.SetButtonEnable(false);
					gauge.SetFlash(false, true);
				}
			}
		}

		// Pips past maxGauge appear only with an over count or flashOverGauge, and are enabled
		// only when the result fills the whole gauge. Example: with 10 pips, max 7 and result 3,
		// pips 7-9 appear but disabled.
		bool showOverGauge = flashOverGauge || (currentOverCount > 0);
		for (int i = maxGauge; i < EnhanceGaugeButtons.Length; ++i)
		{
			GameObject gaugeObject = EnhanceGaugeButtons[i];
			UIHelper.EnableGameObject(gaugeObject, showOverGauge);
			if (showOverGauge)
			{
				UIButtonController gauge = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);
				if (gauge != null)
				{
					gauge.SetButtonEnable(resultGauge == maxGauge);
					gauge.SetFlash(flashOverGauge, true);
				}
			}
		}
	}

	/// <summary>
	/// Returns the confirmed base card's slot, so the list holds zero or one entry.
	/// </summary>
	public override List<int> GetSelectedCardSlotIndex()
	{
		List<int> selectedCardSlotIndexList = new List<int>();
		if (PersistentScene.Static.CardListSetupData.BaseCard != null)
		{
			selectedCardSlotIndexList.Add(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
		}

		return selectedCardSlotIndexList;
	}

	public override bool OnClickConfirm(ICardListController cardListUIController)
	{
		List<CardSlotInfo> baseUserCardInfoList = cardListUIController.GetSelectedUserCardSlotInfoList();
		// Takes the first selected slot as the base card, or clears BaseCard when nothing is
		// selected.
		PersistentScene.Static.CardListSetupData.BaseCard = baseUserCardInfoList.Count > 0 ? baseUserCardInfoList[0] : null;
		return true;
	}

	/// <summary>
	/// Checks run in order and the first match wins; the base card arguments are not used here. A
	/// card whose slot IsHatchingSlotIndex reports is grayed out rather than left off the list.
	/// </summary>
	public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
	{
		// レベル上限・限界突破上限が増えるカードじゃなければ選択できない
		if (cardData.EnhanceCount <= 0)
		{
			return ValidType.None;
		}

		// 強化素材専用カードは選択できない
		if (cardData.IsBurnOnlyCard())
		{
			return ValidType.None;
		}

		// 進化合成対象はグレーアウトだが選択できない
		if (cardData.Fusion == 0)
		{
			return ValidType.Disable;
		}

		if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardInfo.SlotIndex))
		{
			return ValidType.Disable;
		}

		return ValidType.Enable;
	}

	public override CardListForRefresh BuildCardListForRefresh(CardListSelectController cardListUIController, UserCardInfo baseUserCardInfo, CardData baseCardData, bool clearSelectInfo)
	{
		CardListForRefresh cardListForRefresh = new CardListForRefresh();

		// Every case drops None results and cards the sort mode rejects, adds the rest to
		// UserCardList, and also records Disable results in DisableCardSlotList.
		switch (CardListType)
		{
			// EnhanceTwo keeps only cards whose CardNumber appears more than once among the valid
			// candidates.
			case CardListTypeEnum.EnhanceTwo:
				List<UserCardInfo> twoSameList = new List<UserCardInfo>();
				foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (cardData.IsBurnOnlyCard())
					{
						continue;
					}

					ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
					if (validType == ValidType.None)
					{
						continue;
					}

					twoSameList.Add(userCardInfo);
				}
				// Groups by CardNumber and flattens the groups larger than one: owning cards A, A
				// and B yields both A entries and drops B.
				List<UserCardInfo> sameList =
					(from x in twoSameList
					 group x by x.CardNumber into rs
					 where rs.Count() > 1
					 select rs).SelectMany(x => x).ToList();
				foreach (UserCardInfo userCardInfo in sameList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
					{
						continue;
					}

					ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
					switch (validType)
					{
						case ValidType.Enable:
							cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
							break;
						case ValidType.Disable:
							cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
							cardListForRefresh.DisableCardSlotList.Add(userCardInfo.SlotIndex);
							break;
					}
				}
				break;
			// The first pass only notes which burn-only materials are owned (fusion types 3, 4 and
			// 5, keeping the highest rarity seen for types 3 and 4) and collects valid candidates;
			// the flags must be complete before the second pass filters.
			case CardListTypeEnum.EnhanceBindAll:
				int rarityMaxForBindAll = 0;
				bool checkedBindAll = false;

				int rarityMaxForOverBindAll = 0;
				bool checkedOverBindAll = false;

				bool checkedEasyBindAll = false;

				List<UserCardInfo> overBindAllList = new List<UserCardInfo>();

				foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (cardData.IsBurnOnlyCard())
					{
						switch (cardData.FusionType)
						{
							case 3:
								checkedBindAll = true;
								rarityMaxForBindAll = Math.Max(rarityMaxForBindAll, cardData.Rarity);
								break;
							case 4:
								checkedOverBindAll = true;
								rarityMaxForOverBindAll = Math.Max(rarityMaxForOverBindAll, cardData.Rarity);
								break;
							case 5:
								checkedEasyBindAll = true;
								break;
						}

						continue;
					}

					ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
					if (validType == ValidType.None)
					{
						continue;
					}

					overBindAllList.Add(userCardInfo);
				}

				foreach (UserCardInfo userCardInfo in overBindAllList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
					{
						continue;
					}

					// A candidate passes if any owned material covers it. Example: type-3
					// materials of rarity 2 and 4 set the limit to 4, so a rarity-4 card passes,
					// while a rarity-5 card needs a type-4 material of rarity 5 or more plus
					// IsEnhanceOverable, or a type-5 material plus EasyBindAble.
					if ((checkedBindAll && cardData.Rarity <= rarityMaxForBindAll) ||
						(checkedOverBindAll && cardData.Rarity <= rarityMaxForOverBindAll && userCardInfo.IsEnhanceOverable(cardData)) ||
						(checkedEasyBindAll && cardData.EasyBindAble))
					{
						ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
						switch (validType)
						{
							case ValidType.Enable:
								cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
								break;
							case ValidType.Disable:
								cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
								cardListForRefresh.DisableCardSlotList.Add(userCardInfo.SlotIndex);
								break;
						}
					}
				}
				break;
			// EnhanceBindEasy adds EasyBindAble cards in the same pass that looks for a type-5
			// material, so whether to keep them is known only after the loop.
			case CardListTypeEnum.EnhanceBindEasy:
				bool checkedEasyBind = false;

				foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (cardData.IsBurnOnlyCard())
					{
						switch (cardData.FusionType)
						{
							case 5:
								checkedEasyBind = true;
								break;
						}

						continue;
					}

					if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
					{
						continue;
					}

					if (cardData.EasyBindAble)
					{
						ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
						switch (validType)
						{
							case ValidType.Enable:
								cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
								break;
							case ValidType.Disable:
								cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
								cardListForRefresh.DisableCardSlotList.Add(userCardInfo.SlotIndex);
								break;
						}
					}
				}

				// With no type-5 burn-only card owned, both lists are emptied and this mode shows
				// nothing.
				if (!checkedEasyBind)
				{
					cardListForRefresh.UserCardList.Clear();
					cardListForRefresh.DisableCardSlotList.Clear();
				}
				break;
			// Same material scan as EnhanceBindAll, but cards owned more than once are kept
			// unconditionally and only single copies must pass the material checks.
			default:
				int rarityMaxForEasyBind = 0;
				bool checkedSuperEasyBind = false;

				int rarityMaxForOverEasyBind = 0;
				bool checkedOverEasyBind = false;

				bool checkedSelectedOnlyEasyBind = false;

				List<UserCardInfo> twoUserCardFilteredList = new List<UserCardInfo>();

				foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (cardData.IsBurnOnlyCard())
					{
						switch (cardData.FusionType)
						{
							case 3:
								checkedSuperEasyBind = true;
								rarityMaxForEasyBind = Math.Max(rarityMaxForEasyBind, cardData.Rarity);
								break;
							case 4:
								checkedOverEasyBind = true;
								rarityMaxForOverEasyBind = Math.Max(rarityMaxForOverEasyBind, cardData.Rarity);
								break;
							case 5:
								checkedSelectedOnlyEasyBind = true;
								break;
						}

						continue;
					}

					ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
					if (validType == ValidType.None)
					{
						continue;
					}

					twoUserCardFilteredList.Add(userCardInfo);
				}

				List<UserCardInfo> twoCardUserCardList =
					(from x in twoUserCardFilteredList
					 group x by x.CardNumber into rs
					 where rs.Count() > 1
					 select rs).SelectMany(x => x).ToList();
				List<UserCardInfo> notTwoCardUserCardList =
					(from x in twoUserCardFilteredList
					 group x by x.CardNumber into rs
					 where rs.Count() == 1
					 select rs).SelectMany(x => x).ToList();
				// Duplicates go in first, then the qualifying single copies; the sort mode filter
				// and the validity switch run last, in the loop below.
				List<UserCardInfo> filteredUserCardList = new List<UserCardInfo>();
				filteredUserCardList.AddRange(twoCardUserCardList);
				foreach (UserCardInfo userCardInfo in notTwoCardUserCardList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if ((checkedSuperEasyBind && cardData.Rarity <= rarityMaxForEasyBind) ||
						(checkedOverEasyBind && cardData.Rarity <= rarityMaxForOverEasyBind && userCardInfo.IsEnhanceOverable(cardData)) ||
						(checkedSelectedOnlyEasyBind && cardData.EasyBindAble))
					{
						filteredUserCardList.Add(userCardInfo);
					}
				}

				foreach (UserCardInfo userCardInfo in filteredUserCardList)
				{
					CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
					if (cardData == null)
					{
						continue;
					}

					if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
					{
						continue;
					}

					ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
					switch (validType)
					{
						case ValidType.Enable:
							cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
							break;
						case ValidType.Disable:
							cardListForRefresh.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
							cardListForRefresh.DisableCardSlotList.Add(userCardInfo.SlotIndex);
							break;
					}
				}
				break;
		}

		return cardListForRefresh;
	}
}
