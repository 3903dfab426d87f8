/*
 * Lets the player pick owned cards to move into storage and previews what they are worth there.
 * Select, deselect and Refresh each recompute the selection total and count through RefreshInfo,
 * while focusing a card updates only the single-card value label. The selection is capped at the
 * free storage space, recomputed on every call. Confirm writes the controller's selection into the
 * shared CardListSetupData list, which GetSelectedCardSlotIndex later reads back as slot indices.
 * IsValidCard decides per card whether it can be picked, based on its Fusion value, deck use and
 * hatching state.
 */
using System.Collections.Generic;
using System.Linq;

using Shared.DataClass;
using Shared.Helper;

/// <summary>
/// Screen for moving cards into storage, totalling storage value by rarity.
/// </summary>
public class CardListInfoGetInStorage : CardListInfoSubBase
{
    public UILabel SellCurrentLabel;
    public UILabel SellTotalLabel;
    public UILabel MoneyLabel;
    public UILabel CardCountLabel;

    /// <summary>
    /// The limit is the free storage space, so the selection can never overfill storage.
    /// </summary>
    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        // The count is checked before adding, so with 3 free slots and 3 already selected, a
        // fourth tap returns false and leaves the selection unchanged.
        if (cardListUIController.GetSelectedUserCardCount() < GetMaxSelectableCardCount())
        {
            cardListUIController.AddUserCardSelected(cardSlotIndex);
            RefreshInfo(cardListUIController);
            return true;
        }

        return false;
    }
    
    public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        // Deselection has no limit check and always reports success, then refreshes the totals.
        cardListUIController.RemoveUserCardSelected(cardSlotIndex);
        RefreshInfo(cardListUIController);

        return true;
    }
    
    public override void Refresh(ICardListController cardListUIController)
    {
        UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));

        RefreshInfo(cardListUIController);

        // Passing -1 resets the single-card value label until a card is focused.
        OnFocusCard(-1, cardListUIController);
    }

    private void RefreshInfo(ICardListController cardListUIController)
    {
        int totalSellMoney = 0;

        // Each selected slot is looked up among the owned cards. An entry with no card info or no
        // card data is skipped and adds nothing to the total.
        List<int> cardIndex = cardListUIController.GetSelectedUserCardIndices();
        foreach (int slotIndex in cardIndex)
        {
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
            if (userCardInfo == null)
            {
                continue;
            }
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }
            // Storage value depends only on rarity, not level.
            int sellMoney = Shared.Helper.MoneyCalculator.GetStorageValue(cardData.Rarity, PersistentScene.Static.CommonDataManager.CommonTableData);
            totalSellMoney += sellMoney;
        }

        UIHelper.SetUiLabelText(SellTotalLabel, string.Format("{0:#,##0}", totalSellMoney));
        // The count comes from the controller, so skipped entries still count toward it. The limit
        // is recomputed from storage on each call.
        UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0} / {1}", cardListUIController.GetSelectedUserCardCount(), GetMaxSelectableCardCount()));
    }

    public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
        CardData cardData = (userCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber) : null;

        // When either lookup yields null, the label shows the localized disabled placeholder
        // instead of a value.
        if (userCardInfo == null || cardData == null)
        {
            string disabledValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DISABLED_VALUE);
            UIHelper.SetUiLabelText(SellCurrentLabel, disabledValue);
            return;
        }

        // This uses the same rarity-based value as the total in RefreshInfo, so one focused card
        // matches its share of the total.
        int singleSellMoney = Shared.Helper.MoneyCalculator.GetStorageValue(cardData.Rarity, PersistentScene.Static.CommonDataManager.CommonTableData);
        UIHelper.SetUiLabelText(SellCurrentLabel, string.Format("{0:#,##0}", singleSellMoney));
    }

    public override List<int> GetSelectedCardSlotIndex()
    {
        return PersistentScene.Static.CardListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
    }

    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        // Clearing before AddRange replaces the shared list rather than appending, so confirming
        // twice does not duplicate earlier picks.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        PersistentScene.Static.CardListSetupData.SelectedCardList.AddRange(cardListUIController.GetSelectedUserCardSlotInfoList());

        return true;
    }

    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        // The base arguments are passed through but IsValidCard never reads them, so the list uses
        // exactly the static rule.
        return IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);
    }
    
    /// <summary>
    /// Cards with Fusion 0, equipped in a deck or in a hatching slot cannot be stored but stay
    /// visible.
    /// </summary>
    public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        // The checks run in order and each failure returns Disable, so this method only returns
        // Enable or Disable and never hides a card with None.
        if (cardData.Fusion == 0)
        {
            return ValidType.Disable;
        }
        if (PersistentScene.Static.UserCardDeckManager.IsEquipedCardSlotIndex(userCardInfo.SlotIndex) == true)
        {
            return ValidType.Disable;
        }
        if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardInfo.SlotIndex) == true)
        {
            return ValidType.Disable;
        }

        return ValidType.Enable;
    }

    /// <summary>
    /// Free slots, which is zero or negative when storage is full, blocking all selection.
    /// </summary>
    private int GetMaxSelectableCardCount()
    {
        return CardStorageScene.MaxStorageCount - PersistentScene.Static.UserCardStorageInfoList.GetInfoCount();
    }
}
