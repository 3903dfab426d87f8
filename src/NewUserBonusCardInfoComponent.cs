/*
 * Shows one bonus card offered to new users: its small card image, name, skill text and a role
 * description, with back, confirm and info buttons. Awake wires the buttons to handlers that
 * forward to the public Action fields. Confirm first shows a popup naming the card and calls
 * ActionClickConfirm with the card number only from that popup's accept callback. SetData looks
 * the card up by number, rebuilds the image only when the number differs from the stored card, and
 * then fills the labels. CardNumber reads 0 until a card has been stored.
 */
using UnityEngine;
using Shared;
using System;

public class NewUserBonusCardInfoComponent : MonoBehaviour
{
    /// <summary>
    /// 전체 창 단위
    /// </summary>
    public GameObject RootPanel;

    public UILabel CardNameLabel;
    public UILabel CardSkillLabel;
    public UILabel CardSkillDescLabel;
    public UILabel CardRoleInfoLabel;

    public Transform CardPosition;
    public float CardSize;

    public GameObject ButtonBack;
    public UIButtonController ButtonConfirm;
    public UIButtonController ButtonInfo;

    public GameObject[] ShowOnConfirm;

    private Shared.DataClass.CardData _cardData = null;
    private GameObject _cardGameObject;

    public int CardNumber
    {
        get { return _cardData != null ? _cardData.Number : 0; }
    }

    #region UNITY
    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(ButtonBack, this.gameObject, OnClickBack
                                         , true, true);

        if (ButtonConfirm != null)
            UIHelper.RegisterUIButtonHandler(ButtonConfirm.ButtonEnable, this.gameObject, OnClickConfirm
                                             , true, true);

        if (ButtonInfo != null)
            UIHelper.RegisterUIButtonHandler(ButtonInfo.ButtonEnable, this.gameObject, OnClickInfo
                                             , true, true);
    }
    #endregion UNITY

    public Action ActionClickBack = null;
    public Action<int> ActionClickConfirm = null;
    public Action<int> ActionClickInfo = null;

    public void OnClickBack()
    {
        if (ActionClickBack != null)
            ActionClickBack();
    }

    public void OnClickConfirm()
    {
        // Before SetData has stored a card, confirm does nothing and no popup appears.
        if (_cardData == null)
            return;

        var cardName = _cardData.GetFullName();
        var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_RECEIVE_CHECK, "name", cardName);

        // ProcessConfirm is passed as the popup's accept callback, so ActionClickConfirm fires
        // only after the user accepts.
        PersistentScene.Static.ShowConfirmPopup(message, ProcessConfirm, null, false);
    }

    void ProcessConfirm()
    {
        if (ActionClickConfirm != null)
            ActionClickConfirm(this.CardNumber);
    }

    public void OnClickInfo()
    {
        if (ActionClickInfo != null)
            ActionClickInfo(this.CardNumber);
    }

    public void SetData(int cardNumber, bool rewardAble)
    {
        const bool Yes = true;

        // The confirm button and every ShowOnConfirm object follow rewardAble, while the info
        // button is always enabled.
        if (this.ButtonConfirm != null)
            this.ButtonConfirm.SetButtonEnable(rewardAble == Yes);

        if (this.ButtonInfo != null)
            this.ButtonInfo.SetButtonEnable(true);

        if (this.ShowOnConfirm != null)
        {
            foreach (var item in this.ShowOnConfirm)
                UIHelper.EnableGameObject(item, rewardAble == Yes);
        }

        //card

        var cardData = PersistentScene.Static.CardDataManager.GetCardData(cardNumber);
        // An unknown number returns here, keeping the previous image, labels and stored card,
        // although the button states above have already changed.
        if (cardData == null)
            return;

        // CardNumber still reflects the previously stored card, which is 0 on the first call.
        // Calling again with the same number, as the list component does on refresh, skips the
        // rebuild and only refreshes the labels.
        bool reload = ((CardNumber != cardData.Number));

        if (reload == true)
        {
            // The old image is destroyed before a new one is built, so this component holds at
            // most one card image.
            UnityEngine.GameObject.Destroy(this._cardGameObject);
            this._cardGameObject = null;

            var showcardInfo = new Shared.DataClass.ShowCardInfo()
            {
                Number = cardData.Number,
            };

            var buildInfo = new BuildCardInfo(showcardInfo
                            , cardData
                            , Vector3.one * this.CardSize
                            , this.CardPosition
                            , null)
                            {
                                BoostValueShowType = BoostValueShowType.Flash,
                            };

            this._cardGameObject = PersistentScene.Static.BuildCardSmallImage(buildInfo);
        }

        // The card is stored only after the reload check, because that check has to compare
        // against the old card.
        _cardData = cardData;

        UIHelper.SetUiLabelText(this.CardNameLabel, cardData.GetFullName());

        // The skill is looked up by index and level. When no skill is found, the "none" name text
        // is shown and the description is cleared.
        var skillData = PersistentScene.Static.SkillDataManager.GetData(cardData.SkillIndex, cardData.SkillLevel);
        if (skillData != null)
        {
            UIHelper.SetUiLabelText(this.CardSkillLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_NAME, "value", skillData.NameKor));
            UIHelper.SetUiLabelText(this.CardSkillDescLabel, skillData.FixDesc);
        }
        else
        {
            UIHelper.SetUiLabelText(this.CardSkillLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_NAME_NONE));
            UIHelper.SetUiLabelText(this.CardSkillDescLabel, string.Empty);
        }

        // A role other than the three below leaves NONE, and NONE is still passed to the text
        // lookup.
        ClientTextKey.MessageKey message = ClientTextKey.MessageKey.NONE;
        switch(cardData.Role)
        {
            case DataClass.CardRoleType.Tanker:
                message = cardData.IsActive() ? ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_TANKER_ACTIVE : ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_TANKER_PASSIVE;
                break;

            case DataClass.CardRoleType.Dealer:
                message = cardData.IsActive() ? ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_DEALER_ACTIVE : ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_DEALER_PASSIVE;
                break;

            case DataClass.CardRoleType.Healer:
                message = cardData.IsActive() ? ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_HEALER_ACTIVE : ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_ROLE_HEALER_PASSIVE;
                break;
        }

        UIHelper.SetUiLabelText(this.CardRoleInfoLabel, UtilityLocalize.GetClientTextMessage(message));
    }
}
