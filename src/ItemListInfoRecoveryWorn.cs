/*
 * Drives a card list for choosing a single worn item. Selecting a slot replaces any earlier
 * selection, focusing a slot fills the detail labels, and confirming stores the chosen slot as the
 * shared BaseItem. IsValidItemOnList limits the list to worn items the user still holds. The slot
 * index is used directly as the item id for the item-data and item-count lookups, and
 * GetSelectedCardSlotIndex reports the stored BaseItem's card number as the current selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared.ClientTextKey;
using Shared.DataClass;

public class ItemListInfoRecoveryWorn : CardListInfoSubBase
{
	public UILabel FactionLabel;
	public UILabel TimeHourLabel;
	public UILabel TimeHourTextLabel;
	public UILabel TimeMinuteLabel;
	public UILabel TimeMinuteTextLabel;
	public UILabel TimeUnknownLabel;
	public UILabel ItemCountLabel;
	public UILabel FpCostLabel;
	public UILabel FpCurrentLabel;

	public Color CostColorNormal;
	public Color CostColorExceed;

	public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
	{
		// Clearing first keeps the selection to at most one card.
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
		// Re-runs the focus display with slot -1 rather than with any previously focused slot.
		OnFocusCard (-1, cardListUIController);
	}

	public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		string disabledStr = UtilityLocalize.GetClientTextMessage (MessageKey.DISABLED_VALUE);

		ItemData data = PersistentScene.Static.ItemDataManager.GetItemData (cardSlotIndex);
		int count = PersistentScene.Static.UserItemInfoList.GetItemCount (cardSlotIndex);
		// Missing data or a zero count puts the disabled text in every field and swaps the time
		// labels for the unknown label. The cost colour is reset so an earlier over-budget colour
		// does not stay.
		if( count <= 0 || data == null )
		{
			UIHelper.SetUiLabelText (FactionLabel, disabledStr);
			UIHelper.EnableGameObject (TimeHourLabel, false);
			UIHelper.EnableGameObject (TimeHourTextLabel, false);
			UIHelper.EnableGameObject (TimeMinuteLabel, false);
			UIHelper.EnableGameObject (TimeMinuteTextLabel, false);
			UIHelper.EnableGameObject (TimeUnknownLabel, true);
			UIHelper.SetUiLabelText (TimeUnknownLabel, disabledStr);
			UIHelper.SetUiLabelText (ItemCountLabel, disabledStr);
			UIHelper.SetUiLabelText (FpCostLabel, disabledStr);
			UIHelper.SetUiLabelText (FpCurrentLabel, disabledStr);

			UIHelper.SetUiWidgetColor (FpCostLabel, CostColorNormal);
			return;
		}

		// The time labels are switched back on here because an earlier focus may have hidden them.
		UIHelper.EnableGameObject (TimeHourLabel, true);
		UIHelper.EnableGameObject (TimeHourTextLabel, true);
		UIHelper.EnableGameObject (TimeMinuteLabel, true);
		UIHelper.EnableGameObject (TimeMinuteTextLabel, true);
		UIHelper.EnableGameObject (TimeUnknownLabel, false);

		WornCardDecorator cardDecorator = new WornCardDecorator (data);
		string factionStr = disabledStr;
		// Function argument 4 chooses the faction text; any value outside 0–4 leaves the disabled
		// text in place.
		switch ( cardDecorator.GetFunctionArg(4) )
		{
			case 0: factionStr = UtilityLocalize.GetClientTextMessage(MessageKey.WORN_FACTION_RANDOM); break;
			case 1: factionStr = UtilityLocalize.GetClientTextMessage(MessageKey.WORN_FACTION_EAST); break;
			case 2: factionStr = UtilityLocalize.GetClientTextMessage(MessageKey.WORN_FACTION_WEST); break;
			case 3: factionStr = UtilityLocalize.GetClientTextMessage(MessageKey.WORN_FACTION_SF); break;
			case 4: factionStr = UtilityLocalize.GetClientTextMessage(MessageKey.WORN_FACTION_MYSTERY); break;
		}
		UIHelper.SetUiLabelText (FactionLabel, factionStr);

		if (cardDecorator.GetHatchMinute () > 0)
		{
			// Example: 135 minutes gives 2 hours and 15 minutes. 45 minutes gives hour 0, which
			// hides both hour labels so only 45 is shown.
			int hour = cardDecorator.GetHatchMinute() / 60;
			int minute = cardDecorator.GetHatchMinute() % 60;
			if (hour > 0)
			{
				UIHelper.SetUiLabelText (TimeHourLabel, hour);
				
			}
			else
			{
				UIHelper.EnableGameObject (TimeHourLabel, false);
				UIHelper.EnableGameObject (TimeHourTextLabel, false);
			}
			UIHelper.SetUiLabelText (TimeMinuteLabel, minute);
		}
		else
		{
			// A hatch time of zero or less shows "??" in both time labels.
			UIHelper.SetUiLabelText (TimeHourLabel, "??");
			UIHelper.SetUiLabelText (TimeMinuteLabel, "??");
		}
		UIHelper.SetUiLabelText(ItemCountLabel, count);

		int fpCost = data.Cost;
		UIHelper.SetUiLabelText (FpCostLabel, string.Format ("{0:#,##0}", fpCost));
		UIHelper.SetUiLabelText (FpCurrentLabel, string.Format ("{0:#,##0}", PersistentScene.Static.AccountInfo.Fp));
		
		// A cost of zero is never flagged. Any other cost takes the exceed colour when it is more
		// than the account's current FP.
		bool isExceedFp = fpCost > 0 && fpCost > PersistentScene.Static.AccountInfo.Fp;
		UIHelper.SetUiWidgetColor (FpCostLabel, isExceedFp ? CostColorExceed : CostColorNormal);
	}

	public override List<int> GetSelectedCardSlotIndex()
	{
		List<int> indexs = new List<int> ();
		if (PersistentScene.Static.ItemListSetupData.BaseItem != null)
		{
			indexs.Add (PersistentScene.Static.ItemListSetupData.BaseItem.CardNumber);
		}
		return indexs;
	}

	public override bool OnClickConfirm(ICardListController cardListUIController)
	{
		List<CardSlotInfo> selItems = cardListUIController.GetSelectedUserCardSlotInfoList ();
		// Only the first selected slot is kept, and an empty selection sets BaseItem to null.
		PersistentScene.Static.ItemListSetupData.BaseItem = selItems.Count > 0 ? selItems [0]: null;
		return true;
	}

	public override CardListInfoSubBase.ValidType IsValidItemOnList(UserItemData userItemData, ItemData itemData)
	{
		// Non-worn items and stacks of zero or less are left out of the list.
		if (itemData.ItemType != ItemType.Worn)
			return ValidType.None;

		if (userItemData.Stack <= 0)
			return ValidType.None;

		return ValidType.Enable;
	}
}
