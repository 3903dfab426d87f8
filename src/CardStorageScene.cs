/*
 * Shows the card storage screen: the stored cards, the cards being chosen for moving in or out,
 * and the controls to confirm, cancel, sort or extend storage. Awake builds the grid from any
 * selection made in the card list scene, and Start asks the server for the storage contents unless
 * a selection is pending. Server replies flow through InitData, which refills the shared storage
 * list and then redraws the grid, the bottom bar and the cost labels. The card list scene and this
 * screen share the selection through the setup data on PersistentScene.Static; its Type field
 * picks the mode both scenes use. The storage size and whether money extensions are used up are
 * kept in static fields, so their values carry over when this scene is loaded again.
 */
using UnityEngine;
using Shared.DataClass;
using Shared;
using Shared.Helper;

public class CardStorageScene : BaseScene
{
	/// <summary>
	/// Storage capacity in slots. InitData sets it to 5 plus the extension count from the server,
	/// so 10 extensions give 15. It also sets how many placeholder slots are drawn and whether the
	/// extend button stays enabled.
	/// </summary>
	public static int MaxStorageCount = 5;

    public CardStorageInfoContainer CardStorageInfos;
    /// <summary>
    /// Only used inside AddEmptyComponents while it creates placeholder objects.
    /// </summary>
    private UIManualButtonOffset _addButtonOffset;

    /// <summary>
    /// The order of these values must match CardStorageInfos.BottomModeObjects, because
    /// SetCurrentBottomMode shows the object whose index equals the mode.
    /// </summary>
    private enum BottomMode
    {
        Basic,
        GetIn,
        GetOut,
    }

    /// <summary>
    /// The order of these values must match CardStorageInfos.CardArrangeButtonObjects, because
    /// ChangeArrangeButtonState shows only the button whose index equals the current mode.
    /// </summary>
    private enum ArrangeMode
    {
        Grade,
        Time,
    }
    private ArrangeMode _currentArrangeButtonState = ArrangeMode.Grade;
	
	/// <summary>
	/// The last "stored / capacity" text. Awake puts it back on the label at once, so the count
	/// shows before the server replies.
	/// </summary>
	private static string _storageCountText;
    /// <summary>
    /// Set from every list and extend reply. When true, the extend cost is shown and asked for in
    /// cash from an item entry, with the gem icon. When false, the common table's money cost is
    /// used, with the money icon.
    /// </summary>
    private static bool _storageExtendUsingMoneyComplete;

    /// <summary>
    /// Marked serializable so the scene's inspector can fill in these references.
    /// </summary>
    [System.Serializable]
    public class CardStorageInfoContainer
    {
        public GameObject AddCardTemplate;
        public UILabel StorageCountLabel;
        public UILabel CurrentMoneyLabel;
        public UILabel ResultMoneyLabel;
        public UILabel ExtendValueLabel;
        public UILabel ExtendLabel;
        public GameObject MoneyIcon;
        public GameObject GemIcon;

        public Vector3 CardSize;
        public GameNotice CardListPanel; 
        public GameObject CardPanel; 
        public UIGrid CardListGrid;
        public UIDraggablePanel CardListDragPanel;
        public GameObject[] BottomModeObjects;
        public UIButtonController CardGetInButton;
        public UIButtonController CardGetOutButton;
        public GameObject CardGetInHighlightButton;
        public GameObject CardGetOutHighlightButton;
        public UIButtonController BasicExtendStorageButton;
        public UIButtonController GetInCancelButton;
        public UIButtonController GetInOkButton;
        public UIButtonController GetOutCancelButton;
        public UIButtonController GetOutOkButton;
        public GameObject CardArrangeButtonPanel;
        public GameObject[] CardArrangeButtonObjects;
    }

    /// <summary>
    /// Holds the real card thumbnails now in the grid, not the placeholders. Selection costs and
    /// the slot indices sent to the server are read from this list.
    /// </summary>
    private System.Collections.Generic.List<ThumbnailTemplateComponent> _storageCardTemplateList = new System.Collections.Generic.List<ThumbnailTemplateComponent>();

    private void Awake()
	{
		// Awake also hides the add-slot template, because it is only cloned by AddEmptyComponents.
		// It enables every button and registers the click handlers, then shows the cached count
		// text. Last, it builds the grid from any selection made in the card list scene.
		if(BaseStatTemplateComponent!=null)BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        UIHelper.EnableGameObject(CardStorageInfos.ResultMoneyLabel, true);
        UIHelper.EnableGameObject(CardStorageInfos.AddCardTemplate, false);
        CardStorageInfos.GetInCancelButton.SetButtonEnable(true);
        CardStorageInfos.GetInOkButton.SetButtonEnable(true);
        CardStorageInfos.GetOutCancelButton.SetButtonEnable(true);
        CardStorageInfos.GetOutOkButton.SetButtonEnable(true);
        CardStorageInfos.BasicExtendStorageButton.SetButtonEnable(true);
        CardStorageInfos.CardGetInButton.SetButtonEnable(true);
        CardStorageInfos.CardGetOutButton.SetButtonEnable(true);
        UIHelper.EnableGameObject(CardStorageInfos.CardGetInHighlightButton, false);
        UIHelper.EnableGameObject(CardStorageInfos.CardGetOutHighlightButton, false);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.CardGetInButton.ButtonEnable, gameObject, OnClickCardGetIn);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.CardGetOutButton.ButtonEnable, gameObject, OnClickCardGetOut);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.BasicExtendStorageButton.ButtonEnable, gameObject, OnClickExtendStorage);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.GetInCancelButton.ButtonEnable, gameObject, OnClickCancel);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.GetInOkButton.ButtonEnable, gameObject, OnClickConfirmStorageIn);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.GetOutCancelButton.ButtonEnable, gameObject, OnClickCancel);
        UIHelper.RegisterUIButtonHandler(CardStorageInfos.GetOutOkButton.ButtonEnable, gameObject, OnClickConfirmStorageOut);
        foreach (GameObject button in CardStorageInfos.CardArrangeButtonObjects)
        {
            UIHelper.RegisterUIButtonHandler(button, gameObject, OnClickArrangeButton);
        }

		// Skipped when the text was never set, so the label keeps its scene value until the first
		// server reply.
		if (string.IsNullOrEmpty(_storageCountText) == false) UIHelper.SetUiLabelText(CardStorageInfos.StorageCountLabel, _storageCountText);

		RefreshOverall();
	}

    private void Start()
    {
        // When the scene is returning from the card list with cards picked for the matching mode,
        // Start keeps the selection Awake drew and makes no request. Otherwise it resets the mode
        // to None and loads the storage from the server, which replaces the grid.
        var subType = PersistentScene.Static.CardListSetupData.Type;
        if ((subType == CardListScene.CardListInfoSubType.GetInStorage && PersistentScene.Static.CardListSetupData.SelectedCardList.Count > 0) ||
            (subType == CardListScene.CardListInfoSubType.GetOutStorage && PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Count > 0))
        {
            return;
        }

        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
        RequestCardStorageList();
    }
	
	private void Update()
	{
		
	}
	
	public override void OnMoved ()
	{
		BaseMenuTemplateComponent.UpdateHudState();
	}
	
	/// <summary>
	/// Keeps the current money label in step with the account whenever the money stat changes.
	/// </summary>
	public override void OnStatModified (StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		base.OnStatModified (statType, isInitial, value, modifiedAmount);
		switch (statType)
		{
            case StatType.Money :
                UIHelper.SetUiLabelText(CardStorageInfos.CurrentMoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
                break;
		}
	}
	
    private void OnClickStorageAdd()
    {
    }
	
    private void OnClickCardGetIn()
    {
        ShowCardListScene(CardListScene.CardListInfoSubType.GetInStorage);
    }
    private void OnClickCardGetOut()
    {
        ShowCardListScene(CardListScene.CardListInfoSubType.GetOutStorage);
    }
    /// <summary>
    /// Asks for confirmation before extending storage. The message always quotes 5 slots. Its price
    /// is either the cash value of item 303 or the common table's first money cost, depending on
    /// the cached flag. If the item entry is missing in cash mode, the click does nothing.
    /// </summary>
    private void OnClickExtendStorage()
    {
        string message = string.Empty;
        if (_storageExtendUsingMoneyComplete)
        {
            var itemData = PersistentScene.Static.ItemDataManager.GetItemData(303);
            if (itemData == null) return;

            message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_CONFIRM_EXTEND_CASH,
                                      "count", 5,
                                    "cash", itemData.Cash);
        }
        else
        {
            message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_CONFIRM_EXTEND_MONEY,
                                        "count", 5,
                                        "gold", PersistentScene.Static.CommonDataManager.CommonTableData.CardStorage_Extend_First_Money_Cost);
        }

        PersistentScene.Static.ShowConfirmPopup(message, () =>
        {
            RequestCardStorageExtend();
        }, null);
    }

    /// <summary>
    /// Cancelling drops the mode back to None and reloads the storage. The reply rebuilds the grid
    /// with the stored cards and the placeholders.
    /// </summary>
    private void OnClickCancel()
    {
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
        RequestCardStorageList();
    }

    /// <summary>
    /// Sums the storage fee of each selected card from its rarity, using the same rule
    /// RefreshDataInfo uses for the label. For example, two cards priced 100 and 250 ask to confirm
    /// 350. If the total is zero or less, as with an empty selection, no popup is shown.
    /// </summary>
    private void OnClickConfirmStorageIn()
    {
        int totalCost = 0;

        foreach (var cardThumbnailComponent in _storageCardTemplateList)
        {
            totalCost += MoneyCalculator.GetStorageValue(cardThumbnailComponent.CardData.Rarity, PersistentScene.Static.CommonDataManager.CommonTableData);
        }

        if (totalCost <= 0) return;
        string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_CONFIRM_GETIN, "gold", totalCost);
        PersistentScene.Static.ShowConfirmPopup(message, () =>
        {
            RequestCardStorageAdd();
        }, null);
    }

    private void OnClickConfirmStorageOut()
    {
        string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_CONFIRM_GETOUT);
        PersistentScene.Static.ShowConfirmPopup(message, () =>
        {
            RequestCardStorageRemove();
        }, null);
    }

    /// <summary>
    /// Shows only the arrange button that matches the current mode. It sorts a copy of the shared
    /// storage list, so the shared list keeps its order, then builds the grid from the sorted copy.
    /// Because the mode is None at these times, BuildBurnCardImage also adds the empty
    /// placeholders.
    /// </summary>
    private void ChangeArrangeButtonState()
    {
        for (var i = 0; i < CardStorageInfos.CardArrangeButtonObjects.Length; ++i)
        {
            var button = CardStorageInfos.CardArrangeButtonObjects[i];
            UIHelper.EnableGameObject(button, i == (int)_currentArrangeButtonState);
        }

        var infoList = new System.Collections.Generic.List<UserCardStorageInfo>(PersistentScene.Static.UserCardStorageInfoList);
        if (_currentArrangeButtonState == ArrangeMode.Grade)
        {
            infoList.Sort((a, b) => UserCardStorageInfoList.ComparerByCardStorageRarity(a, b));
        }
        else if (_currentArrangeButtonState == ArrangeMode.Time)
        {
            infoList.Sort((a, b) => UserCardStorageInfoList.ComparerByCardStorageTimeOrder(a, b));
        }

        var data = new System.Collections.Generic.List<MixCardData>();
        foreach (var info in infoList)
        {
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(info.UserCardInfo.CardNumber);
            var mixData = new MixCardData(info.UserCardInfo, cardData, BoostCheckType.CheckPersistent);
            data.Add(mixData);
        }
        BuildBurnCardImage(data);
    }

    /// <summary>
    /// Toggles between the two sort modes; any value other than Grade becomes Grade.
    /// </summary>
    private void OnClickArrangeButton()
    {
        if (_currentArrangeButtonState == ArrangeMode.Grade)
        {
            _currentArrangeButtonState = ArrangeMode.Time;
        }
        else
        {
            _currentArrangeButtonState = ArrangeMode.Grade;
        }
        ChangeArrangeButtonState();
    }
    /// <summary>
    /// Opens the detail popup only for thumbnails that carry a card number above zero.
    /// </summary>
    private void OnViewCard(GameObject senderObject)
    {
        ThumbnailTemplateComponent component = senderObject.GetComponent<ThumbnailTemplateComponent>();

        if (component != null && component.UserCardInfo.CardNumber > 0)
        {
            PersistentScene.Static.ShowCardDetailPopup(component.UserCardInfo);
        }
    }
    /// <summary>
    /// Both selections are cleared and then filled again from the current grid. The list chosen
    /// depends on the mode active before the switch, so the picker opens with the cards already
    /// chosen for that mode. For example, three cards picked for get-in go back into
    /// CardListSetupData as three slots. The new subtype is set only after that loop, because the
    /// loop reads the old one.
    /// </summary>
    private void ShowCardListScene(CardListScene.CardListInfoSubType subType)
    {
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Clear();

        foreach (var cardThumbnailComponent in _storageCardTemplateList)
        {
            if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.GetInStorage)
            {
                PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(cardThumbnailComponent.UserCardInfo));
            }
            else if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.GetOutStorage)
            {
                PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Add(new CardSlotInfo(cardThumbnailComponent.UserCardInfo));
            }
        }

        PersistentScene.Static.CardListSetupData.Type = subType;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// Rebuilds the grid from the pending selection. Get-in slots are looked up in the owned-card
    /// list and get-out slots in the storage list. A slot is dropped if it no longer exists, has no
    /// card data, or fails the validity check for its mode. With the mode None, nothing is added to
    /// the list, so the grid shows only placeholders.
    /// </summary>
    private void RefreshOverall()
    {
        PersistentScene.Static.CardStorageListSetupData.CheckCardValid(false);
        
        var cardDataList = new System.Collections.Generic.List<MixCardData>();

        var type = PersistentScene.Static.CardListSetupData.Type;
        if (type == CardListScene.CardListInfoSubType.GetInStorage)
        {
            foreach (var cardSlotInfo in PersistentScene.Static.CardListSetupData.SelectedCardList)
            {
                var checkUserInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotInfo.SlotIndex);
                if (checkUserInfo == null)
                {
                    continue;
                }
                
                var cardData = PersistentScene.Static.CardDataManager.GetCardData(checkUserInfo.CardNumber);
                if (cardData == null) continue;

                if (CardListInfoGetInStorage.IsValidCard(checkUserInfo, cardData) == CardListInfoSubBase.ValidType.Enable)
                {
                    cardDataList.Add(new MixCardData(checkUserInfo, cardData, BoostCheckType.CheckPersistent));
                }
            }
        }
        else if (type == CardListScene.CardListInfoSubType.GetOutStorage)
        {
            foreach (var cardSlotInfo in PersistentScene.Static.CardStorageListSetupData.SelectedCardList)
            {
                var checkUserInfo = PersistentScene.Static.UserCardStorageInfoList.GetInfo(cardSlotInfo.SlotIndex);
                if (checkUserInfo == null)
                {
                    continue;
                }

                var cardData = PersistentScene.Static.CardDataManager.GetCardData(checkUserInfo.UserCardInfo.CardNumber);
                if (cardData == null) continue;

                if (CardListInfoGetOutStorage.IsValidCard(checkUserInfo.UserCardInfo, cardData) == CardListInfoSubBase.ValidType.Enable)
                {
                    cardDataList.Add(new MixCardData(checkUserInfo.UserCardInfo, cardData, BoostCheckType.CheckPersistent));
                }
            }
        }

        BuildBurnCardImage(cardDataList);
        SetCurrentBottomMode(cardDataList.Count);
        RefreshDataInfo();
    }

    /// <summary>
    /// The bar shows get-in or get-out controls only when at least one card is counted and the mode
    /// matches. Any other case, including a stored-card count passed while the mode is None, falls
    /// back to Basic.
    /// </summary>
    private void SetCurrentBottomMode(int selectedCardCount)
    {
        var type = PersistentScene.Static.CardListSetupData.Type;
        var curntBottomMode = BottomMode.Basic;
        if (selectedCardCount > 0)
        {
            switch (type)
            {
                case CardListScene.CardListInfoSubType.GetInStorage:
                    curntBottomMode = BottomMode.GetIn;
                    break;
                case CardListScene.CardListInfoSubType.GetOutStorage:
                    curntBottomMode = BottomMode.GetOut;
                    break;
            }
        }

        for (var i = 0; i < CardStorageInfos.BottomModeObjects.Length; ++i)
        {
            UIHelper.EnableGameObject(CardStorageInfos.BottomModeObjects[i], i == (int)curntBottomMode);
        }

        if (curntBottomMode == BottomMode.Basic)
        {
            // The extend button stays enabled while capacity is at most 195, so with 195 slots it
            // can still be pressed.
            CardStorageInfos.BasicExtendStorageButton.SetButtonEnable(MaxStorageCount <= 195);
        }

        UIHelper.EnableGameObject(CardStorageInfos.GemIcon, _storageExtendUsingMoneyComplete);
        UIHelper.EnableGameObject(CardStorageInfos.MoneyIcon, _storageExtendUsingMoneyComplete == false);
        if (_storageExtendUsingMoneyComplete)
        {
            var itemData = PersistentScene.Static.ItemDataManager.GetItemData(303);
            if (itemData != null) UIHelper.SetUiLabelText(CardStorageInfos.ExtendValueLabel, string.Format("x{0:#,##0}", itemData.Cash));
        }
        else
        {
            UIHelper.SetUiLabelText(CardStorageInfos.ExtendValueLabel, string.Format("x{0:#,##0}", PersistentScene.Static.CommonDataManager.CommonTableData.CardStorage_Extend_First_Money_Cost));
        }
        
        // Run after the value text is set, so the two labels are placed using the new text.
        UIHelper.ConcateUiLabelPosition(CardStorageInfos.ExtendValueLabel, 2, CardStorageInfos.ExtendLabel);
    }

    /// <summary>
    /// Adds one placeholder for each free slot. For example, capacity 8 with 3 cards adds 5.
    /// Clearing _addButtonOffset at the end of each pass makes the next pass create a new object
    /// instead of reusing the last one.
    /// </summary>
    private void AddEmptyComponents()
    {
        for (int i = 0; i < MaxStorageCount - _storageCardTemplateList.Count; ++i)
        {
            if (_addButtonOffset == null)
            {
                _addButtonOffset = UIHelper.AddListObject<UIManualButtonOffset>(CardStorageInfos.AddCardTemplate, CardStorageInfos.CardListGrid);
            }

            _addButtonOffset = null;
        }
    }

    /// <summary>
    /// Clears the grid and the thumbnail list, then builds one thumbnail for each card. An entry is
    /// skipped when its object or its thumbnail component cannot be made. Each thumbnail stores its
    /// card info and opens the detail popup when tapped. Placeholders are added only outside a
    /// move-in or move-out selection. RefreshDrag runs last so the draggable panel measures the
    /// final contents.
    /// </summary>
    private void BuildBurnCardImage(System.Collections.Generic.IEnumerable<MixCardData> evolveCardDataList)
    {
        UIHelper.ClearListObjectComponent(CardStorageInfos.CardListGrid);
        _storageCardTemplateList.Clear();

        foreach (var cardData in evolveCardDataList)
        {
            var buildCardInfo = new BuildCardInfo(cardData.UserCardInfo, cardData.CardData, CardStorageInfos.CardSize, CardStorageInfos.CardListGrid.transform, CardStorageInfos.CardListDragPanel);
            GameObject newGameObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

            if (newGameObject == null)
            {
                continue;
            }

            ThumbnailTemplateComponent cardComponent = newGameObject.GetComponent<ThumbnailTemplateComponent>();

            if (cardComponent == null)
            {
                continue;
            }

            cardComponent.UserCardInfo = cardData.UserCardInfo;
            cardComponent.CardData = cardData.CardData;

            UIHelper.RegisterUIButtonHandler(newGameObject, gameObject, OnViewCard);

            _storageCardTemplateList.Add(cardComponent);
        }

        if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.None)
        {
            AddEmptyComponents();
        }

        UIHelper.RefreshDrag(CardStorageInfos.CardListGrid);
    }

    /// <summary>
    /// Sets the move buttons, highlights, arrange panel and cost label from the thumbnails and the
    /// mode. An empty grid or the None mode enables both move buttons and shows the arrange panel.
    /// The get-in and get-out modes disable the other direction, highlight their own button and
    /// hide sorting.
    /// </summary>
    private void RefreshDataInfo()
    {
		UIHelper.EnableGameObject(CardStorageInfos.CardPanel, true);
		
        if (_storageCardTemplateList.Count <= 0)
        {
			UIHelper.SetUiLabelText(CardStorageInfos.ResultMoneyLabel, "-");
            CardStorageInfos.CardGetInButton.SetButtonEnable(true);
            CardStorageInfos.CardGetOutButton.SetButtonEnable(true);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetInHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetOutHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardArrangeButtonPanel, true);
        }
        else if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.GetInStorage)
        {
            // Only get-in shows a price. Each card's fee comes from its rarity and the common
            // table, and the total is shown with thousands separators, such as 1,250.
            var totalCost = 0;
            foreach (var cardThumbnailComponent in _storageCardTemplateList)
            {
                totalCost += MoneyCalculator.GetStorageValue(cardThumbnailComponent.CardData.Rarity, PersistentScene.Static.CommonDataManager.CommonTableData);
            }

            CardStorageInfos.CardGetOutButton.SetButtonEnable(false);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetInHighlightButton, true);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetOutHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardArrangeButtonPanel, false);
            UIHelper.SetUiLabelText(CardStorageInfos.ResultMoneyLabel, string.Format("{0:#,##0}", totalCost));
        }
        else if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.GetOutStorage)
        {
            CardStorageInfos.CardGetInButton.SetButtonEnable(false);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetInHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetOutHighlightButton, true);
            UIHelper.EnableGameObject(CardStorageInfos.CardArrangeButtonPanel, false);
			UIHelper.SetUiLabelText(CardStorageInfos.ResultMoneyLabel, "-");
		}
        else
        {
            CardStorageInfos.CardGetInButton.SetButtonEnable(true);
            CardStorageInfos.CardGetOutButton.SetButtonEnable(true);
            UIHelper.SetUiLabelText(CardStorageInfos.ResultMoneyLabel, "-");
            UIHelper.EnableGameObject(CardStorageInfos.CardGetInHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardGetOutHighlightButton, false);
            UIHelper.EnableGameObject(CardStorageInfos.CardArrangeButtonPanel, true);
        }
    }

	/// <summary>
	/// A null array leaves every state unchanged. The count label uses the array length before
	/// entries with no card data are dropped, so an array of 4 shows "4 / capacity" even if one
	/// entry is skipped. The shared storage list is refilled before ChangeArrangeButtonState, which
	/// redraws the grid from that list.
	/// </summary>
	private void InitData(UserCardStorageInfo[] userCardStorageInfos, int extendCardStorageCount)
	{
		if (userCardStorageInfos == null) return;

        MaxStorageCount = 5 + extendCardStorageCount;
        _storageCountText = string.Format("{0} / {1}", userCardStorageInfos.Length, MaxStorageCount);
        UIHelper.SetUiLabelText(CardStorageInfos.StorageCountLabel, _storageCountText);
		
        PersistentScene.Static.UserCardStorageInfoList.ClearInfoList();
        foreach (var info in userCardStorageInfos)
        {
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(info.UserCardInfo.CardNumber);
            if (cardData == null) continue;
            
            PersistentScene.Static.UserCardStorageInfoList.AddInfo(info);
        }

        ChangeArrangeButtonState();
        SetCurrentBottomMode(userCardStorageInfos.Length);
        RefreshDataInfo();
	}

    /// <summary>
    /// The flag is stored before InitData because SetCurrentBottomMode, reached through InitData,
    /// reads it to pick the icons and the cost. On failure, an error popup is shown. If the error
    /// code is ContentStop, the scene goes back to the previous one when the popup is closed.
    /// </summary>
    private void RequestCardStorageList()
    {
        PersistentScene.RequestToServer<Shared.Storage.Request, Shared.Storage.Response>(null, response =>
        {
            _storageExtendUsingMoneyComplete = response.CardStorageExtendUsingMoneyComplete;
            InitData(response.UserCardStorageInfos, response.CardStorageAddedCount);
        }, response =>
        {
            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(message,
                                                        () =>
                                                        {
                                                            if (response.BaseErrorCode == Shared.BaseSocketItem.BaseErrorCode.ContentStop)
                                                            {
                                                                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                                                            }
                                                        });
        }, PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Slot indices of the cards now shown, in grid order. Thumbnails without user card info are
    /// skipped, and placeholders are not in this list.
    /// </summary>
    private int[] GetSelectedCardIndexList()
    {
        var list = new System.Collections.Generic.List<int>();

        foreach (var thumbnail in _storageCardTemplateList)
        {
            if (thumbnail.UserCardInfo == null) continue;
            list.Add(thumbnail.UserCardInfo.SlotIndex);
        }

        return list.ToArray();
    }

    /// <summary>
    /// Sends the selected slots to storage. The local state changes only when the completion popup
    /// is closed. Then the mode and the get-in selection are reset, and each slot index in the
    /// returned storage is removed from the owned-card list. The card count stat is then set, the
    /// money is updated, and the grid is rebuilt from the returned storage.
    /// </summary>
    private void RequestCardStorageAdd()
    {
        var request = new Shared.StorageAdd.Request();
        request.CardSlotIndexList = GetSelectedCardIndexList();

        PersistentScene.RequestToServer<Shared.StorageAdd.Request, Shared.StorageAdd.Response>(request, response =>
        {
            string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_GETIN_COMPLETE);
            PersistentScene.Static.ShowGeneralPopup(message, () =>
            {
                PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
                PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();

                if (response.UserCardStorageInfos != null)
                {
                    foreach (var info in response.UserCardStorageInfos)
                    {
                        PersistentScene.Static.UserCardInfoList.RemoveInfo(info.UserCardInfo.SlotIndex);
                    }
                    PersistentScene.Static.SetStat(StatType.CardCount, 0);
                }
                PersistentScene.Static.SetStat(StatType.Money, response.CurrentMoney);
                InitData(response.UserCardStorageInfos, response.CardStorageAddedCount);
            }, false);
        });
    }

    /// <summary>
    /// Takes the selected slots out of storage. The returned cards are added back to the owned-card
    /// list when the completion popup is closed, and then the screen is rebuilt from the remaining
    /// storage. Money is not changed here.
    /// </summary>
    private void RequestCardStorageRemove()
    {
        var request = new Shared.StorageRemove.Request();
        request.CardSlotIndexList = GetSelectedCardIndexList();

        PersistentScene.RequestToServer<Shared.StorageRemove.Request, Shared.StorageRemove.Response>(request, response =>
        {
            string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_GETOUT_COMPLETE);
            PersistentScene.Static.ShowGeneralPopup(message, () =>
            {
                PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
                PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Clear();

                if (response.AddedUserCardInfos != null)
                {
                    foreach (var info in response.AddedUserCardInfos)
                    {
                        PersistentScene.Static.UserCardInfoList.AddInfo(info);
                    }

                    PersistentScene.Static.SetStat(StatType.CardCount, 0);
                }
                InitData(response.UserCardStorageInfos, response.CardStorageAddedCount);

            }, false);
        });
    }

    /// <summary>
    /// After a successful extension, the cash, free cash and money stats are set from the reply.
    /// The money-complete flag is updated before InitData, so the new capacity and the new extend
    /// price and icon are drawn together.
    /// </summary>
    private void RequestCardStorageExtend()
    {
        var request = new Shared.StorageExtend.Request();

        PersistentScene.RequestToServer<Shared.StorageExtend.Request, Shared.StorageExtend.Response>(request, response =>
        {
            string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.STORAGE_EXTEND_COMPLETE);
            PersistentScene.Static.ShowGeneralPopup(message, () =>
            {
                PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
                PersistentScene.Static.CardStorageListSetupData.SelectedCardList.Clear();

                PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
                PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);

                _storageExtendUsingMoneyComplete = response.CardStorageExtendUsingMoneyComplete;
                InitData(response.UserCardStorageInfos, response.CardStorageAddedCount);
            }, false);
        });
    }
}
