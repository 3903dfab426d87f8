/*
 * Fills the bonus panel from either of two data kinds and runs the card sub-panels under it. The
 * new-user overload stores the card numbers and works out whether a card may be claimed today. The
 * comeback overload clears both and hides the card list button. Each overload goes through Show,
 * which closes both sub-panels before turning the root on. Awake wires the callbacks: the list's
 * info click opens the info panel for that card, and the info panel's confirm reaches
 * ActionSelectCard.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The comeback bonus panel (Prefab/ComebackBonusPanel), also shown for the new-user bonus: its
/// title, description and the days received so far. The new-user bonus also offers cards: on the
/// day whose reward is GetLastCard the card list opens and one of them can be claimed, which
/// ActionSelectCard sends on.
/// </summary>
public class ComebackBonusComponent : MonoBehaviour
{
    public GameObject RootPanel;
    public UILabel BonusTitleLabel;
    public UILabel BonusDescLabel;
    public UILabel BonusDayLabel;
    public UILabel BonusPeriodLabel;
    public GameObject BonusCloseButton;
    public GameObject BonusCardListButton;
    public NewUserBonusCardListComponent BonusCardListComponent;
    public NewUserBonusCardInfoComponent BonusCardInfoComponent;

    /// <summary>
    /// Set by ShowPanel and read later, whenever the card list or card info panel opens.
    /// </summary>
    private List<int> _cardNumbers = new List<int>();
    private bool _cardRewardAble = false;

    public Action<int> ActionSelectCard { get; set; }

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(BonusCloseButton, gameObject, OnClickClose);
        UIHelper.RegisterUIButtonHandler(BonusCardListButton, gameObject, OnClickCardList);

        BonusCardListComponent.ActionClickBack = () => UIHelper.EnableGameObject(BonusCardListComponent.RootPanel, false);
        BonusCardListComponent.ActionClickInfo = ShowCardInfo;
        BonusCardInfoComponent.ActionClickBack = () => UIHelper.EnableGameObject(BonusCardInfoComponent.RootPanel, false);
        BonusCardInfoComponent.ActionClickConfirm = SelectCard;
    }

    public void ShowPanel(EventNewUserBonusData bonusData, int receivedCount, long startTimeMs, long endTimeMs)
    {
        // A copy is taken, so the panel keeps its own list; a null card array gives an empty list,
        // and the list button stays hidden.
        _cardNumbers = bonusData.CardNumber != null ? new List<int>(bonusData.CardNumber) : new List<int>();
        EventComebackBonusReward[] rewards = bonusData.RewardInfos ?? new EventComebackBonusReward[0];
        // receivedCount is the number of days received, so its reward sits at receivedCount - 1.
        // Example: 3 days received of 5 reads rewards[2]. A count of 0, or one above the reward
        // count, gives false without indexing the array.
        _cardRewardAble = receivedCount >= 1 && receivedCount <= rewards.Length
                          && rewards[receivedCount - 1].Type == (int)NewUserBonusType.GetLastCard;

        string period = string.Format("{0:yyyy/MM/dd} - {1:yyyy/MM/dd}",
                                      PersistentScene.Static.GetOffsetApplyedClientTime(startTimeMs),
                                      PersistentScene.Static.GetOffsetApplyedClientTime(endTimeMs));
        Show(bonusData.Title, bonusData.Desc, receivedCount, rewards.Length, period);
        UIHelper.EnableGameObject(BonusCardListButton, _cardNumbers.Count > 0);
        // This must come after Show, because Show hides the card list; the list then opens on its
        // own on the claim day.
        if (_cardRewardAble)
        {
            OnClickCardList();
        }
    }

    public void ShowPanel(EventComebackBonusData bonusData, int receivedCount)
    {
        // Clears card state left from an earlier new-user showing.
        _cardNumbers.Clear();
        _cardRewardAble = false;
        int days = bonusData.RewardInfos != null ? bonusData.RewardInfos.Length : 0;
        Show(bonusData.Name, bonusData.Desc, receivedCount, days, string.Empty);
        UIHelper.EnableGameObject(BonusCardListButton, false);
    }

    public void CloseAll()
    {
        UIHelper.EnableGameObject(BonusCardInfoComponent.RootPanel, false);
        UIHelper.EnableGameObject(BonusCardListComponent.RootPanel, false);
        UIHelper.EnableGameObject(RootPanel, false);
    }

    private void Show(string title, string desc, int receivedCount, int days, string period)
    {
        UIHelper.SetUiLabelText(BonusTitleLabel, title);
        UIHelper.SetUiLabelText(BonusDescLabel, desc);
        // For example, 2 days received of 7 rewards reads "2 / 7".
        UIHelper.SetUiLabelText(BonusDayLabel, string.Format("{0} / {1}", receivedCount, days));
        UIHelper.SetUiLabelText(BonusPeriodLabel, period);
        UIHelper.EnableGameObject(BonusCardInfoComponent.RootPanel, false);
        UIHelper.EnableGameObject(BonusCardListComponent.RootPanel, false);
        UIHelper.EnableGameObject(RootPanel, true);
    }

    private void OnClickClose()
    {
        UIHelper.EnableGameObject(RootPanel, false);
    }

    private void OnClickCardList()
    {
        UIHelper.EnableGameObject(BonusCardListComponent.RootPanel, true);
        BonusCardListComponent.SetData(_cardNumbers, _cardRewardAble);
    }

    private void ShowCardInfo(int cardNumber)
    {
        UIHelper.EnableGameObject(BonusCardInfoComponent.RootPanel, true);
        BonusCardInfoComponent.SetData(cardNumber, _cardRewardAble);
    }

    private void SelectCard(int cardNumber)
    {
        // With no listener set, the confirm does nothing.
        if (ActionSelectCard != null)
        {
            ActionSelectCard(cardNumber);
        }
    }
}
