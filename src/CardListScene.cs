/*
 * Runs a card picking list screen. Awake reads the shared setup in
 * PersistentScene.Static.CardListSetupData and picks one CardListInfoSubBase from an inspector
 * array by the setup's type. It then wires the CardListSelectController callbacks and the buttons.
 * The chosen sub object builds the list, marks disabled slots, and handles select, deselect, focus
 * and confirm, while this class relays input and triggers refreshes. Update polls the focused slot
 * every frame and forwards only changes. For EnhanceBase alone, a panel of three enhance modes is
 * derived from the user's cards, and switching mode rebuilds the list while keeping the selection.
 */
using System.Linq;
using UnityEngine;
using Shared.DataClass;

public class CardListScene : BaseScene
{

    #region 클래스 정의


	[System.Serializable]
	public class CardListInfoContainer
	{
		public Transform CardListParent;
		public Vector3 CardSize;
		public Vector3 CardSpacing;
		public UIDraggablePanel DragPanel;
		public Vector3 FocusCardAddSize;
		public Vector3 PositionAdd;
		public UIScrollBar ScrollBar;
		public Vector2 ScrollBarTabSize;
		public int VisibleCardCount;
        /// <summary>
        /// Muted around each select or deselect that was a tap rather than a drag, while the card
        /// plays its own select sound; it is unmuted again after every select or deselect.
        /// </summary>
        public GameObject CardClicker;
        /// <summary>
        /// Copied to CardListSelectController in Awake, together with CardColliderSize, as the
        /// click collider's z offset.
        /// </summary>
        public float CardColliderZoffset;
        public Vector3 CardColliderSize;
	}

	[System.Serializable]
    public class CardListObjectContainer
    {
		/// <summary>
		/// Indexed by the integer value of CardListInfoSubType, so element 0 serves EnhanceBase,
		/// element 5 serves GrowCard, and so on; null elements are skipped.
		/// </summary>
		public CardListInfoSubBase[] CardListInfoSubList;
		public CardSortPopupComponent CardSortPopupComponent;
		public UIButtonController CancelButton;
        public UIButtonController ConfirmButton;
        public GameObject SortMenuButton;
        public GameObject NoCardPanel;
	}

    [System.Serializable]
    public class CardInfoCheckContainer
    {
        public GameObject CardInfoCheckButton;
        public GameObject CheckedSprite;
    }

	/// <summary>
	/// The order of these values must match CardListInfoSubList, because SetCardListSubType
	/// compares the cast value with the array index; None (-1) matches no index, so no sub object
	/// is chosen.
	/// </summary>
	public enum CardListInfoSubType
    {
        None = -1,
        EnhanceBase = 0,
        EnhanceBurn,
        EvolveBase,
        EvolveBurn,
        Sell,
        GrowCard,
        CraftBreak,
        GetInStorage,
        GetOutStorage,
        SynthesizeTarget,
        SynthesizeBase,
        SynthesizeSub,
        SynthesizeNormal,
	}

    #endregion


	public CardListSelectController CardListSelectController;
    public CardListObjectContainer CardCardListObjects;
    public CardListInfoContainer CardListInfos;
    /// <summary>
    /// Groups the enhance mode panel: the objects shown only in EnhanceBase, the open and close
    /// buttons, and three mode buttons.
    /// </summary>
    [System.Serializable]
    public class CardInfoEnhanceType
    {
        public GameObject[] EnhanceTypeOnly;

        public GameObject ButtonOpen;
        public GameObject ButtonClose;

        public GameObject EnhancePanel;

        public CardInfoEnhanceButton Button1Base;
        public CardInfoEnhanceButton Button2All;
        public CardInfoEnhanceButton Button3Easy;
    }
    /// <summary>
    /// Each mode button has three visual objects, and RefreshEnhanceButtonState keeps exactly one
    /// of them active.
    /// </summary>
    [System.Serializable]
    public class CardInfoEnhanceButton
    {
        public GameObject ButtonSelected;
        public GameObject ButtonEnable;
        public GameObject ButtonDisable;

        /// <summary>
        /// Computed once in RefreshEnhanceButtonState(true); it decides between the Disable visual
        /// and the Selected/Enable pair.
        /// </summary>
        public bool Enable { get; set; }
    }
    public CardInfoEnhanceType CardInfoEnhanceTypes;

    public CardInfoCheckContainer CardInfoCheckObjects;

	/// <summary>
	/// Drives all the Is... predicates below, so it must be set by SetCardListSubType before any of
	/// them are read.
	/// </summary>
	private CardListInfoSubType _cardListInfoSubType = CardListInfoSubType.None;

    private CardListInfoSubBase _currCardListInfoSub = null;
	/// <summary>
	/// Resolved in RefreshCardList; stays null when the setup has no BaseCard, and _baseCardData is
	/// then null too.
	/// </summary>
	private UserCardInfo _baseUserCardInfo = null;
	private CardData _baseCardData = null;

    /// <summary>
    /// Starts at -1, so the first frame that reports any other slot triggers OnFocusCard, while a
    /// report of -1 triggers nothing.
    /// </summary>
    private int _prevFocusedCardSlotIndex = -1;

    /// <summary>
    /// Persisted under the option key "ShowCardDetailInfo" and reapplied by
    /// RefreshCardDetailInfoState.
    /// </summary>
    private bool _showCardDetailInfo = false;

    /// <summary>
    /// Set while an enhance mode handler runs; only OnClickEnhanceTypeOpen checks it and returns
    /// early when it is set.
    /// </summary>
    private bool _processExist = false;

    /// <summary>
    /// Returns true for the enhance and evolve types, both base and burn, and false for every other
    /// type, including None.
    /// </summary>
    public static bool CheckBaseCard(CardListInfoSubType currType)
    {
        switch (currType)
        {
            case CardListInfoSubType.EnhanceBase:
            case CardListInfoSubType.EnhanceBurn:
            case CardListInfoSubType.EvolveBase:
            case CardListInfoSubType.EvolveBurn:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// The order matters: SetCardListSubType must run before the lock, enhance and refresh steps,
    /// which read _cardListInfoSubType and _currCardListInfoSub. RefreshEnhanceButtonState(true)
    /// must precede RefreshCardList, because it sets the build list type that the first build uses.
    /// </summary>
    private void Awake()
	{
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Cancel Button must always enable
        if (CardCardListObjects.CancelButton != null)
        {
            CardCardListObjects.CancelButton.SetButtonEnable(true);
        }

        // Confirm is switched on only when the scene is reopened with a type and an earlier
        // selection; otherwise its state is left untouched here.
        if (PersistentScene.Static.CardListSetupData.Type != CardListInfoSubType.None &&
            PersistentScene.Static.CardListSetupData.SelectedCardList.Count > 0)
        {
            CardCardListObjects.ConfirmButton.SetButtonEnable(true);
        }

        // sort mode
        if (CardCardListObjects.CardSortPopupComponent != null)
        {
            // Sort choices come back through OnSortTypeChanged, which rebuilds or re-sorts the
            // list.
            CardCardListObjects.CardSortPopupComponent.OnClickSortFunc = OnSortTypeChanged;

            // every CardListScene has different sort condition pattern
            PersistentScene.Static.CardListSetupData.SortMode.ResetCondition();

            CardCardListObjects.CardSortPopupComponent.SortMode = PersistentScene.Static.CardListSetupData.SortMode;
        }

        // Chooses and initializes the sub object; the handlers that need one do nothing until it
        // is set.
        SetCardListSubType(PersistentScene.Static.CardListSetupData.Type);

		CardListSelectController.OnClick = OnSelectCard;
        CardListSelectController.OnHold = OnHoldCard;
        CardListSelectController.CardClickColliderSize = CardListInfos.CardColliderSize;
        CardListSelectController.CardClickColliderZoffset = CardListInfos.CardColliderZoffset;
        // Lock buttons are offered only for EnhanceBase and EvolveBase.
        CardListSelectController.UseLockButtons = IsCardListLockAble();

        if (CardInfoEnhanceTypes.EnhanceTypeOnly != null)
        {
            foreach (var on in CardInfoEnhanceTypes.EnhanceTypeOnly)
                UIHelper.EnableGameObject(on, IsCardListSubTypeEnhanceType() == true);
        }

        if (IsCardListSubTypeEnhanceType())
        {
            // Computes each mode's availability and the default build type before the list is
            // first built.
            RefreshEnhanceButtonState(true);
            UIHelper.RegisterUIButtonHandler(CardInfoEnhanceTypes.ButtonOpen, gameObject, OnClickEnhanceTypeOpen, true, true);
            UIHelper.RegisterUIButtonHandler(CardInfoEnhanceTypes.ButtonClose, gameObject, OnClickEnhanceTypeClose, true, true);
            UIHelper.RegisterUIButtonHandler(CardInfoEnhanceTypes.Button1Base.ButtonEnable, gameObject, OnClickEnhance1Base, true, true);
            UIHelper.RegisterUIButtonHandler(CardInfoEnhanceTypes.Button2All.ButtonEnable, gameObject, OnClickEnhance2All, true, true);
            UIHelper.RegisterUIButtonHandler(CardInfoEnhanceTypes.Button3Easy.ButtonEnable, gameObject, OnClickEnhance3Easy, true, true);
        }

        RefreshCardList();

        // The confirm handler is registered on the button's ButtonEnable object, not on the
        // controller itself.
        UIHelper.RegisterUIButtonHandler((CardCardListObjects.ConfirmButton.ButtonEnable), gameObject, OnClickConfirm, true, true);
        UIHelper.RegisterUIButtonHandler((CardCardListObjects.CancelButton), gameObject, OnClickCancel);
        UIHelper.RegisterUIButtonHandler((CardCardListObjects.SortMenuButton), gameObject, OnClickSortPreset, true, true);
        UIHelper.RegisterUIButtonHandler((CardInfoCheckObjects.CardInfoCheckButton), gameObject, OnClickCardInfoCheck, true, true);
		// Pushes the initial focus to the sub object before the first Update.
		UpdateFocusedCardInfo();

        // dragPanel draggable
        UIHelper.SetWholePanelDraggable(
            CardListInfos.DragPanel
        );

        // Read after the list is built, so RefreshCardDetailInfoState can apply it to the
        // controller's cards.
        _showCardDetailInfo = PersistentScene.Static.Option.GetValueBool("ShowCardDetailInfo");

        RefreshCardDetailInfoState();
    }

	private void Start()
	{
	}

	/// <summary>
	/// Polls every frame because focus changes through scrolling, not only through clicks.
	/// </summary>
	private void Update()
	{
		UpdateFocusedCardInfo();
	}

	private void OnDestroy()
	{

	}

    public override void OnMoved()
    {
        BaseMenuTemplateComponent.UpdateHudState();
    }

	/// <summary>
	/// The sub object can veto leaving by returning false; with no sub object, confirm simply
	/// returns to the previous scene.
	/// </summary>
	private void OnClickConfirm()
	{
        if (_currCardListInfoSub != null && !_currCardListInfoSub.OnClickConfirm(CardListSelectController))
            return;
        
		PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
	}

	private void OnClickCancel()
	{
		PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
	}

    /// <summary>
    /// Holding a card opens its detail popup; this works with no sub object and for disabled slots.
    /// </summary>
    private void OnHoldCard(GameObject senderObject)
    {
        var card = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(senderObject);
        if (card == null) return;

        if (card.UserCardInfo == null) return;
        PersistentScene.Static.ShowCardDetailPopup(card.UserCardInfo);
    }

	/// <summary>
	/// Toggles the tapped slot through the sub object and ignores disabled slots. Sounds play only
	/// for taps, not drags, and a deselect plays no sound in choose-one types. Confirm is
	/// re-evaluated afterwards from the new selection.
	/// </summary>
	private void OnSelectCard(GameObject senderObject)
	{
		if (_currCardListInfoSub == null)
			return;

		var card = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(senderObject);
		if (card == null)
            return;

        if (CardListSelectController.IsUserCardDisabled(card.CardSlotIndex))
			return;

        if (!CardListSelectController.IsUserCardSelected(card.CardSlotIndex))
        {
            if (!CardListSelectController.Dragged)
            {
                SoundHelper.SetMute(CardListInfos.CardClicker, true);
                card.PlaySelectSound(true);
            }

            _currCardListInfoSub.OnSelectCard(card.CardSlotIndex, CardListSelectController, false);

            SoundHelper.SetMute(CardListInfos.CardClicker, false);
        }
        else
        {
            if (!CardListSelectController.Dragged)
            {
                SoundHelper.SetMute(CardListInfos.CardClicker, true);
                if (!IsCardListSubTypeChooseOne())
                    card.PlaySelectSound(false);
            }

            _currCardListInfoSub.OnDeSelectCard(card.CardSlotIndex, CardListSelectController);

            SoundHelper.SetMute(CardListInfos.CardClicker, false);
        }

        UpdateButtonEnabledState();
    }

	/// <summary>
	/// Resolves the base card and rebuilds with the selection cleared, then reapplies the slots the
	/// sub object remembers. Synthesize types build a fresh UserCardInfo from the setup's BaseCard.
	/// The other types look the card up by SlotIndex in the user's card list.
	/// </summary>
	private void RefreshCardList()
	{
		if (_currCardListInfoSub == null)
			return;

        if (IsCardListSubTypeDummyBaseCard())
        {
            _baseUserCardInfo = (PersistentScene.Static.CardListSetupData.BaseCard != null ? 
				new UserCardInfo(PersistentScene.Static.CardListSetupData.BaseCard) : null);
        }
        else
        {
            _baseUserCardInfo = (PersistentScene.Static.CardListSetupData.BaseCard != null ? 
				PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex) : null);
        }
		_baseCardData = (_baseUserCardInfo != null ? 
			PersistentScene.Static.CardDataManager.GetCardData(_baseUserCardInfo.CardNumber): null);

		RefreshCardList(true);

		// UpdateSetCardList
		var savedSlotIndexList = _currCardListInfoSub.GetSelectedCardSlotIndex();

		CardListSelectController.SetUserCardSelected(savedSlotIndexList);
		// UpdateUserCardInfoList
		_currCardListInfoSub.Refresh(CardListSelectController);
	}

	/// <summary>
	/// Builds the list in this order: the sub object supplies the cards and the disabled slots, the
	/// controller sorts them with the current comparer, then the disabled slots are applied.
	/// Passing false keeps the current selection.
	/// </summary>
	private void RefreshCardList(bool clearSelectInfo)
	{
		var cardListForRefresh = _currCardListInfoSub.BuildCardListForRefresh(CardListSelectController,
                _baseUserCardInfo, _baseCardData, clearSelectInfo);

        CardListSelectController.InitSortedCardIndexList(cardListForRefresh.UserCardList, 
			CardSortPopupComponent.GetUserCardSortComparer(), clearSelectInfo);

		CardListSelectController.SetUserCardDisabled(cardListForRefresh.DisableCardSlotList);

        // The no-card panel shows only when the built list is empty.
        UIHelper.EnableGameObject(CardCardListObjects.NoCardPanel, (cardListForRefresh.UserCardList.Count <= 0));
	}

	/// <summary>
	/// Forwards focus only when the slot index differs from the last one forwarded, so OnFocusCard
	/// is not called every frame.
	/// </summary>
	private void UpdateFocusedCardInfo()
	{
        if (_currCardListInfoSub == null)
            return;

        var currFocusedCardSlotIndex = CardListSelectController.GetFocusedCardSlotIndex();
        if (_prevFocusedCardSlotIndex != currFocusedCardSlotIndex)
        {
            _prevFocusedCardSlotIndex = currFocusedCardSlotIndex;
            _currCardListInfoSub.OnFocusCard(currFocusedCardSlotIndex, CardListSelectController);
        }
	}

	private void UpdateButtonEnabledState()
    {
        if (CardCardListObjects.ConfirmButton != null)
        {
            // Confirm follows whether any card is selected, so deselecting the last card disables
            // it.
            CardCardListObjects.ConfirmButton.SetButtonEnable(CardListSelectController.SelectedCardExists);
        }
    }

	private void OnClickSortPreset()
    {
		if (CardCardListObjects.CardSortPopupComponent != null)
        {
			CardCardListObjects.CardSortPopupComponent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Keeps the checkbox sprite and the cards' detail display on the same value.
    /// </summary>
    private void RefreshCardDetailInfoState()
    {
        UIHelper.EnableGameObject(CardInfoCheckObjects.CheckedSprite, _showCardDetailInfo);
        CardListSelectController.EnableCardDetailInfo(_showCardDetailInfo);
    }

    /// <summary>
    /// Flips the option, stores it so later scenes start with the same choice, then reapplies it.
    /// </summary>
    private void OnClickCardInfoCheck()
    {
        _showCardDetailInfo = !_showCardDetailInfo;
        PersistentScene.Static.Option.SetValue("ShowCardDetailInfo", _showCardDetailInfo);

        RefreshCardDetailInfoState();
    }

	/// <summary>
	/// Stores the new mode. If its condition part changed, the list is rebuilt while keeping the
	/// selection; otherwise the existing entries are only re-sorted. Either way, focus returns to
	/// the top of the list.
	/// </summary>
	public void OnSortTypeChanged(CardSortPopupComponent.ModeInfo sortMode)
    {
		DebugWrapper.Log("OnSortTypeChanged : " + sortMode);

		PersistentScene.Static.CardListSetupData.SortMode.SetValue(sortMode, true);
		if (PersistentScene.Static.CardListSetupData.SortMode.CondChange)
		{
			RefreshCardList(false);
		}
		else
		{
			CardListSelectController.RearrangeSortedCardIndexList(
				CardSortPopupComponent.GetUserCardSortComparer());
		}

		// restore focused card on scroll-top
		CardListSelectController.SetTargetFocusListIndex(0, false);
    }

	/// <summary>
	/// First deactivates every sub object, then activates the single one whose array index equals
	/// the type's integer value. For example, GrowCard (5) selects element 5. If that element is
	/// null or out of range, or the type is None, no sub object is chosen.
	/// </summary>
	private void SetCardListSubType(CardListInfoSubType type)
	{
		_cardListInfoSubType = type;
		_currCardListInfoSub = null;

		if (CardCardListObjects.CardListInfoSubList != null)
		{
			for (var ii = 0; ii < CardCardListObjects.CardListInfoSubList.Length; ii++)
			{
				var card = CardCardListObjects.CardListInfoSubList[ii];
				if (card != null)
					card.gameObject.SetActive(false);
			}

			for (var ii = 0; ii < CardCardListObjects.CardListInfoSubList.Length; ii++)
			{
				var card = CardCardListObjects.CardListInfoSubList[ii];
				if (card != null && (int)_cardListInfoSubType == ii)
				{
					_currCardListInfoSub = card;
					// Initialize runs before the object is activated, so it is ready when its own
					// Unity callbacks fire.
					_currCardListInfoSub.Initialize(this);
					card.gameObject.SetActive(true);

					break;
				}
			}
		}
	}
	/// <summary>
	/// Used only to skip the deselect sound; note that EvolveBurn is not included, unlike in
	/// CheckBaseCard.
	/// </summary>
	public bool IsCardListSubTypeChooseOne()
	{
		if (_cardListInfoSubType == CardListInfoSubType.EnhanceBase ||
			_cardListInfoSubType == CardListInfoSubType.EvolveBase ||
			_cardListInfoSubType == CardListInfoSubType.EnhanceBurn ||
            _cardListInfoSubType == CardListInfoSubType.GrowCard)
			return true;

		return false;
	}

    public bool IsCardListLockAble()
    {
        if (_cardListInfoSubType == CardListInfoSubType.EnhanceBase ||
            _cardListInfoSubType == CardListInfoSubType.EvolveBase)
            return true;
        return false;
    }

    public bool IsCardListSubTypeEnhanceType()
    {
        return (_cardListInfoSubType == CardListInfoSubType.EnhanceBase);
    }

    /// <summary>
    /// These types get a detached UserCardInfo copy of the base card in RefreshCardList instead of
    /// a lookup in the user's card list.
    /// </summary>
    public bool IsCardListSubTypeDummyBaseCard()
    {
        return (_cardListInfoSubType == CardListInfoSubType.SynthesizeTarget ||
            _cardListInfoSubType == CardListInfoSubType.SynthesizeBase ||
            _cardListInfoSubType == CardListInfoSubType.SynthesizeSub ||
            _cardListInfoSubType == CardListInfoSubType.SynthesizeNormal);
    }

    /// <summary>
    /// Toggles the mode panel. On opening, it refreshes only the button visuals from the current
    /// mode; the stored Enable flags are not recomputed.
    /// </summary>
    public void OnClickEnhanceTypeOpen()
    {
        if (_processExist)
            return;

        _processExist = true;

        if (CardInfoEnhanceTypes.EnhancePanel != null && 
            !CardInfoEnhanceTypes.EnhancePanel.gameObject.activeSelf)
        {
            RefreshEnhanceButtonState(false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.EnhancePanel, true);
        }
        else
        {
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.EnhancePanel, false);
        }

        _processExist = false;
    }

    public void OnClickEnhanceTypeClose()
    {
        UIHelper.EnableGameObject(CardInfoEnhanceTypes.EnhancePanel, false);
    }

    /// <summary>
    /// Rebuilds only when the mode actually changes, then always closes the panel; the other two
    /// mode handlers follow the same pattern.
    /// </summary>
    public void OnClickEnhance1Base()
    {
        _processExist = true;

        if (_currCardListInfoSub.CardListType != CardListInfoSubBase.CardListTypeEnum.EnhanceTwo)
        {
            _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceTwo);
            OnChangeEnhanceType();
        }

        _processExist = false;
        OnClickEnhanceTypeClose();
    }

    public void OnClickEnhance2All()
    {
        _processExist = true;

        if (_currCardListInfoSub.CardListType != CardListInfoSubBase.CardListTypeEnum.EnhanceBindAll)
        {
            _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceBindAll);
            OnChangeEnhanceType();
        }

        _processExist = false;
        OnClickEnhanceTypeClose();
    }

    public void OnClickEnhance3Easy()
    {
        _processExist = true;

        if (_currCardListInfoSub.CardListType != CardListInfoSubBase.CardListTypeEnum.EnhanceBindEasy)
        {
            _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceBindEasy);
            OnChangeEnhanceType();
        }

        _processExist = false;
        OnClickEnhanceTypeClose();
    }

    /// <summary>
    /// Rebuilds with the current mode while keeping the selection, then scrolls focus back to the
    /// top.
    /// </summary>
    public void OnChangeEnhanceType()
    {
        RefreshCardList(false);

        // restore focused card on scroll-top
        CardListSelectController.SetTargetFocusListIndex(0, false);
    }

    /// <summary>
    /// With callOnInitialize set, all user cards are scanned once. Burn-only cards with FusionType
    /// 3, 4 or 5 mark their mode as available, and for 3 and 4 the highest Rarity is tracked. Other
    /// cards that the sub object reports as Enable are collected for the checks below. The visual
    /// states are then applied in both cases.
    /// </summary>
    private void RefreshEnhanceButtonState(bool callOnInitialize)
    {
        if (callOnInitialize)
        {
            var card1Base = false;
            var card1BaseBind = 0;

            var card2All = false;
            var card2AllBind = 0;

            var card3Easy = false;

            var card4OverEnhance = false;
            var card5OverEnhance = false;

            var card6ReEnhance = false;
            var card6ReEnhance2 = false;

            var cardList = new System.Collections.Generic.List<UserCardInfo>();
            foreach (var userCard in PersistentScene.Static.UserCardInfoList)
            {
                var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCard.CardNumber);
                if (cardData == null)
                    continue;

                if (cardData.IsBurnOnlyCard())
                {
                    if (cardData.FusionType == 3)
                    {
                        card1Base = true;
                        card1BaseBind = System.Math.Max(card1BaseBind, cardData.Rarity);
                    }
                    else if (cardData.FusionType == 4)
                    {
                        card2All = true;
                        card2AllBind = System.Math.Max(card2AllBind, cardData.Rarity);
                    }
                    else if (cardData.FusionType == 5)
                    {
                        card3Easy = true;
                    }

                    continue;
                }

                var validInfo = _currCardListInfoSub.IsValidCardOnList(userCard, cardData, _baseUserCardInfo, _baseCardData);
                if (validInfo == CardListInfoSubBase.ValidType.Enable)
                {
                    if (cardData.EasyBindAble)
                        card6ReEnhance2 = true;

                    cardList.Add(userCard);
                }
            }

            // For example, burn-only FusionType 3 cards of Rarity 2 and 4 give card1BaseBind 4, so
            // a listed card of Rarity 3 sets card4OverEnhance. With no such burn card, the bind
            // stays 0 and matches only Rarity 0 or below. card5OverEnhance also requires
            // IsEnhanceOverable, and the loop stops once both flags are true.
            foreach (var userCard in cardList)
            {
                var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCard.CardNumber);
                if (cardData == null)
                    continue;

                if (cardData.Rarity <= card1BaseBind)
                    card4OverEnhance = true;

                if (cardData.Rarity <= card2AllBind)
                {
                    if (userCard.IsEnhanceOverable(cardData))
                        card5OverEnhance = true;
                }

                if (card4OverEnhance && card5OverEnhance)
                    break;
            }

            // count check
            var sameCards = cardList.GroupBy(x => x.CardNumber).Where(x => (x.Count() > 1)).SelectMany(x => x).ToList();
            card6ReEnhance = (sameCards.Count > 0);

            // enable?
            CardInfoEnhanceTypes.Button1Base.Enable = card6ReEnhance;
            CardInfoEnhanceTypes.Button2All.Enable = (card1Base && card4OverEnhance) || (card2All && card5OverEnhance) || (card3Easy && card6ReEnhance2);
            CardInfoEnhanceTypes.Button3Easy.Enable = card3Easy && card6ReEnhance2;

            // default mode
            if (CardInfoEnhanceTypes.Button1Base.Enable)
                _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceTwo);
            else if (CardInfoEnhanceTypes.Button2All.Enable)
                _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceBindAll);
            else if (CardInfoEnhanceTypes.Button3Easy.Enable)
                _currCardListInfoSub.SetBuildCardListType(CardListInfoSubBase.CardListTypeEnum.EnhanceBindEasy);
        }

        // An enabled button shows Selected when it is the current build type and Enable otherwise,
        // while a disabled one shows only Disable; the same rule applies to all three buttons.
        if (CardInfoEnhanceTypes.Button1Base.Enable)
        {
            var resState = (_currCardListInfoSub.CardListType == CardListInfoSubBase.CardListTypeEnum.EnhanceTwo);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonSelected, resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonEnable, !resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonDisable, false);
        }
        else
        {
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonSelected, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonEnable, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button1Base.ButtonDisable, true);
        }

        if(CardInfoEnhanceTypes.Button2All.Enable)
        {
            var resState = (_currCardListInfoSub.CardListType == CardListInfoSubBase.CardListTypeEnum.EnhanceBindAll);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonSelected, resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonEnable, !resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonDisable, false);
        }
        else
        {
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonSelected, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonEnable, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button2All.ButtonDisable, true);
        }

        if(CardInfoEnhanceTypes.Button3Easy.Enable)
        {
            var resState = (_currCardListInfoSub.CardListType == CardListInfoSubBase.CardListTypeEnum.EnhanceBindEasy);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonSelected, resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonEnable, !resState);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonDisable, false);
        }
        else
        {
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonSelected, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonEnable, false);
            UIHelper.EnableGameObject(CardInfoEnhanceTypes.Button3Easy.ButtonDisable, true);
        }
    }
}
