/*
 * Drives the card-enhance screen. The player picks a base card and one burn card, sees the
 * predicted result, pays the cost and sends the enhance request to the server. Card choices are
 * not made here: the click handlers write the choice into the shared
 * PersistentScene.Static.CardListSetupData and move to the card-list scene, and Awake reads that
 * data back through RefreshOverall. RefreshOverall resolves both cards, builds their images and
 * calls RefreshDataInfo. RefreshDataInfo previews level, gauge and stats and sets _totalCost,
 * which UpdateCost turns into the cost label and the OK button state. A successful response
 * updates the stored cards and opens a result overlay, and its first frame calls RefreshOverall
 * again.
 */
using System;
using Shared;
using Shared.Helper;
using Shared.DataClass;

public class CardEnhanceScene : BaseScene
{
    public CardEnhanceInfoContainer CardEnhanceInfos = null;

    /// <summary>
    /// Card pair currently on screen. RefreshOverall resolves these from the shared setup data, and
    /// every later step reads them; a null base means the empty state.
    /// </summary>
    UserCardInfo _baseUserCardInfo = null;
    CardData _baseCardData = null;
    UserCardInfo _burnUserCardInfo = null;
    CardData _burnCardData = null;
    /// <summary>
    /// Spawned card images. They are destroyed and rebuilt on each refresh, and the success handler
    /// redraws the base image in place.
    /// </summary>
    UnityEngine.GameObject _baseCardObject = null;
    UnityEngine.GameObject _burnCardObject = null;
    /// <summary>
    /// Cost of the previewed enhance. RefreshDataInfo sets it and UpdateCost reads it; it is reset
    /// to 0 on every refresh, so it stays 0 when either card is missing.
    /// </summary>
    long _totalCost = 0;

    /// <summary>
    /// Reacts to stat changes. Only Money does anything here: it rewrites the money label and calls
    /// UpdateCost, so the cost colour and OK button are checked again against the new balance.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified( statType, isInitial, value, modifiedAmount );

        switch (statType)
        {
            case StatType.CardCount:
                break;

            case StatType.Money:
                // Formats with thousands separators, e.g. 12345 becomes "12,345".
                UIHelper.SetUiLabelText(CardEnhanceInfos.MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
                UpdateCost();
                break;
        }
    }

    // ================================================================================================================
    // Built-in functions.

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Bind stat viewer control.
        if (this.BaseStatTemplateComponent != null)
        {
            // Binds the stat viewer only when a base stat template is attached.
            this.BindStatViewer(this.BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Both card slot buttons and the OK button get their handlers before the first refresh,
        // because RefreshOverall enables and disables these objects.
        UIHelper.RegisterUIButtonHandler(CardEnhanceInfos.BaseCardButton, this.gameObject, OnClickBaseCard);
        UIHelper.RegisterUIButtonHandler(CardEnhanceInfos.BurnCardButton, this.gameObject, OnClickBurnCard);
        UIHelper.RegisterUIButtonHandler(CardEnhanceInfos.OkButton.ButtonEnable, this.gameObject, OnClickEnhance);

        // Builds the screen from the setup data that the card-list scene left behind, so coming
        // back from that scene shows the newly chosen cards.
        RefreshOverall();
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Refreshs the overall.
    /// </summary>
    void RefreshOverall()
    {
        // Called before the setup data's card fields are read.
        PersistentScene.Static.CardListSetupData.CheckCardValid();
        // Both cards are cleared first. If the setup type is none of the three below, both stay
        // null and RefreshDataInfo shows the empty state.
        _baseUserCardInfo = null;
        _burnUserCardInfo = null;

        // Set card info.
        if ((PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.None) ||
            (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.EnhanceBase) ||
            (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.EnhanceBurn))
        {
            if (PersistentScene.Static.CardListSetupData.BaseCard != null)
            {
                // Only the slot index is taken from the setup data; the full card info is looked
                // up again from the user card list.
                _baseUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
            }

            if (PersistentScene.Static.CardListSetupData.SelectedCardList.Count > 0)
            {
                // Only the first selected card is used as the burn card, even if the list holds
                // more.
                _burnUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.SelectedCardList[0].SlotIndex);
            }
        }

        // Card data is looked up only for cards that were found; a missing card leaves its data
        // null.
        _baseCardData = _baseUserCardInfo != null ? PersistentScene.Static.CardDataManager.GetCardData(_baseUserCardInfo.CardNumber) : null;
        _burnCardData = _burnUserCardInfo != null ? PersistentScene.Static.CardDataManager.GetCardData(_burnUserCardInfo.CardNumber) : null;

        // Validate.
        if ((_baseUserCardInfo != null) && (_burnUserCardInfo != null))
        {
            // A burn card that fails the enhance-burn check for this base is dropped, and the base
            // card is kept. The screen then shows the base-only state.
            if (CardListInfoEnhanceBurn.IsValidCard(_burnUserCardInfo, _burnCardData, _baseUserCardInfo, _baseCardData) != CardListInfoSubBase.ValidType.Enable)
            {
                _burnUserCardInfo = null;
                _burnCardData = null;
            }
        }

        // Build base card.
        BuildBaseCardImage();
        // Build burn card.
        BuildBurnCardImage();
        // Refresh.
        RefreshDataInfo();
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {

    }

    /// <summary>
    /// Raises the click base card event.
    /// </summary>
    void OnClickBaseCard()
    {
        // Hands the current base card to the card-list scene in EnhanceBase mode. The choice comes
        // back through CardListSetupData when this scene is loaded again.
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.EnhanceBase;
        PersistentScene.Static.CardListSetupData.BaseCard = new CardSlotInfo(_baseUserCardInfo); ;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// Raises the click burn card event.
    /// </summary>
    void OnClickBurnCard()
    {
        // A burn card can only be chosen once a base card exists.
        if (_baseUserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.EnhanceBurn;
        // The selection is cleared and then refilled with the current burn card, if there is one,
        // so the list scene gets at most one entry.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();

        if (_burnUserCardInfo != null)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(_burnUserCardInfo));
        }

        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// Raises the click enhance event.
    /// </summary>
    void OnClickEnhance()
    {
        // Enhancing needs both cards. The OK button state alone does not ensure this, so the guard
        // is kept.
        if ((_baseUserCardInfo == null) || (_burnUserCardInfo == null))
        {
            return;
        }

        UserCardInfo burnUserCardInfo = _burnUserCardInfo;

        // Each card is sent as a slot index plus a key built from its info. The burn fields are
        // arrays, here with a single element.
        var request = new CardEnhance.Request()
        {
            BaseCardSlot = _baseUserCardInfo.SlotIndex,
            BaseCardKey = UserCardInfoKeyBuilder.BuildUserCardInfoKey(_baseUserCardInfo),
            BurnCardSlot = new int[] { burnUserCardInfo.SlotIndex },
            BurnCardKey = new string[] { UserCardInfoKeyBuilder.BuildUserCardInfoKey(burnUserCardInfo) }
        };

        PersistentScene.RequestToServer(request
            , new PersistentScene.OnResponseSuccess<CardEnhance.Response>(this.HandleEnhanceSucessResponse)
            , (CardEnhance.Response response) =>
            {
                // For InvalidKey or Refresh errors, a card-list refresh is flagged and the player
                // is sent home once the popup closes. Any other error only shows the popup and
                // leaves the screen as it is.
                bool refresh = ((response.ErrorCode == CardEnhance.ErrorCode.InvalidKey) || (response.ErrorCode == CardEnhance.ErrorCode.Refresh));

                if (refresh == true)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;

                    string messge = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(messge, () =>
                    {
                        PersistentScene.Static.SceneMoveManager.MoveToHomeScene();
                    });
                }
                else
                {
                    string messge = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(messge);
                }
            }
            , PersistentScene.RequestToServerArgs.HideErrorPanel
            );
    }

    /// <summary>
    /// Handles the enhance sucess response.
    /// </summary>
    /// <param name="response">Response.</param>
    public void HandleEnhanceSucessResponse(CardEnhance.Response response)
    {
        //v1.0.1 新規ユーザーチュートリアスの素材強化只で金減らなくなります。
        if (PersistentScene.Static.TutorialProcessor == null || !PersistentScene.Static.TutorialProcessor.IsInTutorial)
            PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);

        // Every burn slot the server reports is removed from the local card list.
        foreach (int slot in response.BurnCardSlot)
        {
            PersistentScene.Static.RemoveUserCard(slot);
        }

        // 枚数を減らす。
        PersistentScene.Static.SetStat(StatType.CardCount, 0);

        // Everything below needs the result card info. Without it, only the money and burn-card
        // updates above take effect.
        if ((response.ResultInfo != null) && (response.ResultInfo.CardInfo != null))
        {
            UserCardInfo resultInfo = response.ResultInfo.CardInfo;

            // 経験値が貯まった情報を取得する。
            UserCardInfo curInfo = PersistentScene.Static.UserCardInfoList.GetInfo(resultInfo.SlotIndex).GetClone();

            // Data apply.
            if (curInfo != null)
            {
                // Before data update, setup prev level info.
                curInfo.Level = (int)response.ResultInfo.PrevLevel;
                curInfo.EnhanceCount = response.ResultInfo.PrevEnhanceCount;

                // Reports a card-enhance action event, keyed by the card number.
                TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.CardEnhance.ToString(), (long)curInfo.CardNumber);

                // Data update.
                PersistentScene.Static.UserCardInfoList.UpdateInfo(resultInfo);

                // Base card update.
                if (_baseCardObject != null)
                {
                    // The existing base image is pointed at the new info and redrawn, instead of
                    // being rebuilt.
                    CardTemplateComponent cardComponent = _baseCardObject.GetComponent<CardTemplateComponent>();
                    if (cardComponent != null)
                    {
                        cardComponent.UserCardInfo = resultInfo;
                        cardComponent.Refresh();
                    }
                }
            }

            // Slot index update.
            if (response.ResultInfo.ResultDeckSlot >= 0)
            {
                // A non-negative ResultDeckSlot means the server assigned a deck position. The
                // current deck number and its active slot are set from the response.
                PersistentScene.Static.AccountInfo.CurrentDeckNo = response.ResultInfo.ResultDeckNo;
                PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(response.ResultInfo.ResultDeckNo, new int[] { response.ResultInfo.ResultDeckSlot });
            }

            // Bulid enhance result.
            BuildEnhanceResultComponent(curInfo, resultInfo.Level, resultInfo.EnhanceCount);
        }
    }

    // ================================================================================================================
    // Support functions.

    /// <summary>
    /// Builds the base card image.
    /// </summary>
    void BuildBaseCardImage()
    {
        // The old image is destroyed before the null checks, so a missing card also removes a
        // stale image.
        UnityEngine.GameObject.Destroy(_baseCardObject);

        if ((_baseUserCardInfo == null) || (_baseCardData == null))
        {
            return;
        }

        var buildParam = new BuildCardInfo(_baseUserCardInfo, _baseCardData, CardEnhanceInfos.CardSize, CardEnhanceInfos.BaseCardPosition.transform, null);
        _baseCardObject = PersistentScene.Static.BuildCardSmallImage(buildParam);
        // The card image itself also opens the base-card list, like BaseCardButton does.
        UIHelper.RegisterUIButtonHandler(_baseCardObject, this.gameObject, OnClickBaseCard);
    }

    /// <summary>
    /// Builds the burn card image.
    /// </summary>
    void BuildBurnCardImage()
    {
        UnityEngine.GameObject.Destroy(_burnCardObject);

        if ((_burnUserCardInfo == null) || (_burnCardData == null))
        {
            return;
        }

        var buildParam = new BuildCardInfo(_burnUserCardInfo, _burnCardData, CardEnhanceInfos.CardSize, CardEnhanceInfos.BurnCardPosition.transform, null);
        _burnCardObject = PersistentScene.Static.BuildCardSmallImage(buildParam);
        // Tapping the burn image reopens the burn-card list.
        UIHelper.RegisterUIButtonHandler(_burnCardObject, this.gameObject, OnClickBurnCard);
    }

    /// <summary>
    /// Refreshs the data info.
    /// </summary>
    void RefreshDataInfo()
    {
        _totalCost = 0;
        if ((_baseUserCardInfo == null) || (_baseCardData == null))
        {
            UIHelper.EnableGameObject(CardEnhanceInfos.EnhanceGaugePanel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurrLevelLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurrHpLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.HpArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextHpLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurrAtkLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.AtkArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextAtkLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelMaxPanel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CostLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.BaseCardButton, true);
            UIHelper.EnableGameObject(CardEnhanceInfos.BurnCardButton, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtTop, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPrev, false);
            // Without a base card, nothing can be enhanced, so OK is disabled.
            CardEnhanceInfos.OkButton.SetButtonEnable(false);

            return;
        }

        // The gauge size is the card's base enhance cap plus the user's over count. For example, a
        // cap of 5 and an over count of 1 gives 6 cells.
        int maxEnhanceCount = _baseCardData.EnhanceCount + _baseUserCardInfo.EnhanceOverCount;

        // ==========

        UIHelper.SetUiLabelText(CardEnhanceInfos.CurrLevelLabel, _baseUserCardInfo.Level);
        UIHelper.SetUiLabelText(CardEnhanceInfos.CurrHpLabel, _baseCardData.GetHp(_baseUserCardInfo.Level, _baseUserCardInfo.EnhanceCount));
        UIHelper.SetUiLabelText(CardEnhanceInfos.CurrAtkLabel, _baseCardData.GetAttack(_baseUserCardInfo.Level, _baseUserCardInfo.EnhanceCount));

        float prevLevelGaugeValue = 0.0f;
        // Exp fraction toward the next level. With Exp 30 and a threshold of 120, the bar shows
        // 0.25. A threshold of 0 or less leaves it at 0.
        long leveUpExp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(_baseUserCardInfo.Level);

        if (leveUpExp > 0)
        {
            prevLevelGaugeValue = _baseUserCardInfo.Exp / (float)leveUpExp;
        }

        UIHelper.SetUiSliderValue(CardEnhanceInfos.CurLevelGaugeResultSliderPrev, prevLevelGaugeValue);

        // ==========

        if (_burnUserCardInfo == null)
        {
            // Current and result are equal, so no cells flash.
            RefreshGauge(_baseUserCardInfo.EnhanceCount, _baseUserCardInfo.EnhanceCount, maxEnhanceCount, _baseUserCardInfo.EnhanceOverCount);

            bool isOverCount = (_baseUserCardInfo.EnhanceOverCount > 0);
            UIHelper.EnableGameObject(CardEnhanceInfos.EnhanceOverSeperator, isOverCount);
            UIHelper.EnableGameObject(CardEnhanceInfos.EnhanceOverLabel, isOverCount);

            if (isOverCount == true)
            {
                UIHelper.SetUiLabelText(CardEnhanceInfos.EnhanceCountLabel, string.Format("{0} / {1}", _baseUserCardInfo.EnhanceCount, maxEnhanceCount));
                // When an over count exists, the count label shows the raised maximum, and the
                // over label is placed next to it (the 2f argument is passed through).
                UIHelper.ConcateUiLabelPosition(CardEnhanceInfos.EnhanceOverLabel, 2f, CardEnhanceInfos.EnhanceCountLabel);
            }
            else
            {
                UIHelper.SetUiLabelText(CardEnhanceInfos.EnhanceCountLabel, string.Format("{0} / {1}", _baseUserCardInfo.EnhanceCount, _baseCardData.EnhanceCount));
            }

            UIHelper.EnableGameObject(CardEnhanceInfos.LevelArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.HpArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextHpLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.AtkArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextAtkLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelMaxPanel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CostLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.BaseCardButton, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.BurnCardButton, true);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtTop, false);
            // There is no burn card yet, so there is nothing to pay and OK stays disabled.
            CardEnhanceInfos.OkButton.SetButtonEnable(false);

            return;
        }

        // ==========

        // 強化情報を取得する。
        int evolveLevel;
        int resultEnhanceOverCount;
        int resultEnhanceCount;

        // Predicts the enhance outcome, which gives the resulting enhance count and over count.
        // evolveLevel is not used after this.
        CardExpCalculator.CheckEnhanceResult(_baseUserCardInfo, _baseCardData, _burnUserCardInfo, _burnCardData, out evolveLevel, out resultEnhanceOverCount, out resultEnhanceCount);
        // The gauge only grows. A base cap of 5 with current over 1 gives 6; a result over count
        // of 2 raises it to 7.
        maxEnhanceCount = System.Math.Max(maxEnhanceCount, _baseCardData.EnhanceCount + resultEnhanceOverCount);
        // The cost is worked out from the resulting enhance and over counts, both cards' current
        // enhance counts, and the common table data.
        _totalCost = MoneyCalculator.GetEnhanceCost(resultEnhanceCount + resultEnhanceOverCount, _baseUserCardInfo.EnhanceCount, _burnUserCardInfo.EnhanceCount, PersistentScene.Static.CommonDataManager.CommonTableData);

        //二重表示を避ける為に
        bool flashOverGauge = resultEnhanceOverCount > 0 && resultEnhanceOverCount != _baseUserCardInfo.EnhanceOverCount;
        
        RefreshGauge(_baseUserCardInfo.EnhanceCount, resultEnhanceCount, maxEnhanceCount, _baseUserCardInfo.EnhanceOverCount, flashOverGauge);

        bool isUiActiveOverCount = (resultEnhanceOverCount > 0);
        UIHelper.EnableGameObject(CardEnhanceInfos.EnhanceOverSeperator, isUiActiveOverCount);
        UIHelper.EnableGameObject(CardEnhanceInfos.EnhanceOverLabel, isUiActiveOverCount);

        if (isUiActiveOverCount == true)
        {
            UIHelper.SetUiLabelText(CardEnhanceInfos.EnhanceCountLabel, string.Format("{0} / {1}", resultEnhanceCount, maxEnhanceCount));
            UIHelper.ConcateUiLabelPosition(CardEnhanceInfos.EnhanceOverLabel, 2f, CardEnhanceInfos.EnhanceCountLabel);
        }
        else
        {
            UIHelper.SetUiLabelText(CardEnhanceInfos.EnhanceCountLabel, string.Format("{0} / {1}", resultEnhanceCount, _baseCardData.EnhanceCount));
        }

        // レベル上限チェック。
        int resultLevel;
        long resultExp;

        // The level cap uses the higher evolve count of the two cards.
        int evolveCount = System.Math.Max(_baseUserCardInfo.EvolveCount, _burnUserCardInfo.EvolveCount);
        int levelMax = _baseCardData.GetMaxLevel(evolveCount);

        // Normally the burn card's exp is added to the base card's level and exp. When the swap
        // check returns true, the roles reverse, and the base card's exp is added onto the burn
        // card's level and exp.
        if (CardExpCalculator.CheckEnhanceBaseSwapForCardExp(_baseUserCardInfo, _baseCardData, _burnUserCardInfo, _burnCardData) == false)
        {
            long expAdd = CardExpCalculator.GetEnhanceExpAdd(_burnUserCardInfo, _burnCardData, PersistentScene.Static.CommonDataManager.CommonTableData, PersistentScene.Static.CardExpDataManager.GetData);
            CardExpCalculator.GetExpUpResult(_baseUserCardInfo.Level, _baseUserCardInfo.Exp, ref expAdd, out resultLevel, out resultExp, PersistentScene.Static.CardExpDataManager.GetData);
        }
        else
        {
            long expAdd = CardExpCalculator.GetEnhanceExpAdd(_baseUserCardInfo, _baseCardData, PersistentScene.Static.CommonDataManager.CommonTableData, PersistentScene.Static.CardExpDataManager.GetData);
            CardExpCalculator.GetExpUpResult(_burnUserCardInfo.Level, _burnUserCardInfo.Exp, ref expAdd, out resultLevel, out resultExp, PersistentScene.Static.CardExpDataManager.GetData);
        }

        // Reaching the cap clamps the level and zeroes the exp, so the result bar then shows 0.
        if (resultLevel >= levelMax)
        {
            resultLevel = levelMax;
            resultExp = 0;
        }

        float resultLevelGaugeValue = 0.0f;
        long levelUpResultExp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(resultLevel);

        if (levelUpResultExp > 0)
        {
            resultLevelGaugeValue = resultExp / (float)levelUpResultExp;
        }

        // 表示を更新する。
        bool isLevelUp = (resultLevel != _baseUserCardInfo.Level);

        if (isLevelUp == true)
        {
            // レベルを表示する。
            UIHelper.SetUiLabelText(CardEnhanceInfos.NextLevelLabel, resultLevel);

            bool levelMaxPanelActive = (resultLevel >= levelMax);
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelMaxPanel, levelMaxPanelActive);
        }
        else
        {
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.LevelMaxPanel, false);
        }

        // When the result fill is shorter than the current fill (e.g. 0.8 before and 0.1 after a
        // level-up), the result goes on the "AtTop" slider; otherwise it goes on "AtBottom". Only
        // one of them is shown.
        if (prevLevelGaugeValue > resultLevelGaugeValue)
        {
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.SetUiSliderValue(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtTop, resultLevelGaugeValue);
        }
        else
        {
            UIHelper.EnableGameObject(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtTop, false);
            UIHelper.SetUiSliderValue(CardEnhanceInfos.CurLevelGaugeResultSliderPostAtBottom, resultLevelGaugeValue);
        }

        // 攻撃体力を更新する。
        bool isSpecialView = _baseUserCardInfo.SpeicialView || _burnUserCardInfo.SpeicialView;

        // Next HP/ATK values are shown when special view, enhance count or level would change.
        // When nothing changes, the arrows and next labels are hidden.
        if (( isSpecialView != _baseUserCardInfo.SpeicialView ) ||
            ((resultEnhanceCount != _baseUserCardInfo.EnhanceCount) || (resultLevel != _baseUserCardInfo.Level)))
        {
            UIHelper.SetUiLabelText(CardEnhanceInfos.NextHpLabel, _baseCardData.GetHp(resultLevel, resultEnhanceCount));
            UIHelper.SetUiLabelText(CardEnhanceInfos.NextAtkLabel, _baseCardData.GetAttack(resultLevel, resultEnhanceCount));
        }
        else
        {
            UIHelper.EnableGameObject(CardEnhanceInfos.HpArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextHpLabel, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.AtkArrow, false);
            UIHelper.EnableGameObject(CardEnhanceInfos.NextAtkLabel, false);
        }

        // コストを表示する。
        UpdateCost();

        // With both cards chosen, the slot buttons are hidden. The card images stay clickable, so
        // either card can still be changed.
        UIHelper.EnableGameObject(CardEnhanceInfos.BaseCardButton, false);
        UIHelper.EnableGameObject(CardEnhanceInfos.BurnCardButton, false);
    }

    /// <summary>
    /// Refreshes the cost label and OK state from _totalCost. Callers set _totalCost first.
    /// </summary>
    private void UpdateCost()
    {
        UIHelper.SetUiLabelText(CardEnhanceInfos.CostLabel, _totalCost < 0 ? string.Format("- {0:#,##0}", _totalCost) : string.Format("{0:#,##0}", _totalCost));

        // Only a positive cost above the current money counts as too much. For example, a cost of
        // 1500 against money of 1000 shows the exceed colour and disables OK, while a cost of 0
        // never does.
        bool costExceed = (_totalCost > 0) && (_totalCost > PersistentScene.Static.AccountInfo.Money);
        UIHelper.SetUiWidgetColor(CardEnhanceInfos.CostLabel, costExceed == true ? CardEnhanceInfos.CostColorExceed : CardEnhanceInfos.CostColorNormal);

        bool isButtonEnabled = !costExceed;

        CardEnhanceInfos.OkButton.SetButtonEnable(isButtonEnabled);
    }

    /// <summary>
    /// Refreshs the gauge.
    /// </summary>
    /// <param name="currentGauge">Current gauge.</param>
    /// <param name="maxGauge">Max gauge.</param>
    /// <param name="currentOverCount">Current over count.</param>
    void RefreshGauge(int currentGauge, int resultGauge, int maxGauge, int currentOverCount, bool flashOverGauge = false)
    {
        // Both counts are clamped to the gauge size. A current count of 7 with 6 cells is drawn as
        // 6.
        currentGauge = System.Math.Min(currentGauge, maxGauge);
        resultGauge = System.Math.Min(resultGauge, maxGauge);

        // Every cell is hidden first, so when the gauge shrinks, the cells beyond maxGauge
        // disappear.
        foreach (var gaugeObject in CardEnhanceInfos.EnhanceGaugeButtons)
        {
            UIHelper.EnableGameObject(gaugeObject, false);
        }

        // Set gauge.
        for (int i = 0; i < maxGauge; ++i)
        {
            UnityEngine.GameObject gaugeObject = CardEnhanceInfos.EnhanceGaugeButtons[i];
            UIHelper.EnableGameObject(gaugeObject, true);

            UIButtonController gaugeButtonController = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);

            if (gaugeButtonController != null)
            {
                // Example: current 2, result 4, max 5. Cells 0–1 are lit, cells 2–3 are lit and
                // flashing, and cell 4 is unlit.
                if (i < currentGauge)
                {
                    gaugeButtonController.SetButtonEnable(true);
                    gaugeButtonController.SetFlash(false);
                }
                else if (i < resultGauge)
                {
                    gaugeButtonController.SetButtonEnable(true);
                    gaugeButtonController.SetFlash(true);
                }
                else if (i < maxGauge)
                {
                    gaugeButtonController.SetButtonEnable(false);
                    gaugeButtonController.SetFlash(false);
                }
                else
                {
                    UIHelper.EnableGameObject(gaugeButtonController.gameObject, false);
                }
            }
        }

        // Flash over count gauge.

        bool isFlash = (flashOverGauge || currentOverCount > 0) && (maxGauge != resultGauge);

        if (isFlash == true)
        {
            // The array's last entry is used, not the cell at maxGauge - 1. It is lit only if the
            // result fills the gauge, and it flashes only for a new over count.
            UnityEngine.GameObject gaugeObject = CardEnhanceInfos.EnhanceGaugeButtons[CardEnhanceInfos.EnhanceGaugeButtons.Length - 1];
            UIButtonController gaugeButtonController = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);

            if (gaugeButtonController != null)
            {
                gaugeButtonController.SetButtonEnable(resultGauge == maxGauge);
                gaugeButtonController.SetFlash(flashOverGauge, false);
            }
        }
    }

    /// <summary>
    /// Builds the enhance result component.
    /// </summary>
    /// <param name="prevUserCardInfo">Previous user card info.</param>
    /// <param name="postLevel">Post level.</param>
    /// <param name="postEnhanceCount">Post enhance count.</param>
    public void BuildEnhanceResultComponent(UserCardInfo prevUserCardInfo, int postLevel, int postEnhanceCount)
    {
        if (prevUserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(
        (BattleResultComponent component) =>
        {
            // UI is disabled, and the scene's UIAnchor is added to the overlay's disabled list
            // while the overlay is up.
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
            component.AddEnhanceScene(prevUserCardInfo, postLevel, postEnhanceCount);
            component.OnClickCloseFunc = OnClickBattleResult;
            // On the overlay's first frame, the screen is rebuilt from the updated card list.
            // Closing the overlay destroys it.
            component.FirstFrameFunc = OnBattleResultFirstFrame;
            // Started is set only after every callback and list entry above is in place.
            component.Started = true;
        }, OnClickBattleResult);
    }

    private void OnClickBattleResult()
    {
        // Closing the overlay only removes it. The screen was already rebuilt on the overlay's
        // first frame.
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
    }

    private void OnBattleResultFirstFrame()
    {
        // Reloads the cards from the setup data. This picks up the updated base card and drops the
        // burned card, if the setup data no longer points to a valid one.
        RefreshOverall();
    }

    // ================================================================================================================

    [Serializable()]
    public class CardEnhanceInfoContainer
    {
        /// <summary>
        /// Widget references for this screen, serialized so they can be assigned in the editor.
        /// RefreshDataInfo shows, hides and fills these; the scene creates none of them.
        /// </summary>
        public UILabel MoneyLabel = null;
        public UILabel CostLabel = null;
        public UILabel EnhanceCountLabel = null;
        public UILabel CurrLevelLabel = null;
        public UnityEngine.GameObject LevelArrow = null;
        public UILabel NextLevelLabel = null;
        public UILabel CurrHpLabel = null;
        public UnityEngine.GameObject HpArrow = null;
        public UILabel NextHpLabel = null;
        public UILabel CurrAtkLabel = null;
        public UnityEngine.GameObject AtkArrow = null;
        public UILabel NextAtkLabel = null;

        public UnityEngine.GameObject LevelMaxPanel = null;

        /// <summary>
        /// The previous-exp bar and two result bars. RefreshDataInfo shows only one of the result
        /// bars at a time.
        /// </summary>
        public UISlider CurLevelGaugeResultSliderPrev = null;
        public UISlider CurLevelGaugeResultSliderPostAtTop = null;
        public UISlider CurLevelGaugeResultSliderPostAtBottom = null;

        /// <summary>
        /// Size and parent positions used when spawning the small card images.
        /// </summary>
        public UnityEngine.Vector3 CardSize = new UnityEngine.Vector3();
        public UnityEngine.GameObject BaseCardPosition = null;
        public UnityEngine.GameObject BaseCardButton = null;
        public UnityEngine.GameObject BurnCardPosition = null;
        public UnityEngine.GameObject BurnCardButton = null;

        public UnityEngine.GameObject EnhanceGaugePanel = null;
        /// <summary>
        /// One object per enhance-gauge cell. RefreshGauge reads entries 0 to maxGauge - 1 and the
        /// last entry as the over cell.
        /// </summary>
        public UnityEngine.GameObject[] EnhanceGaugeButtons = null;
        public UnityEngine.GameObject EnhanceOverSeperator = null;
        public UILabel EnhanceOverLabel = null;

        /// <summary>
        /// The OK button. Awake attaches the click handler to its ButtonEnable object, and its
        /// enabled state is set by RefreshDataInfo and UpdateCost.
        /// </summary>
        public UIButtonController OkButton = null;

        /// <summary>
        /// Cost label colours: the normal colour, and the one used when the cost is more than the
        /// current money.
        /// </summary>
        public UnityEngine.Color CostColorNormal;
        public UnityEngine.Color CostColorExceed;
    }
}
