/*
 * Drives the card-list screen for choosing cards to take out of card storage. The list is built
 * from UserCardStorageInfoList instead of the regular card list, and every selection, focus and
 * total lookup resolves slot indices through that same storage list. The sum of selling values for
 * the selection and the selling value of the focused card are shown as the player picks, and
 * confirming copies the selection into CardStorageListSetupData. The selection limit equals the
 * number of stored cards.
 */
using System.Collections.Generic;
using System.Linq;

using Shared.DataClass;
using Shared.Helper;

public class CardListInfoGetOutStorage : CardListInfoSubBase
{
    public UILabel SellCurrentLabel;
    public UILabel SellTotalLabel;
    public UILabel MoneyLabel;
    public UILabel CardCountLabel;

    /// <summary>
    /// The limit comes from GetMaxSelectableCardCount, so with 5 stored cards the sixth tap is
    /// refused and returns false.
    /// </summary>
    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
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
        cardListUIController.RemoveUserCardSelected(cardSlotIndex);
        RefreshInfo(cardListUIController);

        return true;
    }

    /// <summary>
    /// Ignores its parameters: it walks every stored card, skips those without card data or
    /// rejected by the current sort mode, and wraps the rest with persistent boost checking.
    /// </summary>
    public override CardListForRefresh BuildCardListForRefresh(
        CardListSelectController cardListUIController,
        UserCardInfo baseUserCardInfo,
        CardData baseCardData,
        bool clearSelectInfo)
    {
        var result = new CardListForRefresh();

        foreach (var userCardStorageInfo in PersistentScene.Static.UserCardStorageInfoList)
        {
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardStorageInfo.UserCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }

            if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
            {
                continue;
            }

            result.UserCardList.Add(new MixCardData(
                userCardStorageInfo.UserCardInfo,
                cardData,
                BoostCheckType.CheckPersistent));
        }

        return result;
    }

    public override void Refresh(ICardListController cardListUIController)
    {
        UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));

        // RefreshInfo updates totals first; OnFocusCard with -1 then resets the single-card label,
        // showing the placeholder whenever no stored card is found for that index.
        RefreshInfo(cardListUIController);

        OnFocusCard(-1, cardListUIController);
    }

    /// <summary>
    /// Totals are looked up in UserCardStorageInfoList by slot index, so a card missing there is
    /// skipped and adds nothing.
    /// </summary>
    private void RefreshInfo(ICardListController cardListUIController)
    {
        int totalSellMoney = 0;

        List<int> cardIndex = cardListUIController.GetSelectedUserCardIndices();
        foreach (int slotIndex in cardIndex)
        {
            UserCardInfo userCardInfo = GetStoredUserCardInfo(slotIndex);
            if (userCardInfo == null)
            {
                continue;
            }
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }
            // Selling value depends on the card's base cost and level; each card is summed
            // separately.
            int sellMoney = Shared.Helper.MoneyCalculator.GetSellingValue(cardData.BaseCost, userCardInfo.Level);
            totalSellMoney += sellMoney;
        }

        UIHelper.SetUiLabelText(SellTotalLabel, string.Format("{0:#,##0}", totalSellMoney));
        // The counter reads as selected over stored, e.g. "3 / 12".
        UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0} / {1}", cardListUIController.GetSelectedUserCardCount(), GetMaxSelectableCardCount()));
    }

    public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        UserCardInfo userCardInfo = GetStoredUserCardInfo(cardSlotIndex);
        CardData cardData = (userCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber) : null;

        if (userCardInfo == null || cardData == null)
        {
            string disabledValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DISABLED_VALUE);
            UIHelper.SetUiLabelText(SellCurrentLabel, disabledValue);
            return;
        }

        int singleSellMoney = Shared.Helper.MoneyCalculator.GetSellingValue(cardData.BaseCost, userCardInfo.Level);
        UIHelper.SetUiLabelText(SellCurrentLabel, string.Format("{0:#,##0}", singleSellMoney));
    }

    public override List<int> GetSelectedCardSlotIndex()
    {
        return PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
    }

    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        // If the controller does not implement the storage interface, the list is still cleared
        // and stays empty.
        ICardStorageListController cardStorageListController = cardListUIController as ICardStorageListController;

        PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Clear();
        if (cardStorageListController != null)
        {
            PersistentScene.Static.CardStorageListSetupData.SelectedCardList.AddRange(cardStorageListController.GetSelectedUserCardSlotInfoListForCardStorage());
        }

        return true;
    }

    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        return IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);
    }
    
    /// <summary>
    /// Only Fusion 0, cards equipped in a deck, and cards in a hatching slot are disabled; every
    /// other card is enabled, and the base card arguments are not used.
    /// </summary>
    public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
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
    /// Returns null when the storage list has no entry for the slot, which callers treat as no
    /// card.
    /// </summary>
    private UserCardInfo GetStoredUserCardInfo(int slotIndex)
    {
        UserCardStorageInfo userCardStorageInfo = PersistentScene.Static.UserCardStorageInfoList.GetInfo(slotIndex);
        return (userCardStorageInfo != null) ? userCardStorageInfo.UserCardInfo : null;
    }

    private int GetMaxSelectableCardCount()
    {
        return PersistentScene.Static.UserCardStorageInfoList.GetInfoCount();
    }
}
