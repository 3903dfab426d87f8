/*
 * Handles the sell mode of the card list. Each select or deselect updates the controller's
 * selection and then recomputes, from that selection, the summed selling value and an "n / 50"
 * count. Focusing a card shows that card's own selling value. Refresh also shows the account money
 * and clears the focused value. On confirm, the controller's selection is copied into the shared
 * setup data, and GetSelectedCardSlotIndex reads it back as slot indices. IsValidCard is static,
 * and the sell scene also calls it to filter its own list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using Shared.Helper;
using Shared.ClientTextKey;

public class CardListInfoSell : CardListInfoSubBase
{
    /// <summary>
    /// SellCurrentLabel shows the focused card's value, SellTotalLabel the sum for the whole
    /// selection, MoneyLabel the account money and CardCountLabel the selection count out of 50.
    /// </summary>
    public UILabel	SellCurrentLabel;
    public UILabel	SellTotalLabel;
    public UILabel	MoneyLabel;
    public UILabel	CardCountLabel;

    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        // At most 50 cards can be selected; a 51st is ignored and false is returned.
        if (cardListUIController.GetSelectedUserCardCount() < 50)
        {
            cardListUIController.AddUserCardSelected(cardSlotIndex);
            RefreshInfo(cardListUIController);
            return true;
        }
        
        return false;
    }
 
    public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        cardListUIController.RemoveUserCardSelected(cardSlotIndex);
        RefreshInfo(cardListUIController);
        return true;
    }
    
    public override void Refresh(ICardListController cardListUIController)
    {
        // The format "{0:#,##0}" prints whole numbers with group separators, so 1234567 becomes
        // "1,234,567" (the separator follows the current culture).
        UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
        
        RefreshInfo(cardListUIController);
        // Slot -1 is passed to clear the focused value; OnFocusCard shows the disabled text
        // whenever the slot resolves to no card or no card data.
        OnFocusCard(-1, cardListUIController);
    }

    private void RefreshInfo(ICardListController cardListUIController)
    {
        // Cards whose slot or card data can't be found are skipped, so they add nothing to the
        // total. They still count in CardCountLabel, which reads the controller's count. Example:
        // selected cards worth 300 and 1200 plus one missing card show "1,500" and "3 / 50".
        int totalSellCost = 0;
        
        foreach (int cardSlotIndex in cardListUIController.GetSelectedUserCardIndices())
        {
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if(userCardInfo == null)
                continue;

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if(cardData == null)
                continue;

            int sellValue = MoneyCalculator.GetSellingValue(cardData.BaseCost, userCardInfo.Level);
            totalSellCost += sellValue;
        }

        UIHelper.SetUiLabelText(SellTotalLabel, string.Format("{0:#,##0}", totalSellCost));
        UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0} / {1}", cardListUIController.GetSelectedUserCardCount(), 50));
    }
    
    public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        int sellValue;
        // The card data lookup is skipped when the slot has no card, so both nulls end in the same
        // disabled-text branch.
        UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
        CardData cardData = userCardInfo == null ? null : PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);

        if (userCardInfo == null || cardData == null)
        {
            string clientText = UtilityLocalize.GetClientTextMessage(MessageKey.DISABLED_VALUE);
            UIHelper.SetUiLabelText(SellCurrentLabel, clientText);
            return;
        }

        sellValue = MoneyCalculator.GetSellingValue(cardData.BaseCost, userCardInfo.Level);
        UIHelper.SetUiLabelText(SellCurrentLabel, string.Format("{0:#,##0}", sellValue));
    }

    public override List<int> GetSelectedCardSlotIndex()
    {
        return PersistentScene.Static.CardListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
    }

    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        // Clear followed by AddRange replaces the stored selection instead of appending to it, so
        // deselected cards do not survive a confirm.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        PersistentScene.Static.CardListSetupData.SelectedCardList.AddRange(cardListUIController.GetSelectedUserCardSlotInfoList());

        return true;
    }

    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        return IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);
    }
    
    /// <summary>
    /// A card is Disable when its Fusion value is 0 or when UserCardInfoList.IsBurnAbleCard rejects
    /// it, and Enable otherwise. It never returns None, so every card stays in a built list.
    /// cardData must not be null, because Fusion is read first.
    /// </summary>
    public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        if (cardData.Fusion == 0)
            return ValidType.Disable;
        
        if (UserCardInfoList.IsBurnAbleCard(userCardInfo) == false)
            return ValidType.Disable;

        return ValidType.Enable;
    }
}
