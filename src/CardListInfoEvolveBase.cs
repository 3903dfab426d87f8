/*
 * Drives the card-list screen for picking the single base card to evolve. Selecting a card
 * replaces any earlier choice, focusing a card fills the evolve count, experience label and slider
 * from that card's data, and confirming writes the pick into CardListSetupData.BaseCard.
 * GetSelectedCardSlotIndex reads that same field back, so the list reopens with the stored base
 * card marked.
 */
using System.Collections.Generic;

using UnityEngine;

using Shared.DataClass;
using Shared.Helper;

public class CardListInfoEvolveBase : CardListInfoSubBase
{
    public GameObject[] EnableNormal;
    public GameObject[] EnableUnique;

    public UILabel EvolveCountLabel;
    public UILabel EvolveExpLabel;
    public UISlider EvolveExpSlider;
    
    /// <summary>
    /// Clears before adding so at most one card is selected at any time; a new tap replaces the
    /// previous base card.
    /// </summary>
    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        cardListUIController.ClearUserCardSelected();
        cardListUIController.AddUserCardSelected(cardSlotIndex);

        return true;
    }
    
    /// <summary>
    /// Reports success without removing anything from the controller's selection.
    /// </summary>
    public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        return true;
    }
    
    public override void Refresh(ICardListController cardListUIController)
    {
        // Passes slot -1 as the focus index; whenever GetInfo yields no card for it, the labels
        // fall back to the disabled placeholders.
        OnFocusCard(-1, cardListUIController);
    }

    public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        bool isUniqueCard = true;

        UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
        CardData cardData = (userCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber) : null;

        if (userCardInfo == null || cardData == null)
        {
            string disabledValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DISABLED_VALUE);
            UIHelper.SetUiLabelText(EvolveCountLabel, string.Format("{0} / {1}", disabledValue, disabledValue));
            UIHelper.SetUiLabelText(EvolveExpLabel, disabledValue);
            UIHelper.SetUiSliderValue(EvolveExpSlider, 0.0f);
            return;
        }

        // Since isUniqueCard is always true, isUnique is simply cardData.IsUnique(), and the two
        // object groups are shown exclusively of each other.
        bool isUnique = cardData.IsUnique() == isUniqueCard;
        foreach (GameObject go in EnableNormal)
        {
            UIHelper.EnableGameObject(go, !isUnique);
        }
        foreach (GameObject go in EnableUnique)
        {
            UIHelper.EnableGameObject(go, (isUnique == isUniqueCard));
        }

        long evolveNeedExp = 0;
        float evolveExpRate = 0.0f;
        // Unique cards read the next empower requirement by evolve count; other cards need
        // experience only while below their maximum evolve count, otherwise need stays 0 and the
        // rate stays 0.
        if (isUnique == true)
        {
            evolveNeedExp = PersistentScene.Static.CardExpDataManager.GetNextEmpowerExp(userCardInfo.EvolveCount);
        }
        else
        {
            if (userCardInfo.EvolveCount < cardData.EvolveCount)
            {
                evolveNeedExp = CardExpCalculator.GetEvolveReqExp(userCardInfo.EvolveCount, cardData);
            }
        }

        if (evolveNeedExp > 0)
        {
            // For example, EvolveExp 250 against a need of 1000 gives 0.25, shown as "25.00%" and
            // as a quarter-filled slider.
            evolveExpRate = (float)userCardInfo.EvolveExp / (float)evolveNeedExp;
        }

        UIHelper.SetUiLabelText(EvolveCountLabel, string.Format("{0} / {1}", userCardInfo.EvolveCount, cardData.EvolveCount));
        UIHelper.SetUiLabelText(EvolveExpLabel, ((evolveExpRate * 100.0f).ToString("N2") + "%"));
        UIHelper.SetUiSliderValue(EvolveExpSlider, evolveExpRate);
    }

    /// <summary>
    /// Returns either an empty list or the one slot index of the stored base card.
    /// </summary>
    public override List<int> GetSelectedCardSlotIndex()
    {
        List<int> selectedList = new List<int>();

        if (PersistentScene.Static.CardListSetupData.BaseCard != null)
        {
            selectedList.Add(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
        }

        return selectedList;
    }

    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        List<CardSlotInfo> cardSlotInfoList = cardListUIController.GetSelectedUserCardSlotInfoList();
        // Only the first selected slot becomes the base card; an empty selection clears it. The
        // shared SelectedCardList, which CardListInfoEvolveBurn uses as its material list, is
        // emptied at the same time.
        PersistentScene.Static.CardListSetupData.BaseCard = (cardSlotInfoList.Count > 0) ? cardSlotInfoList[0] : null;
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();

        return true;
    }

    /// <summary>
    /// Burn-only cards return None before any other check; cards with Fusion 0 or in a hatching
    /// slot are returned as Disable.
    /// </summary>
    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        if (cardData.IsBurnOnlyCard() == true)
        {
            return ValidType.None;
        }
        if (cardData.Fusion == 0)
        {
            return ValidType.Disable;
        }
        if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardInfo.SlotIndex) == true)
        {
            return ValidType.Disable;
        }

        return ValidType.Enable;
    }
}
