/*
 * Drives the card-list screen for choosing up to 30 material cards to burn into the base card
 * stored in CardListSetupData.BaseCard. Initialize resolves the base card once and caches its user
 * info, card data and unique flag; every later refresh and validity check reads those cached
 * fields. Each select, deselect or focus change recomputes a preview of the resulting evolve
 * count, experience rate and money cost from all currently selected cards. For unique base cards a
 * filter button toggles _showSRCardOnly, which narrows IsValidCardOnList and makes the scene
 * rebuild the list through OnChangeEnhanceType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Shared.DataClass;
using Shared.Helper;

public class CardListInfoEvolveBurn : CardListInfoSubBase
{
    public GameObject[] EnableNormal;
    public GameObject[] EnableUnique;

    public UILabel EvolveCountLabel;
    public UILabel EvolveExpLabel;
    public UISlider EvolveExpSlider;
    public UISlider EvolveExpResultSliderAtTop;
    public UISlider EvolveExpResultSliderAtBottom;
    public UILabel CostCurrentLabel;
    public UILabel CostTotalLabel;
    public UILabel MoneyLabel;
    public UILabel CardCountLabel;
    
    public Color CostColorNormal;
    public Color CostColorExceed;

    public UIButtonController ButtonFilter;

    /// <summary>
    /// Cached by Initialize; null when no base card is set or its slot has no info, in which case
    /// RefreshInfo shows placeholders.
    /// </summary>
    private UserCardInfo _baseUserCardInfo;
    private CardData _baseCardData;
    private bool _isUniqueCard;
    private CardListScene _scene;
    /// <summary>
    /// Only read when _isUniqueCard is true; starts as false, so the full list is shown first.
    /// </summary>
    private bool _showSRCardOnly = false;

    public override void Initialize(CardListScene scene)
    {
        bool isUniqueCard = true;

        _scene = scene;

        _baseUserCardInfo = (PersistentScene.Static.CardListSetupData.BaseCard != null) ? PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex) : null;
        _baseCardData = (_baseUserCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(_baseUserCardInfo.CardNumber) : null;
        // Unique only when both the base card data exists and reports IsUnique.
        _isUniqueCard = (_baseCardData != null && _baseCardData.IsUnique() == isUniqueCard);

        // The filter button appears only for unique bases; its enabled face switches to the
        // filtered view and its disabled face switches back.
        UIHelper.EnableGameObject(ButtonFilter, _isUniqueCard);
        if (_isUniqueCard == true)
        {
            UIHelper.RegisterUIButtonHandler(ButtonFilter.ButtonEnable, this.gameObject, OnClickShowSR, true, true);
            UIHelper.RegisterUIButtonHandler(ButtonFilter.ButtonDisable, this.gameObject, OnClickShowAll, true, true);
            ButtonFilter.SetButtonEnable(true);
        }
    }

    /// <summary>
    /// The guard makes repeated taps no-ops; the flag must be set before OnChangeEnhanceType so the
    /// rebuilt list sees the new filter.
    /// </summary>
    private void OnClickShowSR()
    {
        if (_showSRCardOnly == false)
        {
            _showSRCardOnly = true;

            _scene.OnChangeEnhanceType();
            ButtonFilter.SetButtonEnable(false);
        }
    }

    /// <summary>
    /// Mirror of OnClickShowSR: clears the filter, rebuilds the list, and restores the button's
    /// enabled face.
    /// </summary>
    private void OnClickShowAll()
    {
        if (_showSRCardOnly == true)
        {
            _showSRCardOnly = false;

            _scene.OnChangeEnhanceType();
            ButtonFilter.SetButtonEnable(true);
        }
    }

    /// <summary>
    /// 30 is the hard burn limit, also shown by the count label. Taps beyond it are ignored and
    /// report failure.
    /// </summary>
    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        if (cardListUIController.GetSelectedUserCardCount() < 30)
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
        bool isUniqueCard = true;
        foreach (GameObject go in EnableNormal)
        {
            UIHelper.EnableGameObject(go, !_isUniqueCard);
        }
        foreach (GameObject go in EnableUnique)
        {
            UIHelper.EnableGameObject(go, (_isUniqueCard == isUniqueCard));
        }

        // Money is formatted with thousands separators, e.g. 1234567 becomes "1,234,567".
        UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));

        RefreshInfo(cardListUIController);
    }

    private void RefreshInfo(ICardListController cardListUIController)
    {
        // Without a base card every label and slider is reset, and the count reads "0 / 30".
        if (_baseUserCardInfo == null || _baseCardData == null)
        {
            string disabledValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DISABLED_VALUE);
            UIHelper.SetUiLabelText(EvolveCountLabel, string.Format("{0} / {1}", disabledValue, disabledValue));
            UIHelper.SetUiLabelText(EvolveExpLabel, disabledValue);            
            UIHelper.SetUiLabelText(CostCurrentLabel, disabledValue);            
            UIHelper.SetUiLabelText(CostTotalLabel, disabledValue);            
            UIHelper.SetUiSliderValue(EvolveExpSlider, 0.0f);            
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtTop, 0.0f);            
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtBottom, 0.0f);            
            UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0} / {1}", 0, 30));
            return;
        }

        // As the maximum of the current and maximum evolve counts, the later check EvolveCount <
        // targetEvolveCount is true only while the base is below its maximum.
        int targetEvolveCount = Math.Max(_baseUserCardInfo.EvolveCount, _baseCardData.EvolveCount);

        long evolveNeedExp = 0;
        float evolveExpRate = 0.0f;
        if (_isUniqueCard == true)
        {
            evolveNeedExp = PersistentScene.Static.CardExpDataManager.GetNextEmpowerExp(_baseUserCardInfo.EvolveCount);
        }
        else
        {
            evolveNeedExp = CardExpCalculator.GetEvolveReqExp(_baseUserCardInfo.EvolveCount, _baseCardData);
        }
        if (evolveNeedExp > 0)
        {
            // The current rate is capped at 1 so the base slider never overflows.
            evolveExpRate = Math.Min((float)_baseUserCardInfo.EvolveExp / (float)evolveNeedExp, 1.0f);
        }

        UIHelper.SetUiSliderValue(EvolveExpSlider, evolveExpRate);

        // Accumulation starts from the base card's own stored experience; selected cards add to
        // it.
        long evolveAddExp = _baseUserCardInfo.EvolveExp;
        int totalCostMoney = 0;
        long totalEmpowerExp = 0;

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

            // Evolve experience is added only for cards that carry it and only while the base can
            // still evolve; cost and empower experience are summed for every resolvable card
            // regardless.
            if (cardData.CheckEvolveExpExist() == true)
            {
                if (_baseUserCardInfo.EvolveCount < _baseCardData.EvolveCount)
                {
                    // The event buff multiplier is looked up per material card number and passed
                    // into the experience calculation.
                    double multiple = PersistentScene.Static.EventBuffInfoList.GetBuffValueForEvolveExp(cardData.Number);

                    evolveAddExp += (int)CardExpCalculator.GetEvolveExp(userCardInfo,
                        PersistentScene.Static.CommonDataManager.CommonTableData,
                        multiple, cardData, PersistentScene.Static.CardExpDataManager.GetData);
                }
            }

            totalCostMoney += MoneyCalculator.GetEvolveExpCost(userCardInfo.Level, _baseUserCardInfo.EvolveCount, PersistentScene.Static.CommonDataManager.CommonTableData);

            totalEmpowerExp += CardExpCalculator.GetEmpowerExp(userCardInfo, cardData,
                PersistentScene.Static.CommonDataManager.CommonTableData);
        }

        int resultEvolveCount = _baseUserCardInfo.EvolveCount;
        float resultExpRate = evolveExpRate;
        if (_isUniqueCard == true)
        {
            // For unique bases the calculator converts the summed empower experience into a
            // resulting evolve count and the leftover experience, replacing the value accumulated
            // in the loop.
            CardExpCalculator.GetEmpowerResult(_baseUserCardInfo.EvolveCount, _baseUserCardInfo.EvolveExp, ref totalEmpowerExp,
                out resultEvolveCount, out evolveAddExp, PersistentScene.Static.CardExpDataManager.GetData);

            // Past the maximum, the count is pinned to it and leftover experience is dropped, so
            // the rate becomes 0.
            int maxEvolveCount = _baseCardData.EvolveCount;
            if (resultEvolveCount >= maxEvolveCount)
            {
                resultEvolveCount = maxEvolveCount;

                evolveAddExp = 0;
            }

            evolveNeedExp = PersistentScene.Static.CardExpDataManager.GetNextEmpowerExp(resultEvolveCount);
            if (evolveNeedExp > 0)
            {
                resultExpRate = Math.Min((float)(evolveAddExp) / (float)evolveNeedExp, 1.0f);
            }
        }
        else
        {
            // Normal bases can gain at most one evolve step; for example need 1000, stored 400
            // plus 700 from materials gives 1100, clamped to 1000, rate 1.0, and the result count
            // rises by one.
            evolveAddExp = Math.Min(evolveAddExp, evolveNeedExp);

            if (evolveNeedExp > 0 && _baseUserCardInfo.EvolveCount < targetEvolveCount)
            {
                resultExpRate = Math.Min((float)evolveAddExp / (float)evolveNeedExp, 1.0f);
            }

            if (evolveAddExp >= evolveNeedExp && evolveNeedExp > 0)
            {
                resultEvolveCount = _baseUserCardInfo.EvolveCount + 1;
            }
        }

        // The current cost label reflects only the focused card, while the total covers the whole
        // selection.
        int selectedCostMoney = 0;
        UserCardInfo selectedCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardListUIController.GetFocusedCardSlotIndex());
        if (selectedCardInfo != null)
        {
            selectedCostMoney = MoneyCalculator.GetEvolveExpCost(selectedCardInfo.Level, _baseUserCardInfo.EvolveCount, PersistentScene.Static.CommonDataManager.CommonTableData);
        }

        UIHelper.SetUiLabelText(EvolveCountLabel, string.Format("{0} / {1}", resultEvolveCount, _baseCardData.EvolveCount));
        UIHelper.SetUiLabelText(EvolveExpLabel, ((resultExpRate * 100.0f).ToString("N2") + "%"));
        UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0} / {1}", cardListUIController.GetSelectedUserCardCount(), 30));
        // Negative amounts use the alternate format string; zero and positive use the plain
        // thousands format.
        UIHelper.SetUiLabelText(CostCurrentLabel, string.Format(selectedCostMoney < 0 ? "- {0:#,##0}" : "{0:#,##0}", selectedCostMoney));
        UIHelper.SetUiLabelText(CostTotalLabel, string.Format(totalCostMoney < 0 ? "- {0:#,##0}" : "{0:#,##0}", totalCostMoney));

        // When the preview rate is below the current rate, as after wrapping into a new evolve
        // step, the result is drawn on the top slider so it stays visible over the base slider;
        // otherwise it goes on the bottom slider.
        if (evolveExpRate > resultExpRate)
        {
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtBottom, 0.0f);
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtTop, resultExpRate);
        }
        else
        {
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtTop, 0.0f);
            UIHelper.SetUiSliderValue(EvolveExpResultSliderAtBottom, resultExpRate);
        }
        
        // The total turns to the exceed color only for a positive cost larger than the player's
        // money.
        bool isExceedCost = (totalCostMoney > 0 && totalCostMoney > PersistentScene.Static.AccountInfo.Money);
        UIHelper.SetUiWidgetColor(CostTotalLabel, (isExceedCost == true) ? CostColorExceed : CostColorNormal);
    }

    public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        RefreshInfo(cardListUIController);
    }

    public override List<int> GetSelectedCardSlotIndex()
    {
        // Restores earlier picks from the shared setup list so reopening the screen keeps them
        // selected.
        return PersistentScene.Static.CardListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
    }

    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        // Clears first, so the stored list always mirrors exactly the controller's selection at
        // confirm time.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        PersistentScene.Static.CardListSetupData.SelectedCardList.AddRange(cardListUIController.GetSelectedUserCardSlotInfoList());

        return true;
    }

    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        var valid = IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);

        // The rarity filter applies only to cards already eligible, only for unique bases with the
        // filter on, and hides any card of rarity 4 or below.
        if (valid != ValidType.None && _isUniqueCard == true && _showSRCardOnly == true && cardData.Rarity <= 4)
        {
            return ValidType.None;
        }

        return valid;
    }

    /// <summary>
    /// Every None result is checked before any Disable result: no base, a base with Fusion 0, the
    /// base card itself, or a material the calculator rejects all return None even when the
    /// material would also be disabled.
    /// </summary>
    public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        if (baseUserCardInfo == null || baseCardData == null)
        {
            return ValidType.None;
        }
        if (baseCardData.Fusion == 0)
        {
            return ValidType.None;
        }
        if (userCardInfo.SlotIndex == baseUserCardInfo.SlotIndex)
        {
            return ValidType.None;
        }

        // Unique bases are checked with the empower rule, others with the evolve rule.
        if (baseCardData.IsUnique() == true)
        {
            if (CardExpCalculator.CheckEmpowerResult(baseUserCardInfo, baseCardData, userCardInfo, cardData) == false)
            {
                return ValidType.None;
            }
        }
        else
        {
            if (CardExpCalculator.CheckEvolveResult(baseUserCardInfo, baseCardData, userCardInfo, cardData) == false)
            {
                return ValidType.None;
            }
        }

        if (cardData.Fusion == 0)
        {
            return ValidType.Disable;
        }
        // Cards that pass the base checks but cannot be burned or have Fusion 0 stay listed as
        // Disable.
        if (UserCardInfoList.IsBurnAbleCard(userCardInfo) == false)
        {
            return ValidType.Disable;
        }
        
        return ValidType.Enable;
    }
}
