/*
 * Provides the per-mode behaviour of a card list screen, with CardListForRefresh as the result of
 * building a list. The virtual defaults accept everything: select, deselect and confirm return
 * true, every card and item is Enable, and no slots are preselected. BuildCardListForRefresh walks
 * every user card and asks the overridable IsValidCardOnList for the card's state. It then asks
 * the shared sort mode whether to show the card, and files shown cards as enabled or disabled.
 * Subclasses such as the sell handler change the behaviour by overriding the hooks, not the loop.
 */
using UnityEngine;
using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// UserCardList holds every card to show; DisableCardSlotList holds the slot indices of the cards
/// among them that are shown as disabled.
/// </summary>
public class CardListForRefresh
{
    public List<MixCardData>	UserCardList = new List<MixCardData>();
    public List<int>	DisableCardSlotList = new List<int>();
}

public class CardListInfoSubBase : MonoBehaviour
{
    /// <summary>
    /// Every instance starts as None until SetBuildCardListType is called.
    /// </summary>
    public CardListInfoSubBase()
    {
        CardListType = CardListTypeEnum.None;
    }

    /// <summary>
    /// In BuildCardListForRefresh, None drops a card, Disable keeps it but lists its slot as
    /// disabled, and Enable keeps it.
    /// </summary>
    public enum ValidType
    {
        None,
        Disable,
        Enable,
    }

    public enum CardListTypeEnum
    {
        None,
        EnhanceTwo,
        EnhanceBindAll,
        EnhanceBindEasy,
    }

    /// <summary>
    /// Can only be changed through SetBuildCardListType.
    /// </summary>
    public CardListTypeEnum CardListType { get; private set; }

    public void SetBuildCardListType(CardListTypeEnum type)
    {
        CardListType = type;
    }

    public virtual void Initialize(CardListScene scene)
    {

    }

    public virtual bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        return true;
    }

    public virtual bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        return true;
    }

    public virtual void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
    }

    public virtual void Refresh(ICardListController cardListUIController)
    {
    }

    public virtual bool OnClickConfirm(ICardListController cardListUIController)
    {
        return true;
    }

    public virtual List<int> GetSelectedCardSlotIndex()
    {
        return new List<int>();
    }

    public virtual ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        return ValidType.Enable;
    }

    public virtual ValidType IsValidItemOnList(UserItemData userItemData, ItemData itemData)
    {
        return ValidType.Enable;
    }



    /// <summary>
    /// Disabled cards are added to UserCardList as well, so DisableCardSlotList only ever holds
    /// slots that are also shown. Example: enabled A, disabled B and None C yield UserCardList [A,
    /// B] and DisableCardSlotList [slot of B]. Cards without card data are skipped before any
    /// check.
    /// </summary>
    public virtual CardListForRefresh BuildCardListForRefresh(CardListSelectController cardListUIController, UserCardInfo baseUserCardInfo, CardData baseCardData, bool clearSelectInfo)
    {
        CardListForRefresh cardListForRefresh = new CardListForRefresh();
        
        foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);

            if(cardData == null)
            {
                continue;
            }
            
            ValidType	cardValidType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
            // None is tested before the sort filter, so rejected cards never reach the sort mode.
            if (cardValidType == ValidType.None)
                continue;

            // Cards that the current sort mode's IsValid rejects are hidden, whatever their valid
            // type.
            if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData))
            {
                continue;
            }

            switch (cardValidType)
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

        return cardListForRefresh;
    }
}
