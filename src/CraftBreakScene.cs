/*
 * Drives a card-breaking screen where the player gathers owned cards, sees each card's break cost,
 * the total cost and the expected material yield, then confirms to send the cards' slot indices to
 * the server. The selection is picked in the card list scene and carried both ways through the
 * shared CardListSetupData. Here it lives in _selectedCardTemplateList, which the cost labels, the
 * expectation grid, the add tile and the request all read. On success the response updates local
 * items, cards and money, and a result popup lists the gained materials. Closing that popup resets
 * the selection area. A side panel listing the owned materials slides in and out by tween.
 */
using Shared;
using Shared.CraftBreak;
using Shared.Helper;
using Shared.DataClass;
using Shared.ClientTextKey;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Util;

public class CraftBreakScene : BaseScene
{
    /// <summary>
    /// Serializable so these view references can be assigned in the Unity inspector through the
    /// public SceneInfos field.
    /// </summary>
    [Serializable]
    public class SceneInfoContainer
    {
        public UILabel MoneyLabel;

        public UILabel CostLabel;

        public UIButtonController OkButton;
        public UIButtonController MaterialListButton;        
        public UIButtonController MaterialListCloseButton;
        /// <summary>
        /// X position where the material panel rests while hidden; opening tweens from here to 0,
        /// closing tweens from 0 back to here.
        /// </summary>
        public float MaterialPanelOffset;
        /// <summary>
        /// Duration passed to UITweener.Begin for both slide directions.
        /// </summary>
        public float MaterialSlideTime;

        public GameObject MaterialRoot;
        public GameObject LeftSideMaterialArea;
        /// <summary>
        /// The template object stays hidden from Awake on and only serves as the source that
        /// AddListObject uses to fill the grid; the other templates below are handled the same way.
        /// </summary>
        public GameObject CraftMaterialTemplate;
        public UIGrid CraftMaterialGrid;
        public GameObject CraftMaterialNoneLabel;
        
        public Vector3 CardSize;
        public GameObject SelectedCardTemplate;
        public GameObject AddCardTemplate;
        public GameObject CardAreaObject;
        public GameObject CardAddButton;

        public GameObject SelectedCardListPanel;
        public UIGrid SelectedCardListGrid;
        public UILabel CardCountLabel;

        public GameObject ResultPopup;
        public GameObject ResultPopupButtonOk;
        public GameObject ResultPopupCraftMaterialTemplate;
        public UIGrid ResultPopUpCraftMaterialGrid;
        public GameObject ExpectCraftMaterialTemplate;
        public UIGrid ExpectCraftMaterialGrid;
    }

    public SceneInfoContainer SceneInfos;

    /// <summary>
    /// Working selection, one thumbnail component per card to break. BuildBurnCardImage rebuilds
    /// it, OnClickSelectedCard removes entries and PostClosePopup empties it.
    /// </summary>
    private List<CardThumbListTemplateComponent> _selectedCardTemplateList = new List<CardThumbListTemplateComponent>();
    /// <summary>
    /// Add-card tile inside the selected-card grid, created once by ManageAddButton and then
    /// reused.
    /// </summary>
    private UIManualButtonOffset _addButtonOffset = null;

    /// <summary>
    /// Only a money change updates a label here; for example 1234567 is shown as "1,234,567" and 0
    /// as "0".
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            case StatType.Money:
                UIHelper.SetUiLabelText(SceneInfos.MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
                break;
        }
    }

    /// <summary>
    /// RefreshOverall must run before RefreshExpectMaterial because the expectation is computed
    /// from _selectedCardTemplateList, which RefreshOverall fills through BuildBurnCardImage.
    /// </summary>
    private void Awake()
    {
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        UIHelper.RegisterUIButtonHandler(SceneInfos.CardAddButton, gameObject, OnClickCardAdd);
        UIHelper.RegisterUIButtonHandler(SceneInfos.OkButton.ButtonEnable, gameObject, OnClickBreak);
        UIHelper.RegisterUIButtonHandler(SceneInfos.MaterialListButton.ButtonEnable, gameObject, OnClickMaterialList);
        UIHelper.RegisterUIButtonHandler(SceneInfos.ResultPopupButtonOk, gameObject, OnClickResultOk);
        UIHelper.RegisterUIButtonHandler(SceneInfos.MaterialListCloseButton.ButtonEnable, gameObject, OnCraftMaterialListClose);

        UIHelper.EnableGameObject(SceneInfos.CraftMaterialTemplate, false);
        UIHelper.EnableGameObject(SceneInfos.SelectedCardListPanel, false);
        UIHelper.EnableGameObject(SceneInfos.AddCardTemplate, false);
        UIHelper.EnableGameObject(SceneInfos.SelectedCardTemplate, false);
        UIHelper.EnableGameObject(SceneInfos.ExpectCraftMaterialTemplate, false);

        InitResultOkPopup();
        RefreshHaveMaterial();

        RefreshOverall();
        RefreshExpectMaterial();

        // The material side area starts hidden and is shown only while the panel is opening or
        // open.
        UIHelper.EnableGameObject(SceneInfos.LeftSideMaterialArea, false);

        // The list button can be pressed only when master data defines at least one craft material
        // item, whether or not the player owns any.
        SceneInfos.MaterialListButton.SetButtonEnable(PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial).Count > 0);
        UIHelper.EnableGameObject(SceneInfos.MaterialListButton, true);
        SceneInfos.MaterialListCloseButton.SetButtonEnable(true);
    }

    private void Start()
    {
    }

    /// <summary>
    /// Rebuilds the owned-material list with one entry for every craft material in master data,
    /// including ones the player has none of. Each entry shows owned / MaxStack, for example "3 /
    /// 99", and is shaded when the owned count is 0.
    /// </summary>
    private void RefreshHaveMaterial()
    {
        UIHelper.ClearListObjectComponent(SceneInfos.CraftMaterialGrid);

        var count = 0;

        var itemDatas = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial);
        foreach (var itemData in itemDatas)
        {
            var userItemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(itemData.Number);

            var template =
                UIHelper.AddListObject<CraftMaterialTemplateComponent>(SceneInfos.CraftMaterialTemplate, SceneInfos.CraftMaterialGrid);
            // A template that fails to create is skipped and not counted, so the none label
            // reflects only the entries actually shown.
            if (template == null)
            {
                continue;
            }
            template.ItemData = itemData;
            UIHelper.RegisterUIButtonHandler(template, gameObject, OnClickMaterial);
            UIHelper.SetUiLabelText(template.NameLabel, itemData.Name);
            UIHelper.SetUiLabelText(template.CountLabel, string.Format("{0} / {1}", userItemCount, itemData.MaxStack));
            UIHelper.EnableGameObject(template.ShadePanel, userItemCount == 0);

            var obj = PersistentScene.Static.BuildItemImage(itemData, template.ThumbSize, template.ThumbPosition.transform);
            var component = obj.GetComponent<ItemImageComponent>();
            component.EnableBackground(false);

            count++;
        }

        UIHelper.EnableGameObject(SceneInfos.CraftMaterialNoneLabel, count <= 0);
    }

    /// <summary>
    /// Shared tap handler for entries in the owned, expected and result grids; it shows the tapped
    /// item's ResultText in a general popup.
    /// </summary>
    private void OnClickMaterial(GameObject senderObject)
    {
        if (senderObject == null)
        {
            return;
        }

        var craftMaterialTemplate = senderObject.GetComponent<CraftMaterialTemplateComponent>();
        if (craftMaterialTemplate == null)
        {
            return;
        }

        PersistentScene.Static.ShowGeneralPopup(craftMaterialTemplate.ItemData.ResultText);
    }

    /// <summary>
    /// Resolves the shared selection into card data. If the selection was not set up for
    /// CraftBreak, it is ignored and the scene starts with no cards. A slot whose user card or card
    /// data cannot be found is dropped without a message.
    /// </summary>
    private void RefreshOverall()
    {
        PersistentScene.Static.CardListSetupData.CheckCardValid();
        var userCardInfos = new List<MixCardData>();

        if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.CraftBreak)
        {
            foreach (var selectedCard in PersistentScene.Static.CardListSetupData.SelectedCardList)
            {
                var userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(selectedCard.SlotIndex);
                if (userCardInfo == null)
                {
                    continue;
                }

                var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if (cardData == null)
                {
                    continue;
                }

                userCardInfos.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
            }
        }

        BuildBurnCardImage(userCardInfos);
        RefreshDataInfo();
    }

    /// <summary>
    /// Clears the grid and the local list, then creates one thumbnail per card. The template root
    /// and its Thumbnail both route to OnClickSelectedCard, so tapping either one removes the card.
    /// </summary>
    private void BuildBurnCardImage(IEnumerable<MixCardData> selectedCardDataList)
    {
        UIHelper.ClearListObjectComponent(SceneInfos.SelectedCardListGrid);
        _selectedCardTemplateList.Clear();

        foreach (var selectedCardData in selectedCardDataList)
        {
            var template =
                UIHelper.AddListObject<CardThumbListTemplateComponent>(SceneInfos.SelectedCardTemplate, SceneInfos.SelectedCardListGrid);
            if (template == null)
            {
                continue;
            }

            template.UserCardInfo = selectedCardData.UserCardInfo;
            template.CardData = selectedCardData.CardData;
            var buildCardInfo =
                new BuildCardInfo(selectedCardData.UserCardInfo, selectedCardData.CardData, template.ThumbScale, template.ThumbnailPosition.transform, null);
            PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

            UIHelper.SetUiLabelText(template.NameLabel, selectedCardData.CardData.GetFullName());
            UIHelper.SetUiLabelText(template.LevelLabel, selectedCardData.UserCardInfo.Level);

            template.SetGauge();
            template.Select(false);
            template.ButtonOffset.ResetPosition();

            UIHelper.RegisterUIButtonHandler(template.gameObject, gameObject, OnClickSelectedCard);
            UIHelper.RegisterUIButtonHandler(template.Thumbnail, gameObject, OnClickSelectedCard);

            _selectedCardTemplateList.Add(template);
        }

        // Runs after the list is filled so the add tile decision uses the final card count.
        ManageAddButton();
    }

    /// <summary>
    /// Switches between the empty card area and the list panel, enables OK only when at least one
    /// card is selected, and writes each card's price and the total.
    /// </summary>
    private void RefreshDataInfo()
    {
        var exist = _selectedCardTemplateList.Any();
        UIHelper.EnableGameObject(SceneInfos.CardAreaObject, !exist);
        UIHelper.EnableGameObject(SceneInfos.SelectedCardListPanel, exist);
        SceneInfos.OkButton.SetButtonEnable(exist);

        SceneInfos.MaterialListButton.SetButtonEnable(PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial).Count > 0);

        long totalCost = 0;
        var commonTable = PersistentScene.Static.CommonDataManager.CommonTableData;
        foreach (var template in _selectedCardTemplateList)
        {
            var breakRateData = PersistentScene.Static.CraftBreakRateDataManager.GetData(template.UserCardInfo.Level);
            // Rarity is 1-based: a rarity 1 card reads index 0 of both cost tables, so the tables
            // need one entry per rarity value.
            var typeIndex = template.CardData.Rarity - 1;

            // Each card's cost combines the default cost and level constant for its rarity with
            // the rate data for its level; the formula itself is in CraftCalculator.
            var cost =
                CraftCalculator.GetBreakCost(commonTable.CraftBreak_DefaultCost[typeIndex],
                                              commonTable.CraftBreak_LevelConst[typeIndex],
                                              breakRateData,
                                              template.UserCardInfo);
            UIHelper.SetUiLabelText(template.PriceLabel, string.Format("{0:#,##0}", cost));
            // The total is kept as long; for example, cards priced 1,200 and 3,500 give a cost
            // label of "4,700".
            totalCost += cost;
        }

        // The limit of 30 is written literally here and in ManageAddButton, so the two must change
        // together.
        UIHelper.SetUiLabelText(SceneInfos.CardCountLabel, string.Format("{0} / {1}", _selectedCardTemplateList.Count(), 30));
        UIHelper.SetUiLabelText(SceneInfos.CostLabel, string.Format("{0:#,##0}", totalCost));
    }

    /// <summary>
    /// Accepts either the list template or its thumbnail, since both are registered to this
    /// handler. A slot index still at -1 means neither component was found, and the tap is ignored.
    /// </summary>
    private void OnClickSelectedCard(GameObject templateGameObject)
    {
        if (templateGameObject == null)
        {
            return;
        }

        var cardSlotIndex = -1;
        var selectedCardTemplate = templateGameObject.GetComponent<CardThumbListTemplateComponent>();
        if (selectedCardTemplate != null)
        {
            cardSlotIndex = selectedCardTemplate.UserCardInfo.SlotIndex;
        }
        else
        {
            var carThumbComponent = templateGameObject.GetComponent<ThumbnailTemplateComponent>();
            if (carThumbComponent != null)
            {
                cardSlotIndex = carThumbComponent.UserCardInfo.SlotIndex;
            }
        }

        if (cardSlotIndex < 0)
        {
            return;
        }

        // The card is dropped from the local list and the shared SelectedCardList only when the
        // grid reports a removal. Dropping it from the shared list stops a later refresh from
        // bringing the card back.
        if (UIHelper.RemoveListObject<CardThumbListTemplateComponent>(SceneInfos.SelectedCardListGrid, component => component.UserCardInfo.SlotIndex == cardSlotIndex))
        {
            _selectedCardTemplateList.RemoveAll(template => template.UserCardInfo.SlotIndex == cardSlotIndex);

            var selectedCardData = PersistentScene.Static.CardListSetupData.SelectedCardList.Find(data => data.SlotIndex == cardSlotIndex);
            if (selectedCardData != null)
            {
                PersistentScene.Static.CardListSetupData.SelectedCardList.Remove(selectedCardData);
            }

            // The remaining buttons are reset because removing a card shifts the grid layout.
            foreach (var cardTemplate in _selectedCardTemplateList)
            {
                cardTemplate.ButtonOffset.ResetPosition();
            }
        }

        // These refreshes run even when nothing was removed, so the labels and expectation always
        // match the current list.
        ManageAddButton();
        RefreshDataInfo();
        RefreshExpectMaterial();
    }

    /// <summary>
    /// The add tile is created or repositioned only while the count is from 1 to 29. With zero
    /// cards the separate CardAreaObject and its add button are shown instead, and at 30 the tile
    /// is neither created nor repositioned.
    /// </summary>
    private void ManageAddButton()
    {
        if (_selectedCardTemplateList.Count > 0 && _selectedCardTemplateList.Count < 30)
        {
            if (_addButtonOffset == null)
            {
                _addButtonOffset = UIHelper.AddListObject<UIManualButtonOffset>(SceneInfos.AddCardTemplate, SceneInfos.SelectedCardListGrid);
                UIHelper.RegisterUIButtonHandler(_addButtonOffset.gameObject, gameObject, OnClickCardAdd);
            }

            _addButtonOffset.ResetPosition();
        }
    }

    /// <summary>
    /// Rewrites the shared selection from the local list and marks it as CraftBreak before leaving,
    /// so RefreshOverall reads the same cards back on return. The list is cleared first so cards
    /// removed here do not come back.
    /// </summary>
    private void OnClickCardAdd()
    {
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.CraftBreak;

        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        foreach (var template in _selectedCardTemplateList)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(template.UserCardInfo));
        }

        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// Chooses the stronger warning when any material is within 5 of its MaxStack, then asks for
    /// confirmation; RequestCraftBreak runs only if the player accepts.
    /// </summary>
    private void OnClickBreak()
    {
        var confirmMessage = UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_CONFIRM);
        var materialItems = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial);
        foreach (var itemData in materialItems)
        {
            var userItemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(itemData.Number);

            // かなり寄ってたら出すかもしれないので、差分を持っておく
            var diff = 5;
            // Example: with MaxStack 99, owning 94 gives 94 + 5 = 99, which reaches the limit and
            // selects the max warning, while owning 93 gives 98 and keeps the normal message. The
            // loop stops at the first match.
            if (userItemCount + diff >= itemData.MaxStack)
            {
                confirmMessage = UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_MAX_CONFIRM);
                break;
            }
        }

        PersistentScene.Static.ShowConfirmPopup(confirmMessage, RequestCraftBreak);
    }

    /// <summary>
    /// For each craft material, asks ExpectCraftBreak for the yield of the current selection.
    /// Materials with ExpectMax 0 are not listed. When IsExpect is set, the count is shown as a
    /// range such as "2~5" or a single value such as "3" when min and max are equal; otherwise both
    /// count labels are hidden.
    /// </summary>
    private void RefreshExpectMaterial()
    {
        UIHelper.ClearListObjectComponent(SceneInfos.ExpectCraftMaterialGrid);

        var itemDatas = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial);
        var userCardInfoList = _selectedCardTemplateList.Select(t => t.UserCardInfo).ToList();
        foreach (var itemData in itemDatas)
        {
            var expectInfo = ExpectCraftBreak.GetExpectCraftBreakInfo(itemData, userCardInfoList);
            if (expectInfo.ExpectMax == 0)
            {
                continue;
            }

            var template =
                UIHelper.AddListObject<CraftMaterialTemplateComponent>(SceneInfos.ExpectCraftMaterialTemplate, SceneInfos.ExpectCraftMaterialGrid);
            if (template == null)
            {
                continue;
            }
            template.ItemData = itemData;
            UIHelper.RegisterUIButtonHandler(template, gameObject, OnClickMaterial);
            UIHelper.SetUiLabelText(template.NameLabel, itemData.Name);
            if (expectInfo.IsExpect)
            {
                if (expectInfo.ExpectMin != expectInfo.ExpectMax)
                {
                    UIHelper.SetUiLabelText(template.CountLabel, string.Format("{0}~{1}", expectInfo.ExpectMin, expectInfo.ExpectMax));
                }
                else
                {
                    UIHelper.SetUiLabelText(template.CountLabel, string.Format("{0}", expectInfo.ExpectMin));
                }
            }
            else
            {
                UIHelper.EnableGameObject(template.CountLabel, false);
                UIHelper.EnableGameObject(template.CountUnitLabel, false);
            }

            var obj = PersistentScene.Static.BuildItemImage(itemData, template.ThumbSize, template.ThumbPosition.transform);
            var component = obj.GetComponent<ItemImageComponent>();
            component.EnableBackground(false);
        }
    }

    /// <summary>
    /// Both buttons are disabled while the panel slides in, so the player cannot start a second
    /// tween over this one; the close button is enabled again in OnFinishedMaterialList. The side
    /// area is shown at the start so it is visible during the slide.
    /// </summary>
    private void OnClickMaterialList()
    {
        SceneInfos.MaterialListButton.SetButtonEnable(false);
        SceneInfos.MaterialListCloseButton.SetButtonEnable(false);
        var tween = UITweener.Begin<TweenPosition>(SceneInfos.MaterialRoot, SceneInfos.MaterialSlideTime);
        tween.steeperCurves = true;
        tween.from = new Vector3(SceneInfos.MaterialPanelOffset, 0.0f, 0.0f);
        tween.to = new Vector3(0.0f, 0.0f, 0.0f);
        tween.method = UITweener.Method.EaseIn;
        tween.onFinished = OnFinishedMaterialList;

        UIHelper.EnableGameObject(SceneInfos.LeftSideMaterialArea, true);
        UIHelper.InitDrag(SceneInfos.CraftMaterialGrid);
    }

    private void OnFinishedMaterialList(UITweener tweenObject)
    {
        SceneInfos.MaterialListCloseButton.SetButtonEnable(true);
    }

    /// <summary>
    /// Both buttons stay disabled while the panel slides out. The list button is enabled again, and
    /// the side area hidden, only in OnFinishedMaterialListClose, so the panel stays visible until
    /// the slide ends.
    /// </summary>
    private void OnCraftMaterialListClose()
    {
        SceneInfos.MaterialListButton.SetButtonEnable(false);
        SceneInfos.MaterialListCloseButton.SetButtonEnable(false);
        var tween = UITweener.Begin<TweenPosition>(SceneInfos.MaterialRoot, SceneInfos.MaterialSlideTime);
        tween.steeperCurves = true;
        tween.from = new Vector3(0.0f, 0.0f, 0.0f);
        tween.to = new Vector3(SceneInfos.MaterialPanelOffset, 0.0f, 0.0f);
        tween.method = UITweener.Method.EaseOut;
        tween.onFinished = OnFinishedMaterialListClose;
    }

    private void OnFinishedMaterialListClose(UITweener tweenObject)
    {
        SceneInfos.MaterialListButton.SetButtonEnable(true);
        UIHelper.EnableGameObject(SceneInfos.LeftSideMaterialArea, false);
    }

    private void OnClickResultOk()
    {
        CloseResultOkPopup();
    }

    private void InitResultOkPopup()
    {
        UIHelper.EnableGameObject(SceneInfos.ResultPopup, false);
        UIHelper.EnableGameObject(SceneInfos.ResultPopupCraftMaterialTemplate, false);
    }

    /// <summary>
    /// Hides the popup and then resets the selection area through PostClosePopup, so the reset
    /// happens only once the player dismisses the result.
    /// </summary>
    private void CloseResultOkPopup()
    {
        UIHelper.EnableGameObject(SceneInfos.ResultPopup, false);
        UIHelper.EnableGameObject(SceneInfos.ResultPopupCraftMaterialTemplate, false);
        PostClosePopup();
    }

    /// <summary>
    /// Adds one entry for each reward with a positive Count and a known item; entries are never
    /// shaded because the items were just gained.
    /// </summary>
    private void MakeMaterialResultPopup(IEnumerable<RewardItemData> rewardItems)
    {
        UIHelper.ClearListObjectComponent(SceneInfos.ResultPopUpCraftMaterialGrid);

        foreach (var addedItemData in rewardItems)
        {
            if (addedItemData.Count <= 0)
            {
                continue;
            }

            var itemData = PersistentScene.Static.ItemDataManager.GetItemData(addedItemData.Number);
            if (itemData == null)
            {
                continue;
            }

            var template =
                UIHelper.AddListObject<CraftMaterialTemplateComponent>(SceneInfos.ResultPopupCraftMaterialTemplate, SceneInfos.ResultPopUpCraftMaterialGrid);
            if (template == null)
            {
                continue;
            }
            template.ItemData = itemData;
            UIHelper.RegisterUIButtonHandler(template, gameObject, OnClickMaterial);
            UIHelper.SetUiLabelText(template.NameLabel, itemData.Name);
            UIHelper.SetUiLabelText(template.CountLabel, string.Format("{0}", addedItemData.Count));
            UIHelper.EnableGameObject(template.ShadePanel, false);

            var obj = PersistentScene.Static.BuildItemImage(itemData, template.ThumbSize, template.ThumbPosition.transform);
            var component = obj.GetComponent<ItemImageComponent>();
            component.EnableBackground(false);
        }
    }

    /// <summary>
    /// Rebuilds the owned-material list so it shows the new counts, returns to the empty card area,
    /// and clears the grid and the local selection, which leaves the OK button disabled.
    /// </summary>
    private void PostClosePopup()
    {
        RefreshHaveMaterial();

        UIHelper.EnableGameObject(SceneInfos.CardAreaObject, true);
        UIHelper.EnableGameObject(SceneInfos.SelectedCardListPanel, false);
        UIHelper.ClearListObjectComponent(SceneInfos.SelectedCardListGrid);
        SceneInfos.OkButton.SetButtonEnable(false);
        _selectedCardTemplateList.Clear();
    }

    /// <summary>
    /// The expectation grid is cleared because the broken cards no longer exist.
    /// </summary>
    private void ShowPopupResult(Response response)
    {
        UIHelper.EnableGameObject(SceneInfos.ResultPopup, true);
        MakeMaterialResultPopup(response.UserRewardInfo.AddedItemDatas);
        UIHelper.ClearListObjectComponent(SceneInfos.ExpectCraftMaterialGrid);
    }

    /// <summary>
    /// Does nothing without a selection. Otherwise it sends the selected cards' slot indices as the
    /// request.
    /// </summary>
    private void RequestCraftBreak()
    {
        if (_selectedCardTemplateList == null || _selectedCardTemplateList.Count == 0)
        {
            return;
        }

        var request = new Request();
        // The success handler reads request.CardSlotIndice again to remove those cards from the
        // local card list.
        request.CardSlotIndice = _selectedCardTemplateList.Select(template => template.UserCardInfo.SlotIndex).ToArray();

        PersistentScene.RequestToServer<Request, Response>(
            request,
            response =>
            {
                var resultInfoText = string.Empty;

                // Every listed item's Stack is passed to ChangeItemStack, even when its Count is
                // 0. Only entries with a known item and a nonzero Count add a "name xN" line to
                // the text.
                var addedItemDatas = response.UserRewardInfo.AddedItemDatas;
                foreach (var addedItemData in addedItemDatas)
                {
                    PersistentScene.Static.UserItemInfoList.ChangeItemStack(addedItemData.Number, addedItemData.Stack);

                    var itemData = PersistentScene.Static.ItemDataManager.GetItemData(addedItemData.Number);
                    if (itemData == null || addedItemData.Count == 0)
                    {
                        continue;
                    }

                    resultInfoText += string.Format("{0} x{1}\n", itemData.Name, addedItemData.Count);
                }

                foreach (var cardSlotIndex in request.CardSlotIndice)
                {
                    PersistentScene.Static.UserCardInfoList.RemoveInfo(cardSlotIndex);
                }
                // Money is set to the server's ResultMoney instead of subtracting the cost
                // locally.
                PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);

                if (string.IsNullOrEmpty(resultInfoText))
                {
                    resultInfoText = UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_NO_MATERIAL);
                }

                // _selectedCardTemplateList still holds the broken cards here, since it is cleared
                // only when the popup closes; the loop below logs one tracking event per broken
                // card with its rarity and card number.
                ShowPopupResult(response);

                foreach (var template in _selectedCardTemplateList)
                {
                    TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(),
                                             PersistentScene.EventAction.CraftBreak.ToString(),
                                             template.CardData.Rarity.ToString(),
                                             template.CardData.Number.ToString());
                }
            },
            response =>
            {
                // A Refresh error flags the user card list for reloading and moves to the home
                // scene after the popup is closed. Any other error only shows the popup and keeps
                // the current selection.
                if (response.ErrorCode == ErrorCode.Refresh)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;
                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage, () => PersistentScene.Static.SceneMoveManager.MoveToHomeScene());
                }
                else
                {
                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }
}
