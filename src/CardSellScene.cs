/*
 * Runs the card sell screen. It shows a grid of cards chosen for sale, sums their selling value,
 * warns when any card has rarity 3 or higher, and sends the sale to the server. The chosen cards
 * come from the shared CardListSetupData.SelectedCardList, which is filled either by the card list
 * scene (manual add) or by the auto-add scan here. _burnCardTemplateList mirrors the grid and is
 * the source for totals, the alert and the sale request. After every change to the grid,
 * RefreshDataInfo must run, since it sets the panels, labels, alert state and OK button. A
 * successful sale sets money from the server, removes sold cards and rebuilds the grid from the
 * setup data.
 */
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CardSellScene : BaseScene
{
    /// <summary>
    /// These are inspector-assigned references. Awake dereferences AlertMessageLabel, CancelButton
    /// and OkButton without null checks, so they must be set.
    /// </summary>
    [Serializable]
    public class CardSellInfoContainer
    {
        public GameObject	AddCardTemplate;
        public UILabel	CurBurnCardCountLabel;
        public UILabel	CurrentMoneyLabel;
        public UILabel	TotalSellValueLabel;
        public UILabel	ResultMoneyLabel;

        public GameObject	AlertMessagePanel;
        public UILabel		AlertMessageLabel;

        public GameObject	BurnCardAddPanel;
        public GameObject ManualAddButton;
        public GameObject AutoAddButton;

        public GameNotice BurnCardListPanel;
        public GameObject	BurnCardPanel;
        public UIGrid		BurnCardListGrid;
        /// <summary>
        /// Passed to BuildCardInfo as the size of every thumbnail built into the grid.
        /// </summary>
        public Vector3		CardSize;
        public UIDraggablePanel	BurnCardListDragPanel;

        public GameObject		ListEmptyDisplayObject;

        public UIButtonController CancelButton;
        public UIButtonController OkButton;
    }

    public CardSellInfoContainer	CardSellInfos;
    
    /// <summary>
    /// The add tile is created in the grid once and kept; later calls only reset its position.
    /// </summary>
    private UIManualButtonOffset    _addButtonOffset;
    /// <summary>
    /// Holds the thumbnails currently in the grid, in build order. Totals, the alert, the sale
    /// request and the selection handed to the card list scene are all read from here.
    /// </summary>
    private List<ThumbnailTemplateComponent>	_burnCardTemplateList = new List<ThumbnailTemplateComponent>();

    /// <summary>
    /// Both are recomputed by RefreshDataInfo and read by OnClickSell to decide whether a
    /// confirmation popup is needed.
    /// </summary>
    private bool	_showAlert;
    private int		_maxCardRarity;

    /// <summary>
    /// Only money changes update a label here; card count changes reach the base handler and
    /// nothing else.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            case StatType.CardCount:
                break;

            case StatType.Money:
                UIHelper.SetUiLabelText(CardSellInfos.CurrentMoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
                break;
        }
    }
    
    void Awake()
    {
        if (this.BaseStatTemplateComponent != null)
        {
            this.BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }
        
        // The alert label gets a TweenColor, reusing one if it is already present, that ping-pongs
        // between red and yellow with a half-second duration.
        TweenColor tweenColor = CardSellInfos.AlertMessageLabel.GetComponent<TweenColor>();
        if (tweenColor == null)
        {
            tweenColor = CardSellInfos.AlertMessageLabel.gameObject.AddComponent<TweenColor>();
        }
        tweenColor.duration = 0.5f;
        tweenColor.style = UITweener.Style.PingPong;
        tweenColor.from = Color.red;
        tweenColor.to = Color.yellow;
        
        // The add-card template stays hidden; AddBurnCardAddBUtton uses it as the template for the
        // add tile in the grid.
        UIHelper.EnableGameObject(CardSellInfos.AddCardTemplate, false);
        CardSellInfos.CancelButton.SetButtonEnable(true);
        
        UIHelper.RegisterUIButtonHandler(CardSellInfos.ManualAddButton, gameObject, OnClickManualAdd);
        UIHelper.RegisterUIButtonHandler(CardSellInfos.AutoAddButton, gameObject, OnClickAutoAdd);

        // Back and Sell are bound to the enabled-state objects of the two button controllers.
        UIHelper.RegisterUIButtonHandler(CardSellInfos.CancelButton.ButtonEnable, gameObject, OnClickBack);
        UIHelper.RegisterUIButtonHandler(CardSellInfos.OkButton.ButtonEnable, gameObject, OnClickSell);
        
        // The grid is built from the shared setup data as soon as the scene wakes.
        RefreshOverall();
    }

	void Start ()
	{
    }

    public override void OnMoved()
    {
        BaseMenuTemplateComponent.UpdateHudState();
    }

    private void RefreshOverall()
	{
        // The setup data's own check runs before its selected list is read.
        PersistentScene.Static.CardListSetupData.CheckCardValid();

        List<MixCardData>    sellUserCardInfo = new List<MixCardData>();
        
        // Selected cards are only used in Sell mode; in any other mode the grid is built empty and
        // the empty-list panels are shown.
        if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.Sell)
        {
            foreach (CardSlotInfo cardSlotInfo in PersistentScene.Static.CardListSetupData.SelectedCardList)
            {
                UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotInfo.SlotIndex);
                if(userCardInfo == null)
                    continue;

                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if(cardData == null)
                    continue;

                sellUserCardInfo.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
            }
        }

        // Invalid cards are collected first and removed afterwards, because a List cannot be
        // changed while a foreach walks it. Only the local list is filtered; SelectedCardList is
        // left as it is.
        List<MixCardData>	removeData = new List<MixCardData>();
        foreach (MixCardData mixCardData in sellUserCardInfo)
        {
            if (CardListInfoSell.IsValidCard(mixCardData.UserCardInfo, mixCardData.CardData) != CardListInfoSubBase.ValidType.Enable)
            {
                removeData.Add(mixCardData);
            }
        }

        foreach (MixCardData mixCardData in removeData)
        {
            sellUserCardInfo.Remove(mixCardData);
        }
        
        BuildBurnCardImage(sellUserCardInfo);
        RefreshDataInfo();
    }

    private void OnDestroy()
    {
    }

    private void OnClickBurnCardAdd()
    {
        // Switches the setup data to Sell mode and mirrors the grid into SelectedCardList before
        // opening the card list, so CardListInfoSell.GetSelectedCardSlotIndex reports these cards
        // there.
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.Sell;
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        foreach (ThumbnailTemplateComponent burnCardTemplate in _burnCardTemplateList)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(burnCardTemplate.UserCardInfo));
        }

        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
    }

    /// <summary>
    /// Removes a tapped thumbnail from the grid, from _burnCardTemplateList and from
    /// SelectedCardList, matched by slot index. The add tile is then shown again, since the grid
    /// now has room. A tap on an object without a thumbnail component leaves the slot at -1 and
    /// returns early.
    /// </summary>
    private void OnClickBurnCard(GameObject templateGameObject)
    {
        if (templateGameObject == null)
            return;

        int cardSlotIndex = -1;
        ThumbnailTemplateComponent cardTemplate = templateGameObject.GetComponent<ThumbnailTemplateComponent>();
        if (cardTemplate != null)
        {
            cardSlotIndex = cardTemplate.UserCardInfo.SlotIndex;
        }

        if (cardSlotIndex < 0)
            return;

        // RemoveListObject matches by slot index, and the local lists are only changed when it
        // reports a removal.
        if (UIHelper.RemoveListObject<ThumbnailTemplateComponent>(CardSellInfos.BurnCardListGrid, component => component.UserCardInfo.SlotIndex == cardSlotIndex) == true)
        {
            _burnCardTemplateList.Remove(cardTemplate);


            CardSlotInfo selectedCardSlotInfo = PersistentScene.Static.CardListSetupData.SelectedCardList.Find(data => data.SlotIndex == cardSlotIndex);
            if (selectedCardSlotInfo != null)
            {
                PersistentScene.Static.CardListSetupData.SelectedCardList.Remove(selectedCardSlotInfo);
            }

            AddBurnCardAddBUtton();
        }

        // Runs even when nothing was removed, so totals and panels stay in step with the grid.
        RefreshDataInfo();
    }

    /// <summary>
    /// Does the same hand-off as OnClickBurnCardAdd, but is bound to the manual-add button.
    /// </summary>
    private void OnClickManualAdd()
    {
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.Sell;
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        foreach (ThumbnailTemplateComponent burnCardTemplate in _burnCardTemplateList)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(burnCardTemplate.UserCardInfo));
        }

        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
    }

    /// <summary>
    /// Scans every user card for ones that pass the fusion and rarity test and that IsBurnAbleCard
    /// accepts. It sorts them with AutoAddComparer and keeps the first 50. The result replaces the
    /// grid rather than extending it. Example: 60 matching cards leave the 50 that sort first.
    /// </summary>
    private void OnClickAutoAdd()
    {
        List<MixCardData>	matchUserCards = new List<MixCardData>();
        foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList)
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if(cardData == null)
                continue;

            // A card passes if FusionType is 6, or if FusionType is 0 and Rarity is 2 or lower.
            // For example, FusionType 0 with rarity 3 is skipped.
            if (cardData.FusionType != 6 && !(cardData.FusionType == 0 && cardData.Rarity <= 2))
                continue;
			
            if (UserCardInfoList.IsBurnAbleCard(userCardInfo) == false)
                continue;

            MixCardData mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);
            matchUserCards.Add(mixCardData);
        }

        matchUserCards.Sort(AutoAddComparer);

        if (matchUserCards.Count > 50)
        {
            matchUserCards = matchUserCards.GetRange(0, 50);
        }
        
        // When nothing matches, an error popup is shown and the current grid and selection are
        // left unchanged.
        if (matchUserCards.Count <= 0)
        {
            string errorText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.CARD_SELL_SELECT_AUTO_NO_CARD);
            PersistentScene.Static.ShowErrorPopup(errorText);
            return;
        }
        
        // SelectedCardList is rebuilt from _burnCardTemplateList rather than from matchUserCards,
        // so cards whose thumbnail failed to build are left out of it too.
        BuildBurnCardImage(matchUserCards);
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        foreach (ThumbnailTemplateComponent burnCardTemplate in _burnCardTemplateList)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(burnCardTemplate.UserCardInfo));
        }
        RefreshDataInfo();
    }

    /// <summary>
    /// Orders FusionType 6 cards before all others, then by ascending rarity, then by ascending
    /// slot index. Example: (type 6, rarity 3), (type 0, rarity 1) and (type 6, rarity 1) sort as
    /// type 6 rarity 1, type 6 rarity 3, type 0 rarity 1. A null argument on either side compares
    /// as equal.
    /// </summary>
    public static int AutoAddComparer(MixCardData userCardInfoA, MixCardData userCardInfoB)
    {
        if (userCardInfoA == null || userCardInfoB == null)
            return 0;

        int sortResult = 0;
        
        if (userCardInfoA.CardData.FusionType == 6)
        {
            if (userCardInfoB.CardData.FusionType == 6)
            {
                sortResult = userCardInfoA.CardData.Rarity.CompareTo(userCardInfoB.CardData.Rarity);	
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (userCardInfoB.CardData.FusionType == 6)
            {
                return 1;
            }
            else
            {
                sortResult = userCardInfoA.CardData.Rarity.CompareTo(userCardInfoB.CardData.Rarity);	
            }
        }

        if (sortResult == 0)
            sortResult = userCardInfoA.UserCardInfo.SlotIndex.CompareTo(userCardInfoB.UserCardInfo.SlotIndex);

        return sortResult;
    }

    /// <summary>
    /// The mode is reset to None before leaving, so a later RefreshOverall builds no cards from the
    /// old selection unless Sell mode is set again.
    /// </summary>
    private void OnClickBack()
    {
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }

    /// <summary>
    /// Does nothing when the grid is empty. If any card has rarity 3 or higher, the sale waits for
    /// a confirmation popup that names the highest rarity; otherwise it is requested at once.
    /// </summary>
    private void OnClickSell()
    {
        if (_burnCardTemplateList.Count <=0)
            return;

        if (_showAlert)
        {
            string rarityText = BurnCardRarityTextBuilder.GetBurnCardRarityText((CardRarity)_maxCardRarity);
            string clientText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.CARD_SELL_RARE_CONFIRM, "value", rarityText);
            PersistentScene.Static.ShowConfirmPopup(clientText, RequestCardSell);
        }
        else
        {
            RequestCardSell();
        }
    }

    private void RequestCardSell()
    {
        // Slot indices and keys are built in the same order, one pair per thumbnail, so entry i of
        // each array describes the same card.
        List<int> cardSlotList = new List<int>();
        List<string> keyList = new List<string>();

        foreach (ThumbnailTemplateComponent templateComponent in _burnCardTemplateList)
        {
            cardSlotList.Add(templateComponent.UserCardInfo.SlotIndex);
            keyList.Add(UserCardInfoKeyBuilder.BuildUserCardInfoKey(templateComponent.UserCardInfo));
        }

        Shared.CardSell.Request request = new Shared.CardSell.Request()
        {
            SellCardSlot       = cardSlotList.ToArray(),
            SellCardKey        = keyList.ToArray(),
        };

        PersistentScene.RequestToServer(request,
            (Shared.CardSell.Response response) =>
            {
                // The MailBoxExist notice is only shown; the success handling below still runs.
                if (response.ErrorCode == Shared.CardSell.ErrorCode.MailBoxExist)
                {
                    string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.CARD_SELL_MAIL_SENT_MONEY_EXIST);
                    PersistentScene.Static.ShowGeneralPopup(message);
                }

                // Money is set to the server's result rather than added locally, and only the
                // slots listed in the response are removed.
                PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);

                foreach (int cardSlot in response.SellCardSlot)
                {
                    PersistentScene.Static.RemoveUserCard(cardSlot);
                }                
                
                PersistentScene.Static.SetStat(StatType.CardCount, 0);
                
                // Rebuilds the grid from the shared selection, which this handler does not clear.
                RefreshOverall();
            },
            (Shared.CardSell.Response response) =>
            {
                // InvalidKey and Refresh flag the user card list for a refresh and send the user
                // home once the popup is closed. Other errors only show the popup and leave the
                // screen as it was.
                bool needRefresh = response.ErrorCode == Shared.CardSell.ErrorCode.InvalidKey || response.ErrorCode == Shared.CardSell.ErrorCode.Refresh;
                if (needRefresh)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;
                    string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage, () =>
                    {
                        PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false);
                    });
                }
                else
                {
                    string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Replaces the grid contents with thumbnails for the given cards, in the given order, skipping
    /// any card whose thumbnail or component can't be built. The panel is enabled while building
    /// and disabled at the end; RefreshDataInfo enables it again when cards exist, so callers run
    /// it afterwards. Below 50 cards the add tile is appended; at 50 only the drag is refreshed.
    /// </summary>
    private void BuildBurnCardImage(IEnumerable<MixCardData> evolveCardDataList)
    {
        UIHelper.EnableGameObject(CardSellInfos.BurnCardPanel, true);
        UIHelper.ClearListObjectComponent(CardSellInfos.BurnCardListGrid);
        _burnCardTemplateList.Clear();
        
        UIHelper.InitDrag(CardSellInfos.BurnCardListGrid);

        foreach (MixCardData mixCardData in evolveCardDataList)
        {
            BuildCardInfo buildCardInfo = new BuildCardInfo(mixCardData.UserCardInfo, mixCardData.CardData, CardSellInfos.CardSize,
                CardSellInfos.BurnCardListGrid.transform, CardSellInfos.BurnCardListDragPanel);
        
            GameObject cardGameObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
            if (cardGameObject == null)
                continue;
        
            ThumbnailTemplateComponent cardTemplateComponent = cardGameObject.GetComponent<ThumbnailTemplateComponent>();
            if (cardTemplateComponent == null)
                continue;
        
            // The thumbnail keeps the card info and data, which the tap handler, totals and sale
            // request read later.
            cardTemplateComponent.UserCardInfo = mixCardData.UserCardInfo;
            cardTemplateComponent.CardData = mixCardData.CardData;

            UIHelper.RegisterUIButtonHandler(cardGameObject, gameObject, OnClickBurnCard);
            _burnCardTemplateList.Add(cardTemplateComponent);
        }

        if (_burnCardTemplateList.Count > 0)
        {
            if (_burnCardTemplateList.Count < 50)
            {
                AddBurnCardAddBUtton();
            }
            else
            {
                UIHelper.RefreshDrag(CardSellInfos.BurnCardListGrid);
            }
        }

        UIHelper.EnableGameObject(CardSellInfos.BurnCardPanel, false);
    }

    /// <summary>
    /// Creates the add tile on first use and registers its click once; every call resets its
    /// position.
    /// </summary>
    private void AddBurnCardAddBUtton()
    {
        if (_addButtonOffset == null)
        {
            _addButtonOffset = UIHelper.AddListObject<UIManualButtonOffset>(CardSellInfos.AddCardTemplate, CardSellInfos.BurnCardListGrid, string.Empty);
            UIHelper.RegisterUIButtonHandler(_addButtonOffset.gameObject, gameObject, OnClickBurnCardAdd);
        }

        _addButtonOffset.ResetPosition();
    }


    /// <summary>
    /// Recomputes the whole displayed state from _burnCardTemplateList. When the list is empty, it
    /// shows the add panel and the empty message, hides the labels and alert, and disables OK.
    /// Otherwise it sums the selling values and tracks the highest rarity among cards of rarity 3
    /// or more.
    /// </summary>
    private void RefreshDataInfo()
    {
        // The alert state is reset on each call, so removing the last rare card clears the alert.
        _showAlert = false;
        _maxCardRarity = 0;

        if (_burnCardTemplateList.Count <= 0)
        {
            UIHelper.EnableGameObject(CardSellInfos.BurnCardPanel, false);
            UIHelper.EnableGameObject(CardSellInfos.BurnCardAddPanel, true);
            UIHelper.EnableGameObject(CardSellInfos.ListEmptyDisplayObject, true);
            CardSellInfos.OkButton.SetButtonEnable(false);
            
            UIHelper.EnableGameObject(CardSellInfos.CurBurnCardCountLabel, false);
            UIHelper.EnableGameObject(CardSellInfos.TotalSellValueLabel, false);
            UIHelper.EnableGameObject(CardSellInfos.ResultMoneyLabel, false);
            
            UIHelper.EnableGameObject(CardSellInfos.AlertMessagePanel, false);
            return;
        }

        UIHelper.EnableGameObject(CardSellInfos.BurnCardPanel, true);
        UIHelper.EnableGameObject(CardSellInfos.BurnCardAddPanel, false);
        UIHelper.EnableGameObject(CardSellInfos.ListEmptyDisplayObject, false);
        CardSellInfos.OkButton.SetButtonEnable(true);
        
        UIHelper.EnableGameObject(CardSellInfos.CurBurnCardCountLabel, true);
        UIHelper.EnableGameObject(CardSellInfos.TotalSellValueLabel, true);
        UIHelper.EnableGameObject(CardSellInfos.ResultMoneyLabel, true);
        
        int totalSellValue= 0;
        foreach (ThumbnailTemplateComponent cardTemplateComponent in _burnCardTemplateList)
        {
            totalSellValue += MoneyCalculator.GetSellingValue(cardTemplateComponent.CardData.BaseCost, cardTemplateComponent.UserCardInfo.Level);

            // Example: rarities 1, 4 and 3 set _showAlert and leave _maxCardRarity at 4, while
            // rarities 1 and 2 leave it false and 0.
            if (cardTemplateComponent.CardData.Rarity >= 3)
            {
                _showAlert = true;
                if (_maxCardRarity < cardTemplateComponent.CardData.Rarity)
                {
                    _maxCardRarity = cardTemplateComponent.CardData.Rarity;
                }
            }
        }

        UIHelper.SetUiLabelText(CardSellInfos.CurBurnCardCountLabel, _burnCardTemplateList.Count);
        UIHelper.SetUiLabelText(CardSellInfos.TotalSellValueLabel, string.Format("{0:#,##0}", totalSellValue));
        // The projected balance is current money plus the total; 10,000 and 2,500 give "12,500".
        UIHelper.SetUiLabelText(CardSellInfos.ResultMoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money + totalSellValue));

        // The alert text is set even when no alert is shown; only the panel's visibility follows
        // _showAlert.
        string cardAlertRarityText = BurnCardRarityTextBuilder.GetSellAlertCardRarityText((CardRarity) _maxCardRarity);
        string clientText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.CARD_SELL_RARE_ALERT, "value", cardAlertRarityText);
        UIHelper.SetUiLabelText(CardSellInfos.AlertMessageLabel, clientText);
        UIHelper.EnableGameObject(CardSellInfos.AlertMessagePanel, _showAlert);
    }
}
