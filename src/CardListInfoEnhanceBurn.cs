/*
 * Drives the list panel for choosing material cards to burn into the base card held in
 * CardListSetupData.BaseCard. Refresh caches that base card's user info and master data in two
 * fields that OnFocusCard reads, so it has to run before a card is focused. Focusing a material
 * shows the account money, the material's enhance gauge and count, and the cost from
 * MoneyCalculator.GetEnhanceCost, colored when it exceeds the money. Confirming copies the
 * controller's selection into SelectedCardList.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class CardListInfoEnhanceBurn : CardListInfoSubBase
{
	#region serialize
	public UILabel CostLabel;
	public UILabel MoneyLabel;
	public GameObject[] EnhanceGaugeButtons;
	public GameObject EnhanceOverSeperator;
	public UILabel EnhanceOverLabel;
	public UILabel EnhanceCountLabel;
	/// <summary>
	/// CostColorExceed is used when a positive cost exceeds the account money, CostColorNormal
	/// otherwise.
	/// </summary>
	public Color CostColorNormal;
	public Color CostColorExceed;
	#endregion

	/// <summary>
	/// Set by Refresh; null when no base card is set or GetInfo finds none for its slot.
	/// </summary>
	private UserCardInfo _baseUserCardInfo;
	private CardData _baseCardData;

	private void Start()
	{
	}

	public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
	{
		// Clearing before adding keeps the selection to the one tapped slot.
		cardListUIController.ClearUserCardSelected();
		cardListUIController.AddUserCardSelected(cardSlotIndex);

		return true;
	}

	public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		return true;
	}

	public override void Refresh(ICardListController cardListUIController)
	{
		_baseUserCardInfo = PersistentScene.Static.CardListSetupData.BaseCard != null ? PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex) : null;
		_baseCardData = _baseUserCardInfo != null ? PersistentScene.Static.CardDataManager.GetCardData(_baseUserCardInfo.CardNumber) : null;

		OnFocusCard(-1, cardListUIController);
	}

	public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));

		UserCardInfo targetUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
		CardData targetCardData = targetUserCardInfo != null ? PersistentScene.Static.CardDataManager.GetCardData(targetUserCardInfo.CardNumber) : null;
		if (targetUserCardInfo == null || targetCardData == null || _baseUserCardInfo == null || _baseCardData == null)
		{
			string disabledValueText = UtilityLocalize.GetClientTextMessage(MessageKey.DISABLED_VALUE);
			// Without a material or base card the gauge shows five dimmed pips and hides the rest,
			// and the over label is hidden.
			RefreshGauge(0, 0, 5, 0);
			UIHelper.SetUiLabelText(CostLabel, disabledValueText);
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", disabledValueText, disabledValueText));
			UIHelper.EnableGameObject(EnhanceOverLabel, false);
			return;
		}

		int gainRarePowerValue;
		int gainHpValue;
		int maxEnhanceCount;
		// The out overload supplies maxEnhanceCount, which feeds the cost; the two gain values are
		// not used here.
		CardExpCalculator.CheckEnhanceResult(_baseUserCardInfo, _baseCardData, targetUserCardInfo, targetCardData, out gainRarePowerValue, out gainHpValue, out maxEnhanceCount);

		// The gauge and count describe the focused material, not the base card.
		int maxGauge = targetCardData.EnhanceCount + targetUserCardInfo.EnhanceOverCount;
		int costValue = MoneyCalculator.GetEnhanceCost(maxEnhanceCount, _baseUserCardInfo.EnhanceCount, targetUserCardInfo.EnhanceCount, PersistentScene.Static.CommonDataManager.CommonTableData);
		RefreshGauge(targetUserCardInfo.EnhanceCount, targetUserCardInfo.EnhanceCount, maxGauge, targetUserCardInfo.EnhanceOverCount);

		bool enable = targetUserCardInfo.EnhanceOverCount > 0;
		UIHelper.EnableGameObject(EnhanceOverSeperator, enable);
		UIHelper.EnableGameObject(EnhanceOverLabel, enable);
		if (enable)
		{
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", targetUserCardInfo.EnhanceCount, maxGauge));
			UIHelper.ConcateUiLabelPosition(EnhanceOverLabel, 2.0f, EnhanceCountLabel);
		}
		else
		{
			UIHelper.SetUiLabelText(EnhanceCountLabel, string.Format("{0} / {1}", targetUserCardInfo.EnhanceCount, targetCardData.EnhanceCount));
		}

		// Negative costs print as "- " and the magnitude, e.g. -300 as "- 300"; 1234567 prints as
		// "1,234,567".
		UIHelper.SetUiLabelText(CostLabel, costValue < 0 ? string.Format("- {0:#,##0}", -costValue) : string.Format("{0:#,##0}", costValue));

		// Example: cost 1500 with 1200 money uses CostColorExceed; a zero or negative cost never
		// does.
		bool isExceed = costValue > 0 && costValue > PersistentScene.Static.AccountInfo.Money;
		UIHelper.SetUiWidgetColor(CostLabel, isExceed ? CostColorExceed : CostColorNormal);
	}

	/// <summary>
	/// Counts clamp to maxGauge; pips below currentGauge are lit, pips up to resultGauge flash, the
	/// rest up to maxGauge are dimmed, and pips past maxGauge appear only with an over count or
	/// flashOverGauge.
	/// </summary>
	private void RefreshGauge(int currentGauge, int resultGauge, int maxGauge, int currentOverCount, bool flashOverGauge = false)
	{
		currentGauge = System.Math.Min(currentGauge, maxGauge);
		resultGauge = System.Math.Min(resultGauge, maxGauge);

		int sizeOfGauge = System.Math.Min(maxGauge, EnhanceGaugeButtons.Length);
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

	public override List<int> GetSelectedCardSlotIndex()
	{
		// Slots come from the confirmed SelectedCardList, in its order.
		return PersistentScene.Static.CardListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
	}

	public override bool OnClickConfirm(ICardListController cardListUIController)
	{
		// Replaces rather than merges, so the stored list matches what the controller has
		// selected.
		PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
		PersistentScene.Static.CardListSetupData.SelectedCardList.AddRange(cardListUIController.GetSelectedUserCardSlotInfoList());

		return true;
	}

	public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
	{
		return IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);
	}

	/// <summary>
	/// Static so the checks run without a panel instance. The first match wins: no base card, a
	/// base with Fusion 0, the base card itself, or a material that leaves the enhance result
	/// unchanged gives None; a material with Fusion 0, or one IsBurnAbleCard rejects, is grayed out
	/// as Disable.
	/// </summary>
	public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
	{
		if (baseUserCardInfo == null || baseCardData == null)
		{
			return ValidType.None;
		}

		// 強化素材にできないカード
		if (baseCardData.Fusion == 0)
		{
			return ValidType.None;
		}

		// 強化元と同じカードは強化素材にできない
		if (userCardInfo.SlotIndex == baseUserCardInfo.SlotIndex)
		{
			return ValidType.None;
		}

		// 強化結果が変化しないカードは選択できない
		if (!CardExpCalculator.CheckEnhanceResult(baseUserCardInfo, baseCardData, userCardInfo, cardData))
		{
			return ValidType.None;
		}

		// 進化合成対象はグレーアウトだが選択できない
		if (cardData.Fusion == 0)
		{
			return ValidType.Disable;
		}

		if (!UserCardInfoList.IsBurnAbleCard(userCardInfo))
		{
			return ValidType.Disable;
		}

		return ValidType.Enable;
	}
}
