/*
 * Shows up to three new-user bonus cards in a grid and reuses the card item components between
 * calls. SetData switches between the info and reward objects, drops items whose card numbers are
 * no longer listed, and refreshes the items it keeps. It then clones new items from the template
 * until the limit is reached and shifts the grid to centre the remaining cards. Close and info
 * clicks are forwarded to the public actions.
 */
using UnityEngine;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

public class NewUserBonusCardListComponent : MonoBehaviour
{
    private const int MaxCardCount = 3;

    /// <summary>
    /// 전체 창 단위
    /// </summary>
    public GameObject RootPanel;

    public UIGrid Grid;
    public GameObject Template;

    public GameObject ButtonClose;

    public GameObject[] ShowOnInfo;
    public GameObject[] ShowOnReward;

    private readonly List<NewUserBonusCardInfoComponent> _cardList = new List<NewUserBonusCardInfoComponent>();

    #region UNITY
    void Awake()
    {
        // The template is hidden so it serves only as the source for clones.
        UIHelper.EnableGameObject(Template, false);

        UIHelper.RegisterUIButtonHandler(ButtonClose, this.gameObject, this.OnClickClose
                                         , true, true);
    }
    #endregion UNITY

    public Action ActionClickBack = null;
    public Action<int> ActionClickInfo = null;

    public void OnClickClose()
    {
        if (ActionClickBack != null)
            ActionClickBack();
    }
    
    public void SetData(List<int> cardNumberList, bool rewardAble)
    {
        const bool Yes = true;

        if (ShowOnInfo != null)
        {
            foreach (var item in ShowOnInfo)
                UIHelper.EnableGameObject(item, (rewardAble != Yes));
        }

        if (ShowOnReward != null)
        {
            foreach (var item in ShowOnReward)
                UIHelper.EnableGameObject(item, rewardAble == Yes);
        }

        // A snapshot of the numbers is taken because _cardList can shrink inside the loop below.
        List<int> cachedList = _cardList.Select(data => data.CardNumber).ToList();

        // Copying the input leaves the caller's list untouched. After the loop it holds only the
        // numbers not yet shown, and for duplicates Remove drops one occurrence per match.
        List<int> newCardNumberList = new List<int>(cardNumberList);
        for (int i = 0; i < cachedList.Count; i++)
        {
            int cardNumber = cachedList[i];

            if (newCardNumberList.Contains(cardNumber) == false)
            {
                // An entry leaves _cardList only if the grid reports that it removed the matching
                // item.
                if (UIHelper.RemoveListObject(Grid, (NewUserBonusCardInfoComponent data) => (data.CardNumber == cardNumber)))
                    _cardList.RemoveAll(data => data.CardNumber == cardNumber);
            }
            else
                newCardNumberList.Remove(cardNumber);
        }

        foreach (var item in _cardList)
        {
            item.SetData(item.CardNumber, rewardAble);
            item.ActionClickInfo = ActionClickInfo;
        }
        
        // Two kept items and four new numbers give max(3-2, 0) = 1, then min(1, 4) = 1, so one
        // item is added and the other numbers are not shown.
        int needCount = Math.Max(MaxCardCount - _cardList.Count, 0);
        needCount = Math.Min(needCount, newCardNumberList.Count);
        for (int i = 0; i < needCount; i++)
        {            
            var item = UIHelper.AddListObject<NewUserBonusCardInfoComponent>(Template, Grid, string.Empty);
            // A failed add still uses up index i, so that card number is skipped and fewer items
            // result.
            if (item == null)
                continue;

            int cardNumber = newCardNumberList[i];

            item.SetData(cardNumber, rewardAble);
            item.ActionClickInfo = ActionClickInfo;

            _cardList.Add(item);
        }

        Grid.transform.localPosition = new Vector3(0, Grid.transform.localPosition.y, Grid.transform.localPosition.z);

        UIHelper.InitDrag(Grid);

        // The grid shifts right by half a cell for each empty slot. With cellWidth 200 and one
        // card, left = 100 * 2 = 200.
        float left = Grid.cellWidth/2f * (MaxCardCount - this._cardList.Count);
        Grid.transform.localPosition = new Vector3(left, Grid.transform.localPosition.y, Grid.transform.localPosition.z);
    }
}
