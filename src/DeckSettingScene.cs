/*
 * Runs a deck editing screen for four deck presets. Awake copies the persistent deck presets into
 * a private working copy. The current preset's active and passive slots are drawn as thumbnail
 * objects held in two five-entry lists, and a card-number dictionary and the working deck are kept
 * in step with those lists. In edit mode the user can add, remove, swap, drag or auto-fill cards.
 * Changes reach the persistent deck manager only when a server request succeeds and its callback
 * writes the response back. Every mode switch goes through ChangeCardSelectMode, which rebuilds
 * the deck slots and the card list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using Shared.Helper;
using Util;

/// <summary>
/// The scene component. Inspector-wired container objects supply the UI, CardListSelectController
/// supplies the scrolling card list, and PersistentScene.Static supplies shared game data and
/// server requests.
/// </summary>
public class DeckSettingScene : BaseScene
{
    /// <summary>
    /// Inspector-wired references for the deck area. DeckPanelList1 is the active-card row and
    /// DeckPanelList2 the passive-card row: GetDeckPanel and CheckCardDragPosition both pick List1
    /// when isActive is true.
    /// </summary>
    [System.Serializable]
    public class DeckSettingContainerObjects
    {
        /// <summary>
        /// Indexed by the same deck index as _activeCardTemplateList. Each entry's DeckCardPosition
        /// becomes the parent of the thumbnail built for that index.
        /// </summary>
        public DeckSlotInfo[] DeckPanelList1;
        public DeckSlotInfo[] DeckPanelList2;

        public UILabel DeckBonusDescriptionLabel;
        public UILabel DeckTitleValue;
        public int DeckCount;

        /// <summary>
        /// Passed to BuildCardInfo as the size of every deck thumbnail built in AddCardToDeck.
        /// </summary>
        public Vector3 DeckCardSize;
        public Vector3 CardSpacing;
        public Vector3 AssistCardSize;

        public GameObject ClassDescButton;
        public GameObject ClassDescWindow;
        public UILabel ClassDescLabel;

        public GameObject EditButtonAllSlot;
        public GameObject SaveButtonAllSlot;
        public GameObject CancelButtonAllSlot;

        /// <summary>
        /// ChangeCardSelectMode shows every object in ViewModeOnly outside edit mode and every
        /// object in EditModeOnly only inside edit mode.
        /// </summary>
        public GameObject[] ViewModeOnly;
        public GameObject[] EditModeOnly;

        /// <summary>
        /// Only this object's world z is read. Dragged list cards and dragged deck cards are both
        /// moved onto that z plane while they follow the touch.
        /// </summary>
        public GameObject DragCardPositionZ;
        public UIDraggablePanel DragPanel;
        public UIPanel CardListPanel;

        /// <summary>
        /// Applied as localScale on the first drag frame of a card taken from the list.
        /// </summary>
        public Vector3 UserCardSize;
        public Vector3 PositionAdd;
        public int VisibleCardCount;
        public int VisibleBias;

        public UILabel TotalAtkOriginal;
        public UILabel TotalAtkNew;
        public UILabel TotalCostOriginal;
        public UILabel TotalCostNew;
        public UILabel TotalHpOriginal;
        public UILabel TotalHpNew;

        public CardSortPopupComponent CardSortPopupComponent;

        /// <summary>
        /// NextDeckButton and NextDeckDisabledButton are shown in turn: the disabled variant
        /// appears in edit mode, so the preset cannot be changed while edits are pending.
        /// </summary>
        public GameObject NextDeckButton;
        public GameObject NextDeckDisabledButton;

        /// <summary>
        /// Muted while the list is rebuilt or a card is dragged, then soft-unmuted afterwards. This
        /// keeps click sounds from firing for programmatic changes.
        /// </summary>
        public GameObject CardClicker;

        /// <summary>
        /// Both values are handed to CardListSelectController in Awake as the click collider of
        /// each list card.
        /// </summary>
        public float CardColliderZoffset;
        public Vector3 CardColliderSize;

        /// <summary>
        /// PlayCardSelectSound plays one of these two players and skips a player that is not
        /// assigned.
        /// </summary>
        public AudioSource CardSelectSoundPlayer;
        public AudioSource CardDeselectSoundPlayer;

        public GameObject BottomButtonsContainer;
    }

    /// <summary>
    /// Objects for the automatic deck builder. AutoDeckButton toggles the popup, the three role
    /// buttons call PushToDeckAutomatically, and Background closes the popup.
    /// </summary>
    [System.Serializable]
    public class AutoDeckContainerObjects
    {
        public GameObject AutoDeckPopup;
        public GameObject AutoDeckButton;
        public GameObject DealerButton;
        public GameObject TankerButton;
        public GameObject HealerButton;
        public GameObject Background;
    }

    /// <summary>
    /// RefreshLeaderIcon enables exactly one of the two icons, chosen by the current preset's bit
    /// in LeaderCardBitMap, and sets ButtonLabel to match.
    /// </summary>
    [System.Serializable]
    public class DeckLeaderContainerObjects
    {
        public UIButtonController IconActive;
        public UIButtonController IconPassive;
        public GameObject ButtonChange;
        public UILabel ButtonLabel;
    }

    /// <summary>
    /// The check button flips _showCardDetailInfo, and CheckedSprite mirrors its value.
    /// </summary>
    [System.Serializable]
    public class CardInfoCheckContainer
    {
        public GameObject CardInfoCheckButton;
        public GameObject CheckedSprite;
    }

    /// <summary>
    /// One deck slot. DeckCardPosition parents the thumbnail. DeckDragArea's world position and
    /// lossyScale define the drop rectangle tested in CheckCardDragPosition.
    /// </summary>
    [System.Serializable]
    public class DeckSlotInfo
    {
        public GameObject DeckCardPosition;
        public GameObject DeckDragArea;
    }

    /// <summary>
    /// None is view mode, where clicking a deck card focuses it in the list. EditAllDeckCard
    /// enables adding, removing and dragging cards.
    /// </summary>
    private enum CardSelectMode
    {
        None,
        EditAllDeckCard,
    }

    /// <summary>
    /// Starts at the enum default None, so the first ChangeCardSelectMode(None) call in Awake skips
    /// the mode-change branch but still rebuilds the screen.
    /// </summary>
    private CardSelectMode _cardSelectMode;

    public CardListSelectController CardListSelectController;

    public DeckSettingContainerObjects DeckSettingObjects;
    public AutoDeckContainerObjects AutoDeckObjects;
    public DeckLeaderContainerObjects DeckLeaderObjects;
    public CardInfoCheckContainer CardInfoCheckObjects;

    /// <summary>
    /// Drag state for a deck thumbnail. OnPressDeckCard sets it on press, OnDragDeckCard advances
    /// it, and ResetCardDragInfo clears it on release and on every mode change.
    /// </summary>
    private ThumbnailTemplateComponent _dragDeckCardObject;
    /// <summary>
    /// Records whether the pressed thumbnail came from the active list, so OnDragDeckCardEnd can
    /// tell MoveDeckCard which list to take it from.
    /// </summary>
    private bool _dragDeckCardIsActive;
    private bool _dragDeckCard;
    /// <summary>
    /// Summed drag-delta magnitude. Once it passes the controller's DragThresholdDistance, the
    /// press counts as a drag instead of a click.
    /// </summary>
    private float _dragDeckCardDistanceAbs;
    private bool _dragDeckProcessFirstTime;
    /// <summary>
    /// Role of the card shown in active deck index 0, or Wild when that slot is empty.
    /// RefreshPresetStatusValues sets it, and the class marks and class description use it.
    /// </summary>
    private CardRoleType _cardRoleType;

    public GameObject ClassMarkDealer;
    public GameObject ClassMarkHealer;
    public GameObject ClassMarkTanker;
    public GameObject StatArrows;

    public GameObject NoCardError;

    /// <summary>
    /// Whether the list shows detail info on cards. Awake loads it from options unless a tutorial
    /// is running.
    /// </summary>
    private bool _showCardDetailInfo;

    /// <summary>
    /// Working copy of all presets. Edits change only this copy until a server response is written
    /// to PersistentScene's manager, and CancelEdit recopies the persistent state over it.
    /// </summary>
    private readonly UserCardDeckManager _tempUserCardDeckManager = new UserCardDeckManager();
    /// <summary>
    /// Used to reject a second card with the same card number. AddCardToDeck adds an entry only
    /// when the number is absent, RemoveCardFromDeck removes it, and ClearDeckAndCardList empties
    /// it.
    /// </summary>
    private readonly Dictionary<int, int> _equipCardNumberDic = new Dictionary<int, int>(); // key: CardNumber const, value: CardSlotIndex
    /// <summary>
    /// Entry i is the thumbnail object in active deck slot i, and null means empty. Awake fills
    /// both lists with five nulls, and their length never changes after that.
    /// </summary>
    private readonly List<GameObject> _activeCardTemplateList = new List<GameObject>();
    private readonly List<GameObject> _passiveCardTemplateList = new List<GameObject>();

    /// <summary>
    /// Current preset number. It stays -1 until Awake reads CurrentDeckNo from the working copy,
    /// and OnClickNextDeck advances it.
    /// </summary>
    private int _currentPreset = -1;
    
    /// <summary>
    /// Wiring must finish before ChangeCardSelectMode, because that call builds deck thumbnails
    /// from the working copy and fills the card list. The working copy and the ten null slots must
    /// therefore exist first.
    /// </summary>
    void Awake()
    {
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        if (BaseMenuTemplateComponent != null)
        {
            BaseMenuTemplateComponent.CallOnMenuOpenDelegate = OnOpenMenu;
            BaseMenuTemplateComponent.CallOnMenuCloseDelegate = OnCloseMenu;
            // The elite flag is reset here, so the elite behaviour applies to this one visit. The
            // menu starts closed, closing the screen joins the elite battle, and the list switches
            // to the battle boost check.
            if (PersistentScene.Static.SceneMoveManager.DeckSettingOnEliteWait == true)
            {
                PersistentScene.Static.SceneMoveManager.DeckSettingOnEliteWait = false;
                BaseMenuTemplateComponent.ChangeStateClose();
                BaseMenuTemplateComponent.CallOnCloseDelegate = OnCloseEliteDeckSetting;
                
                // MixCardData objects built later use the controller's BoostCheckType. This
                // setting therefore changes the cost, attack and HP values used for totals and for
                // auto-deck ordering.
                CardListSelectController.BoostCheckType = BoostCheckType.CheckBattle;
            }
        }

        if (DeckSettingObjects.CardSortPopupComponent != null)
        {
            DeckSettingObjects.CardSortPopupComponent.OnClickSortFunc = OnSortTypeChanged;
            // The shared sort mode's condition is reset before the popup receives the same object.
            // OnSortTypeChanged later reads CondChange from it to choose between a full rebuild
            // and a re-sort.
            PersistentScene.Static.CardListSetupData.SortMode.ResetCondition();
            DeckSettingObjects.CardSortPopupComponent.SortMode = PersistentScene.Static.CardListSetupData.SortMode;
        }

        // The auto-deck button and popup start hidden. Only EditAllDeckCard mode shows the button.
        UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, false);
        UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckPopup, false);
        UIHelper.RegisterObjectButtonHandler(AutoDeckObjects.AutoDeckButton, this.gameObject, OnClickAutoDeck);
        UIHelper.RegisterObjectButtonHandler(AutoDeckObjects.DealerButton, this.gameObject, OnClickAutoDeckDealer);
        UIHelper.RegisterObjectButtonHandler(AutoDeckObjects.TankerButton, this.gameObject, OnClickAutoDeckTanker);
        UIHelper.RegisterObjectButtonHandler(AutoDeckObjects.HealerButton, this.gameObject, OnClickAutoDeckHealer);
        UIHelper.RegisterObjectButtonHandler(AutoDeckObjects.Background, this.gameObject, OnClickAutoDeckBackground);

        UIHelper.RegisterUIButtonHandler(DeckSettingObjects.ClassDescButton, this.gameObject, OnClickClassDesc, true, true);
        UIHelper.RegisterUIButtonHandler(DeckSettingObjects.EditButtonAllSlot, this.gameObject, OnClickEditAllSlot, true, true);
        UIHelper.RegisterUIButtonHandler(DeckSettingObjects.CancelButtonAllSlot, this.gameObject, OnClickCancelEdit, true, true);
        UIHelper.RegisterUIButtonHandler(DeckSettingObjects.SaveButtonAllSlot, this.gameObject, OnClickSaveEdit, true, true);
        UIHelper.RegisterUIButtonHandler(DeckSettingObjects.NextDeckButton, this.gameObject, OnClickNextDeck, true, true);
        UIHelper.RegisterUIButtonHandler(DeckLeaderObjects.ButtonChange, this.gameObject, OnClickLeaderChange, true, true);

        UIHelper.RegisterUIButtonHandler(CardInfoCheckObjects.CardInfoCheckButton, this.gameObject, OnClickCardInfoCheck, true, true);
        // Muted during setup; Start soft-unmutes it over one second.
        SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

        // The list controller calls back into this scene for click, hold and drag of list cards.
        // Drops from the list are resolved in OnDragListCardEnd.
        CardListSelectController.OnClick = OnClickUserCard;
        CardListSelectController.OnHold = OnHoldUserCard;
        CardListSelectController.ProcessDragCardFunc = OnDragListCard;
        CardListSelectController.ProcessDragCardEndFunc = OnDragListCardEnd;
        CardListSelectController.CardClickColliderSize = DeckSettingObjects.CardColliderSize;
        CardListSelectController.CardClickColliderZoffset = DeckSettingObjects.CardColliderZoffset;
        CardListSelectController.BoostValueShowType = BoostValueShowType.Flash;

        // The working copy is taken first, and the preset number is read from it, so both describe
        // the same state.
        _tempUserCardDeckManager.CopyFrom(PersistentScene.Static.UserCardDeckManager);
        _currentPreset = _tempUserCardDeckManager.CurrentDeckNo;
        
        // Five fixed entries per row. CheckAndAddUserCardToDeck searches these entries for nulls,
        // and AddCardToDeck indexes into them, so deck indices must stay in 0..4.
        for (int i = 0; i < 5; ++i)
        {
            _activeCardTemplateList.Add(null);
            _passiveCardTemplateList.Add(null);
        }

        // Zeroes every stat label before the first refresh writes real totals.
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalHpOriginal, 0);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalAtkOriginal, 0);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalCostOriginal, 0);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalHpNew, 0);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalAtkNew, 0);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalCostNew, 0);

        // With the mode already None, this call only applies view-mode visibility, rebuilds the
        // deck slots and the list, and updates the buttons.
        ChangeCardSelectMode(CardSelectMode.None);
        
        // Must follow the rebuild, because _cardRoleType is set inside RefreshPresetStatusValues
        // during InitializeDeckAndCardList.
        RefreshClassDescButton();

        _showCardDetailInfo = true;
        // During a tutorial detail info is forced off. Otherwise the saved option value is used.
        if (PersistentScene.Static.TutorialProcessor != null && PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            _showCardDetailInfo = false;
        }
        else
        {
            _showCardDetailInfo = PersistentScene.Static.Option.GetValueBool("ShowCardDetailInfo");
        }
        RefreshCardDetailInfoState();
    }

    /// <summary>
    /// The one-second soft unmute lets the click sound return after the setup in Awake.
    /// </summary>
    void Start()
    {
        SoundHelper.SoftUnMute(DeckSettingObjects.CardClicker, 1.0f);
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Polls the list focus each frame. OnFocusCard runs only when the focused slot index changes.
    /// </summary>
    void Update()
    {
        UpdateFocusedCardInfo();
    }

    /// <summary>
    /// World z of a card when its drag started. Both drag paths share this field and restore it
    /// when the drop ends.
    /// </summary>
    private float _prevDragPositionZ = -1f;
    /// <summary>
    /// -1 means nothing is reported yet. RefreshPresetStatusValues resets it to -1 so the next
    /// Update passes the role to the focused card again.
    /// </summary>
    private int _prevFocusedCardSlotIndex = -1;

    public override void OnMoved()
    {
        BaseMenuTemplateComponent.UpdateHudState();
    }

    /// <summary>
    /// For example, if focus stays on slot 7 for many frames, OnFocusCard runs once. Moving focus
    /// to slot 9 triggers it again.
    /// </summary>
    private void UpdateFocusedCardInfo()
    {
        int cardSlotIndex = CardListSelectController.GetFocusedCardSlotIndex();
        if (_prevFocusedCardSlotIndex != cardSlotIndex)
        {
            _prevFocusedCardSlotIndex = cardSlotIndex;
            OnFocusCard(cardSlotIndex);
        }
    }

    /// <summary>
    /// Only a slot index that resolves to card data passes the deck's current role to the list
    /// controller. The card's own data is not used beyond that null check.
    /// </summary>
    private void OnFocusCard(int cardSlotIndex)
    {
        CardData cardData = PersistentScene.Static.UserCardInfoList.GetCardData(cardSlotIndex);
        if (cardData != null)
        {
            CardListSelectController.SetCurrentCardRoleType(_cardRoleType);
        }
    }

    /// <summary>
    /// The class description button is not clickable while the deck has no lead role (Wild). Every
    /// refresh closes any open description window.
    /// </summary>
    private void RefreshClassDescButton()
    {
        if (DeckSettingObjects.ClassDescButton == null)
        {
            return;
        }

        BoxCollider col = DeckSettingObjects.ClassDescButton.GetComponent<BoxCollider>();
        if (col == null)
        {
            return;
        }

        col.enabled = _cardRoleType != CardRoleType.Wild;

        UIHelper.EnableGameObject(DeckSettingObjects.ClassDescWindow, false);
    }

    /// <summary>
    /// Picks the role description with the role effect value from the common table. For Wild or any
    /// other role, the text stays empty.
    /// </summary>
    private void OnClickClassDesc()
    {
        if (DeckSettingObjects.ClassDescWindow == null)
        {
            return;
        }

        string text = string.Empty;
        switch (_cardRoleType)
        {
            case CardRoleType.Tanker:
                text = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_ROLE_DESC_TANKER, 
                                                            "value", PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Tanker);
                break;
            case CardRoleType.Dealer:
                text = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_ROLE_DESC_DEALER, 
                                                            "value", PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Dealer);
                break;
            case CardRoleType.Healer:
                text = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_ROLE_DESC_HEALER, 
                                                            "value", PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Healer);
                break;
            default:
                // UnKnown
                break;
        }

        UIHelper.SetUiLabelText(DeckSettingObjects.ClassDescLabel, text);
        // Toggles the window: a click while it is visible hides it, and a click while it is hidden
        // shows it with the new text.
        UIHelper.EnableGameObject(DeckSettingObjects.ClassDescWindow, !DeckSettingObjects.ClassDescWindow.activeInHierarchy);
    }

    private void OnClickAutoDeck()
    {
        UIHelper.ToggleGameObject(AutoDeckObjects.AutoDeckPopup);
    }

    /// <summary>
    /// Greedy fill in list order. Each card is added if the running cost plus its cost stays within
    /// maxCost, and cards that fail the add check cost nothing. For example, with maxCost 10 and
    /// costs 4, 5, 3: 4 is added (4), 5 is added (9), and 3 is skipped (12 &gt; 10). The method
    /// returns the cost actually added, and offset is passed to the free-slot search.
    /// </summary>
    private int PushUserCardListToDeckAutomatically(IEnumerable<MixCardData> userCardList, int maxCost, int offset = 0)
    {
        int resultCost = 0;
        
        // A non-positive budget adds nothing and returns 0.
        if (maxCost <= 0)
        {
            return resultCost;
        }

        foreach (MixCardData mixCardData in userCardList)
        {
            // Stops early once the budget is used exactly.
            if (resultCost >= maxCost)
            {
                break;
            }

            if (resultCost + mixCardData.Cost <= maxCost)
            {
                bool result = CheckAndAddUserCardToDeck(mixCardData, isSilentMode: true, offset: offset);
                if (result == false)
                {
                    continue;
                }

                resultCost += mixCardData.Cost;
            }
        }

        DebugWrapper.Log("Result Cost: " + resultCost);

        return resultCost;
    }

    /// <summary>
    /// Sorts the four role lists by the role's stat comparer, clears the current preset, and
    /// refills it in stages. Example with boosted max 100: the reserve is 70. The first cardList
    /// card costing 20 or less... more precisely, the first card costing at most 70, say one
    /// costing 20, becomes the first pick (reserve 50, max 80). Filling cardList up to 50 adds, for
    /// example, 45, so the budget becomes 80 - 45 = 35 for the wallet, cardList, random and
    /// ten-cost passes.
    /// </summary>
    private void PushToDeckAutomatically(CardRoleType cardRole)
    {
        List <MixCardData> cardList, walletList, randomList, tenCostList;
        PersistentScene.Static.UserCardInfoList.GetCardListByRole(cardRole, CardListSelectController.BoostCheckType, out cardList, out walletList, out randomList, out tenCostList);
        switch (cardRole)
        {
            case CardRoleType.Dealer:
                cardList.Sort(CardSortPopupComponent.ComparerByCardAtk);
                walletList.Sort(CardSortPopupComponent.ComparerByCardAtk);
                randomList.Sort(CardSortPopupComponent.ComparerByCardAtk);
                tenCostList.Sort(CardSortPopupComponent.ComparerByCardAtk);
                break;

            case CardRoleType.Tanker:
                cardList.Sort(CardSortPopupComponent.ComparerByCardHp);
                walletList.Sort(CardSortPopupComponent.ComparerByCardHp);
                randomList.Sort(CardSortPopupComponent.ComparerByCardHp);
                tenCostList.Sort(CardSortPopupComponent.ComparerByCardHp);
                break;

			case CardRoleType.Healer:
				cardList.Sort(CardSortPopupComponent.ComparerByCardStat);
				walletList.Sort(CardSortPopupComponent.ComparerByCardStat);
				randomList.Sort(CardSortPopupComponent.ComparerByCardStat);
				tenCostList.Sort(CardSortPopupComponent.ComparerByCardStat);
				break;
        }

        // Clears both the thumbnails and the working deck's slot indices. Later adds therefore
        // start from five empty slots per row and an empty card-number dictionary.
        ClearDeckAndCardList(_currentPreset);

        _tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                .ClearEquipedCardSlotIndex();

        // Refreshes totals and role against the now empty slots, so the role becomes Wild until a
        // card lands in active index 0.
        RefreshPresetStatusValues();

        int maxCost = PersistentScene.Static.BoosterTotalInfo.GetBoostedMaxCost(PersistentScene.Static.AccountInfo.MaxCost);
        // Integer arithmetic truncates. For example, 95 * 7 / 10 = 665 / 10 = 66.
        int reserveCost = maxCost * 7 / 10;

        bool isDone = false;
        // The first card in sorted cardList order that fits within 70% of the budget is placed
        // first, taking the lowest free slot of its kind, usually index 0.
        foreach (MixCardData mixCardData in cardList)
        {
            // 일단 전체를 뒤져서, 7/10 을 차지하고 있는 놈들의 맨 위의 놈을 뺀다.
            if (mixCardData.Cost <= reserveCost)
            {
                bool result = CheckAndAddUserCardToDeck(mixCardData, isSilentMode: true);
                if (result == false)
                {
                    continue;
                }

                reserveCost -= mixCardData.Cost;
                maxCost -= mixCardData.Cost;
                isDone = true;
                break;
            }
        }

        // 만약 7/10이 남아있는 놈들 중에는 없을 경우 선택하지 않는다는 메시지
        if (isDone == false)
        {
            string msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECKSETTING_NO_CARD_TO_SELECT);
            PersistentScene.Static.ShowErrorPopup(msg);
            return;
        }

        // cardListSortComparer 타입만 돌면서 채운다
        reserveCost = maxCost - PushUserCardListToDeckAutomatically(cardList, reserveCost);

        // At most one wallet card is placed here, the first in sorted order that fits.
        foreach (MixCardData mixCardData in walletList)
        {
            if (mixCardData.Cost <= reserveCost)
            {
                bool result = CheckAndAddUserCardToDeck(mixCardData, isSilentMode: true);
                if (result == false)
                {
                    continue;
                }

                reserveCost -= mixCardData.Cost;
                break;
            }
        }

        // Offset 1 starts the free-slot search at index 1, so these cards never fill deck index 0.
        reserveCost -= PushUserCardListToDeckAutomatically(walletList, reserveCost, 1);

        // 또 남은 액티브 중 cardList 타입만 돌면서 채운다
        reserveCost -= PushUserCardListToDeckAutomatically(cardList, reserveCost);

        // 그래도 남은 칸이 있다면 랜덤 타입만 돌면서 채운다
        reserveCost -= PushUserCardListToDeckAutomatically(randomList, reserveCost);

        // The final pass also searches from index 1. Leftover budget after this pass goes unused.
        reserveCost -= PushUserCardListToDeckAutomatically(tenCostList, reserveCost, 1);
    }

    /// <summary>
    /// The three role buttons differ only in the role passed, which selects the lists and the sort
    /// comparer.
    /// </summary>
    private void OnClickAutoDeckDealer()
    {
        PushToDeckAutomatically(CardRoleType.Dealer);
    }

    private void OnClickAutoDeckTanker()
    {
        PushToDeckAutomatically(CardRoleType.Tanker);
    }

    private void OnClickAutoDeckHealer()
    {
        PushToDeckAutomatically(CardRoleType.Healer);
    }

    private void OnClickAutoDeckBackground()
    {
        UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckPopup, false);
    }

    /// <summary>
    /// If the filter condition changed, the list is rebuilt with selection kept (false). Otherwise
    /// the existing entries are re-sorted in place. In both cases focus jumps back to list index 0.
    /// </summary>
    private void OnSortTypeChanged(CardSortPopupComponent.ModeInfo sortMode)
    {
        SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

        PersistentScene.Static.CardListSetupData.SortMode.SetValue(sortMode, true);

        if (PersistentScene.Static.CardListSetupData.SortMode.CondChange == true)
        {
            RefreshCardList(false);
        }
        else
        {
            CardListSelectController.RearrangeSortedCardIndexList(CardSortPopupComponent.GetUserCardSortComparer());
        }

        CardListSelectController.SetTargetFocusListIndex(0, false);

        SoundHelper.SoftUnMute(DeckSettingObjects.CardClicker, 1.0f);
    }

    /// <summary>
    /// Moves to the next of four presets, wrapping 3 to 0. The local preset changes and the UI
    /// rebuilds only inside the server success callback.
    /// </summary>
    private void OnClickNextDeck()
    {
        SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

        int nextDeckNo = _currentPreset + 1;
        nextDeckNo %= 4;

        RequestChangeDeck(nextDeckNo,
                          () =>
                          {
                              _currentPreset = nextDeckNo;
                              // Rebuilds from the working copy, which Awake filled for all
                              // presets, so unsaved edits to another preset would still be in it.
                              InitializeDeckAndCardList(_currentPreset);
                              RefreshDeckStatusPanel();
                          
                              if (DeckSettingObjects.DeckTitleValue != null)
                              {
                                  // Runs the title tween from black to white on the deck name
                                  // label.
                                  DeckPreviewTemplateComponent.BeginDeckNameTweening(DeckSettingObjects.DeckTitleValue, new Color(0, 0, 0, 1.0f), new Color(1, 1, 1, 1.0f));
                              }

                              SoundHelper.SoftUnMute(DeckSettingObjects.CardClicker, 1.0f);
                          });
    }

    private void OnClickEditAllSlot()
    {
        ChangeCardSelectMode(CardSelectMode.EditAllDeckCard);
    }

    /// <summary>
    /// Restores the working copy, then the mode switch rebuilds the slots from it. The auto-deck
    /// popup is also closed.
    /// </summary>
    private void OnClickCancelEdit()
    {
        CancelEdit();

        ChangeCardSelectMode(CardSelectMode.None);

        OnClickAutoDeckBackground();
    }

    private void CancelEdit()
    {
        _tempUserCardDeckManager.CopyFrom(PersistentScene.Static.UserCardDeckManager);
    }

    /// <summary>
    /// Writes the slot objects into the working deck first. A deck reporting zero slots is sent as
    /// an empty-deck request, and any other deck goes through the equip validation.
    /// </summary>
    private void OnClickSaveEdit()
    {
        SaveTempDeck();

        if (_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                    .GetSlotCount() == 0)
        {
            RequestEmptyDeckToServer(_currentPreset);
        }
        else
        {
            RequestEquipDeckToServer();
        }

        OnClickAutoDeckBackground();
    }

    /// <summary>
    /// While the menu is open, the menu shortcut buttons are shown and the bottom bar and auto-deck
    /// button are hidden.
    /// </summary>
    private void OnOpenMenu()
    {
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.SummonButton, true);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.FriendButton, true);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.ShopButton, true);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.SpButton, true);

        UIHelper.EnableGameObject(DeckSettingObjects.BottomButtonsContainer, false);

        UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, false);
    }

    /// <summary>
    /// Closing the menu brings the bottom bar back, and UpdateDeckButton reapplies the
    /// mode-dependent button visibility.
    /// </summary>
    private void OnCloseMenu()
    {
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.SummonButton, false);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.FriendButton, false);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.ShopButton, false);
        UIHelper.EnableGameObject(BaseMenuTemplateComponent.SpButton, false);

        UIHelper.EnableGameObject(DeckSettingObjects.BottomButtonsContainer, true);

        UpdateDeckButton(_cardSelectMode);
    }

    private void PlayCardSelectSound(bool select)
    {
        if (select == true && DeckSettingObjects.CardSelectSoundPlayer != null)
        {
            DeckSettingObjects.CardSelectSoundPlayer.Play();
        }
        else if (select == false && DeckSettingObjects.CardDeselectSoundPlayer != null)
        {
            DeckSettingObjects.CardDeselectSoundPlayer.Play();
        }
    }

    /// <summary>
    /// A long press on a list card opens its detail popup. Nothing happens when the card has no
    /// user info.
    /// </summary>
    private void OnHoldUserCard(GameObject senderObject)
    {
        CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(senderObject);
        if (cardTemplateComponent == null)
        {
            return;
        }

        if (cardTemplateComponent.UserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.ShowCardDetailPopup(cardTemplateComponent.UserCardInfo);
    }

    /// <summary>
    /// Only edit mode reacts to clicks. A card already selected in the list is removed from the
    /// deck, and any other card is tried as an add.
    /// </summary>
    private void OnClickUserCard(GameObject senderObject)
    {
        CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(senderObject);
        if (cardTemplateComponent == null)
        {
            return;
        }

        if (cardTemplateComponent.UserCardInfo == null)
        {
            return;
        }

        switch (_cardSelectMode)
        {
            case CardSelectMode.EditAllDeckCard:
                // The clicker is muted around the deck change, and the select sound plays in both
                // branches.
                SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

                PlayCardSelectSound(true);

                // 선택된 카드이면 선택 취소
                if (CardListSelectController.GetSelectedUserCardIndices()
                                            .Contains(cardTemplateComponent.UserCardInfo
                                                                            .SlotIndex))
                {
                    FindAndRemoveDeckCard(cardTemplateComponent.UserCardInfo
                                                                .SlotIndex);
                }
                else
                {
                    // 카드 지정값
                    int deckSlotIndex = 0;

                    // 원본 카드 정보
                    UserCardInfo userCardInfo = cardTemplateComponent.UserCardInfo;
                    CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                    // For a passive card, if active slot 0 holds a lead and passive slot 0 is
                    // empty, and the card's role differs from the lead's role, the search starts
                    // at index 1. Passive slot 0 is then left for a card of the lead's role.
                    if (cardData != null &&
                        cardData.IsActive() == false)
                    {
                        UserCardDeck userCardDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);

                        if (userCardDeck.ActiveSlotIndexList.Count > 0 &&
                            userCardDeck.ActiveSlotIndexList[0] >= 0)
                        {
                            if (userCardDeck.PassiveSlotIndexList.Count <= 0 ||
                                userCardDeck.PassiveSlotIndexList[0] < 0)
                            {
                                CardData leaderCardData = PersistentScene.Static.UserCardInfoList
                                                                                .GetCardData(userCardDeck.ActiveSlotIndexList[0]);

                                if (leaderCardData != null &&
                                    cardData.Role != leaderCardData.Role)
                                {
                                    // Not Same Role.
                                    deckSlotIndex = 1;
                                }
                            }
                        }
                    }

                    if (cardData != null)
                    {
                        MixCardData mixCardData = new MixCardData(cardTemplateComponent.UserCardInfo
                                                                                       , cardData
                                                                                       , CardListSelectController.BoostCheckType);
                        // Not silent, so a hatching card shows its popup here.
                        CheckAndAddUserCardToDeck(mixCardData, isSilentMode: false, offset: deckSlotIndex);
                    }
                }

                SoundHelper.SetMute(DeckSettingObjects.CardClicker, false);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Finds the first null entry at or after offset in the list matching the card's kind and
    /// delegates to the indexed overload. For example, with offset 1 and passive entries [A, null,
    /// ...], index 1 is used. It returns false when no free entry exists.
    /// </summary>
    private bool CheckAndAddUserCardToDeck(MixCardData mixCardData, bool isSilentMode = false, int offset = 0)
    {
        if (mixCardData.CardData.IsActive() == true)
        {
            for (int deckCardIndex = offset;
                deckCardIndex < _activeCardTemplateList.Count;
                ++deckCardIndex)
            {
                if (_activeCardTemplateList[deckCardIndex] == null)
                {
                    return CheckAndAddUserCardToDeck(
                        mixCardData, deckCardIndex, isActive: true, isSilentMode: isSilentMode);
                }
            }
        }
        else
        {
            for (int deckCardIndex = offset;
                deckCardIndex < _passiveCardTemplateList.Count;
                ++deckCardIndex)
            {
                if (_passiveCardTemplateList[deckCardIndex] == null)
                {
                    return CheckAndAddUserCardToDeck(
                        mixCardData, deckCardIndex, isActive: false, isSilentMode: isSilentMode);
                }
            }
        }

        return false;
    }

    // return false : 2장 이상 들어갈 수 없는 카드, add failed.
    private bool CheckAndAddUserCardToDeck(MixCardData mixCardData, int deckSlotIndex,
                                                                    bool isActive, bool isSilentMode = false)
    {
        if (isActive != mixCardData.CardData.IsActive())
        {
            return false;
        }

        if (_equipCardNumberDic.ContainsKey(mixCardData.CardData.Number))
        {
            return false;
        }

        if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(mixCardData.UserCardInfo.SlotIndex) == true)
        {
            // 이 카드는 현재 부화 중입니다.
            if (isSilentMode == false)
            {
                string msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECKSETTING_GROWING);
                PersistentScene.Static.ShowErrorPopup(msg);
            }
            return false;
        }

        if (mixCardData.CardData.IsBurnOnlyCard())
        {
            return false;
        }

        if (deckSlotIndex < 0)
        {
            return false;
        }

        AddCardToDeck(deckSlotIndex, isActive, mixCardData.UserCardInfo, mixCardData.CardData, false);

        {
            // The list's selection marks are rebuilt from the working deck's active and passive
            // slot index lists. The -1 entries for empty slots are included as they are.
            List<int> selectedIndices = new List<int>();
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .ActiveSlotIndexList);
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .PassiveSlotIndexList);
            CardListSelectController.SetUserCardSelected(selectedIndices);
        }

        RefreshDeckStatusPanel();

        return true;
    }

    /// <summary>
    /// In edit mode, a click on a deck thumbnail removes that card. In view mode, it focuses the
    /// same card in the list.
    /// </summary>
    private void OnClickDeckCard(GameObject senderObject)
    {
        switch (_cardSelectMode)
        {
            case CardSelectMode.EditAllDeckCard:
                {
                    ThumbnailTemplateComponent thumbnailTemplateComponent = UIHelper.GetComponentBySubGameObject<ThumbnailTemplateComponent>(senderObject);
                    if (thumbnailTemplateComponent == null)
                    {
                        return;
                    }

                    FindAndRemoveDeckCard(thumbnailTemplateComponent.UserCardInfo.SlotIndex);
                }
                break;

            case CardSelectMode.None:
                {
                    ThumbnailTemplateComponent thumbnailTemplateComponent = UIHelper.GetComponentBySubGameObject<ThumbnailTemplateComponent>(senderObject);
                    if (thumbnailTemplateComponent == null)
                    {
                        return;
                    }

                    CardListSelectController.SetFocusCard(thumbnailTemplateComponent.UserCardInfo.SlotIndex, true);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Scans the active row, then the passive row, for the first thumbnail whose slot index
    /// matches, and removes it. Then it resyncs list selection and totals. An empty entry reports
    /// -1, so slotIndex -1 matches an empty slot and the method returns at once, without
    /// refreshing.
    /// </summary>
    private void FindAndRemoveDeckCard(int slotIndex, bool ignoreSelectMode = false)
    {
        {
            int findCardIndex = 0;
            foreach (var activeCardTemplate in _activeCardTemplateList)
            {
                int computedSlotIndex = GetCardSlotIndex(activeCardTemplate);
                if (slotIndex == computedSlotIndex)
                {
                    GameObject activeCardObject = _activeCardTemplateList[findCardIndex];
                    if (activeCardObject == null)
                    {
                        return;
                    }

                    UserCardInfo userCardInfo = null;

                    // Deck entries can hold either a card template or a thumbnail, so the card
                    // template is tried first and the thumbnail is the fallback.
                    CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(activeCardObject);
                    if (cardTemplateComponent != null)
                    {
                        userCardInfo = cardTemplateComponent.UserCardInfo;
                    }

                    if (userCardInfo == null)
                    {
                        ThumbnailTemplateComponent thumbnailTemplateComponent = UIHelper.GetComponentBySubGameObject<ThumbnailTemplateComponent>(activeCardObject);
                        if (thumbnailTemplateComponent != null)
                        {
                            userCardInfo = thumbnailTemplateComponent.UserCardInfo;
                        }
                    }

                    if (userCardInfo == null)
                    {
                        return;
                    }

                    RemoveCardFromDeck(findCardIndex, userCardInfo.CardNumber, computedSlotIndex, isActive: true, ignoreSelectMode: ignoreSelectMode);
                    break;
                }

                ++findCardIndex;
            }
        }

        {
            int findCardIndex = 0;
            foreach (var passiveCardTemplate in _passiveCardTemplateList)
            {
                int computedSlotIndex = GetCardSlotIndex(passiveCardTemplate);
                if (slotIndex == computedSlotIndex)
                {
                    GameObject passiveCardObject = _passiveCardTemplateList[findCardIndex];
                    if (passiveCardObject == null)
                    {
                        return;
                    }
                    
                    UserCardInfo userCardInfo = null;

                    CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(passiveCardObject);
                    if (cardTemplateComponent != null)
                    {
                        userCardInfo = cardTemplateComponent.UserCardInfo;
                    }

                    if (userCardInfo == null)
                    {
                        ThumbnailTemplateComponent thumbnailTemplateComponent = UIHelper.GetComponentBySubGameObject<ThumbnailTemplateComponent>(passiveCardObject);
                        if (thumbnailTemplateComponent != null)
                        {
                            userCardInfo = thumbnailTemplateComponent.UserCardInfo;
                        }
                    }

                    if (userCardInfo == null)
                    {
                        return;
                    }

                    if (userCardInfo != null)
                    {
                        RemoveCardFromDeck(findCardIndex, userCardInfo.CardNumber, computedSlotIndex, isActive: false, ignoreSelectMode: ignoreSelectMode);
                    }
                    break;
                }

                ++findCardIndex;
            }
        }

        {
            List<int> selectedIndices = new List<int>();
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .ActiveSlotIndexList);
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .PassiveSlotIndexList);
            CardListSelectController.SetUserCardSelected(selectedIndices);
        }

        RefreshDeckStatusPanel();
    }

    /// <summary>
    /// Outside edit mode this does nothing unless ignoreSelectMode is set. Otherwise it destroys
    /// the slot object, nulls the entry, drops the card number from the dictionary and removes the
    /// slot index from the working deck.
    /// </summary>
    private void RemoveCardFromDeck(int deckCardIndex, int cardNumber, int cardSlotIndex, 
                                                            bool isActive, bool ignoreSelectMode = false)
    {
        if (_cardSelectMode != CardSelectMode.EditAllDeckCard &&
            ignoreSelectMode == false)
        {
            return;
        }

        List<GameObject> cardTemplateObjectList = isActive ? _activeCardTemplateList : _passiveCardTemplateList;

        Destroy(cardTemplateObjectList[deckCardIndex]);
        cardTemplateObjectList[deckCardIndex] = null;

        _equipCardNumberDic.Remove(cardNumber);

        UserCardDeck userCardDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);
        userCardDeck.RemoveEquipedCardSlotIndex(cardSlotIndex);
    }

    /// <summary>
    /// Moves a thumbnail to a target slot: into an empty slot, or by swapping with the thumbnail
    /// already there. Afterwards SaveTempDeck rewrites the working deck from the lists, so list
    /// order is the source of truth for slot order.
    /// </summary>
    private void MoveDeckCard(ThumbnailTemplateComponent fromComponent, bool isActivePrev,
                              int targetDeckSlotIndex, bool isActiveTarget)
    {
        List<GameObject> prevCardTemplateObjectList = isActivePrev ? _activeCardTemplateList : _passiveCardTemplateList;
        List<GameObject> targetCardTemplateObjectList = isActiveTarget ? _activeCardTemplateList : _passiveCardTemplateList;

        // Target indices outside the target row are ignored.
        if (targetDeckSlotIndex < 0 ||
            targetDeckSlotIndex >= targetCardTemplateObjectList.Count)
        {
            return;
        }

        int prevDeckSlotIndex;

        for (prevDeckSlotIndex = 0;
             prevDeckSlotIndex < prevCardTemplateObjectList.Count;
             ++prevDeckSlotIndex)
        {
            if (prevCardTemplateObjectList[prevDeckSlotIndex] == fromComponent.gameObject)
            {
                // Dropping a card on its own slot in the same row is a no-op.
                if (prevDeckSlotIndex == targetDeckSlotIndex &&
                    isActivePrev == isActiveTarget)
                {
                    return;
                }

                break;
            }
        }
        
        // If the target entry yields no thumbnail, it is treated as empty and the card simply
        // moves there.
        ThumbnailTemplateComponent targetComponent = UIHelper.GetComponentBySubGameObject<ThumbnailTemplateComponent>(targetCardTemplateObjectList[targetDeckSlotIndex]);
        if (targetComponent != null)
        {
            targetCardTemplateObjectList[targetDeckSlotIndex] = fromComponent.gameObject;
            prevCardTemplateObjectList[prevDeckSlotIndex] = targetComponent.gameObject;
            
            // Both objects are reparented under each other's slot panel. The off/on toggle makes
            // Unity run their disable and enable callbacks under the new parent.
            fromComponent.gameObject.transform.parent = GetDeckPanel(targetDeckSlotIndex, isActiveTarget).transform;
            targetComponent.gameObject.transform.parent = GetDeckPanel(prevDeckSlotIndex, isActivePrev).transform;
            
            fromComponent.gameObject.SetActive(false);
            fromComponent.gameObject.SetActive(true);

            targetComponent.gameObject.SetActive(false);
            targetComponent.gameObject.SetActive(true);
        }
        else
        {
            targetCardTemplateObjectList[targetDeckSlotIndex] = fromComponent.gameObject;
            // The previous entry is vacated, so the card is not counted in two slots.
            prevCardTemplateObjectList[prevDeckSlotIndex] = null;

            fromComponent.gameObject.transform.parent = GetDeckPanel(targetDeckSlotIndex, isActiveTarget).transform;
            fromComponent.gameObject.SetActive(false);
            fromComponent.gameObject.SetActive(true);
        }

        SaveTempDeck();

        {
            List<int> selectedIndices = new List<int>();
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .ActiveSlotIndexList);
            selectedIndices.AddRange(_tempUserCardDeckManager.GetUserCardDeck(_currentPreset)
                                                                .PassiveSlotIndexList);
            CardListSelectController.SetUserCardSelected(selectedIndices);
        }

        RefreshDeckStatusPanel();
    }

    private void OnClickBack()
    {
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }

    /// <summary>
    /// Validates the working preset before sending. It needs a leader slot, at least one active
    /// card that resolves, a total boosted cost within the boosted max, and no hatching card. On
    /// success the server's slot arrays replace the persistent preset, and the screen returns to
    /// view mode.
    /// </summary>
    private void RequestEquipDeckToServer()
    {
        UserCardDeck userCardDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);
        if (userCardDeck == null)
        {
            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
            return;
        }

        int leaderCardSlotIndex = userCardDeck.GetLeaderCardSlotIndex();
        if (leaderCardSlotIndex == -1)
        {
            string msg = UtilityLocalize.GetErrorMessage(ErrorMessageKey.CARD_DECK_SETTING_NOLEADERCARD);
            PersistentScene.Static.ShowErrorPopup(msg);
            return;
        }
        
        int reservedCost = 0;
        int activeCardNumberCount = 0;
        bool isGrowing = false;
        // Once a hatching card is found, both loops stop counting. The cost check runs before the
        // hatching check, so when both fail the cost message is shown.
        foreach (int cardSlotIndex in userCardDeck.ActiveSlotIndexList)
        {
            if (isGrowing == true)
            {
                break;
            }

            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList
                                                                .GetInfo(cardSlotIndex);

            if (userCardData == null)
            {
                continue;
            } 
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            isGrowing = PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(cardSlotIndex);
            activeCardNumberCount += 1;
            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            reservedCost += mixCardData.Cost;
        }

        // An active list holding only empty or unresolved slots counts zero cards and is rejected
        // here.
        if (activeCardNumberCount < 1)
        {
            // 액티브 카드는 1장 이상은 장착 해야합니다.
            string msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECKERROR_NOACTIVECARD);
            PersistentScene.Static.ShowErrorPopup(msg);
            return;
        }

        foreach (int cardSlotIndex in userCardDeck.PassiveSlotIndexList)
        {
            if (isGrowing == true)
            {
                break;
            }

            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList
                                                                .GetInfo(cardSlotIndex);

            if (userCardData == null)
            {
                continue;
            } 
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            isGrowing = PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(cardSlotIndex);
            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            reservedCost += mixCardData.Cost;
        }

        int maxCost = PersistentScene.Static.BoosterTotalInfo.GetBoostedMaxCost(PersistentScene.Static.AccountInfo.MaxCost);
        if (maxCost < reservedCost)
        {
            string msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECKERROR_COST);
            PersistentScene.Static.ShowErrorPopup(msg);
            return;
        }

        if (isGrowing == true)
        {
            // 이 카드는 현재 부화 중입니다.
            string msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECKSETTING_GROWING);
            PersistentScene.Static.ShowErrorPopup(msg);
            return;
        }

        // 여기까지 정상적일 때
        var request = new EquipDeck.Request()
        {
            DeckNo = _currentPreset,
            ActiveSlot = userCardDeck.ActiveSlotIndexList.ToArray(),
            PassiveSlot = userCardDeck.PassiveSlotIndexList.ToArray()
        };

        PersistentScene.RequestToServer<EquipDeck.Request, EquipDeck.Response>(
                request, response =>
                {
                    // The response arrays, not the local ones, are written to the persistent
                    // manager, so the server's ordering wins.
                    PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(_currentPreset, response.ActiveSlot);
                    PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(_currentPreset, response.PassiveSlot);
                    PersistentScene.Static.UpdateCachingCardFromCurrentDeck();

                    PersistentScene.Static.AccountInfo.CurrentDeckNo = _currentPreset;
                    
                    // The leader slot is updated only when the server returns a non-negative
                    // index.
                    if (response.LeaderCardSlotIndex >= 0)
                    {
                        PersistentScene.Static.AccountInfo.LeaderCardSlotIndex = response.LeaderCardSlotIndex;                        
                    }

                    PersistentScene.Static.LeaderCardBitMap.Reset(response.LeaderCardBitMap);
                    InitializeDeckAndCardList(_currentPreset);

                    ChangeCardSelectMode(CardSelectMode.None);
                },
                response =>
                {
                });
    }

    /// <summary>
    /// Plain deck change with no battle attached: an empty hash and battle id 0.
    /// </summary>
    public static void RequestChangeDeck(int deckNo, System.Action onSucces = null, System.Action onFail = null)
    {
        RequestChangeDeck(deckNo, string.Empty, 0, onSucces, onFail);
    }

    /// <summary>
    /// On success, stores the deck number returned by the server before invoking onSucces. onFail
    /// runs only on failure, and null callbacks are skipped.
    /// </summary>
    public static void RequestChangeDeck(int deckNo, string battleHashId, long battleId,
                                            System.Action onSucces = null, System.Action onFail = null)
    {
        var request = new ChangeDeck.Request()
        {
            DeckNo = deckNo,
            BattleHashId = battleHashId,
            BattleId = battleId
        };

        PersistentScene.RequestToServer<ChangeDeck.Request, ChangeDeck.Response>(
                request, response =>
                {
                    PersistentScene.Static.AccountInfo.CurrentDeckNo = response.CurrentDeckNo;
                    
                    if (onSucces != null)
                    {
                        onSucces();
                    }
                },
                response =>
                {
                    if (onFail != null)
                    {
                        onFail();
                    }
                });
    }

    /// <summary>
    /// On success, the preset is cleared in the persistent manager with empty arrays, and
    /// CurrentDeckNo is set to 0, not to deckNo.
    /// </summary>
    private void RequestEmptyDeckToServer(int deckNo)
    {
        var request = new EmptyDeck.Request()
        {
            DeckNo = deckNo
        };

        PersistentScene.RequestToServer<EmptyDeck.Request, EmptyDeck.Response>(
                request, response =>
                {
                    PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(deckNo, new int[0]);
                    PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(deckNo, new int[0]);
                    PersistentScene.Static.UpdateCachingCardFromCurrentDeck();

                    PersistentScene.Static.AccountInfo.CurrentDeckNo = 0;

                    ChangeCardSelectMode(CardSelectMode.None);
                });
    }

    /// <summary>
    /// Totals, role and class button are refreshed together. The button's collider depends on the
    /// role that the totals refresh computes.
    /// </summary>
    private void RefreshDeckStatusPanel()
    {
        RefreshPresetStatusValues();
        RefreshClassDescButton();
    }

    /// <summary>
    /// Converts each slot object to its slot index, with -1 for an empty slot, so both arrays have
    /// five entries. For example, [card 12, empty, card 7, empty, empty] becomes [12, -1, 7, -1,
    /// -1].
    /// </summary>
    private void SaveTempDeck()
    {
        List<int> tempActiveCardList = new List<int>();
        foreach (var activeCardObject in _activeCardTemplateList)
        {
            tempActiveCardList.Add(GetCardSlotIndex(activeCardObject));
        }

        List<int> tempPassiveCardList = new List<int>();
        foreach (var passiveCardObject in _passiveCardTemplateList)
        {
            tempPassiveCardList.Add(GetCardSlotIndex(passiveCardObject));
        }

        _tempUserCardDeckManager.SetActiveCardSlotIndex(_currentPreset, tempActiveCardList.ToArray());
        _tempUserCardDeckManager.SetPassiveCardSlotIndex(_currentPreset, tempPassiveCardList.ToArray());
    }

    /// <summary>
    /// Searches for a card template through GetComponentBySubGameObject, or else for a thumbnail
    /// directly on the object. It returns -1 when neither yields user info, including for a null
    /// object.
    /// </summary>
    private int GetCardSlotIndex(GameObject cardGameObject)
    {
        UserCardInfo userCardInfo = null;

        CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(cardGameObject);
        if (cardTemplateComponent != null)
        {
            userCardInfo = cardTemplateComponent.UserCardInfo;
        }
        else if (cardGameObject != null)
        {
            ThumbnailTemplateComponent thumbnailTemplateComponent = cardGameObject.GetComponent<ThumbnailTemplateComponent>();
            if (thumbnailTemplateComponent != null)
            {
                userCardInfo = thumbnailTemplateComponent.UserCardInfo;
            }
        }

        if (userCardInfo == null)
        {
            return -1;
        }

        return userCardInfo.SlotIndex;
    }

    /// <summary>
    /// deckIndex must be within the row (0..4), because the List indexer throws when it is out of
    /// range.
    /// </summary>
    private int GetDeckCardSlotIndex(int deckIndex, bool isActive)
    {
        List<GameObject> cardTemplateObjectList = isActive ? _activeCardTemplateList : _passiveCardTemplateList;
        GameObject cardGameObject = cardTemplateObjectList[deckIndex];

        return GetCardSlotIndex(cardGameObject);
    }

    /// <summary>
    /// The left-hand totals come from the saved persistent preset. The right-hand totals come from
    /// the working copy and are shown only in edit mode, coloured against the saved values. The
    /// deck role is read from the current thumbnails.
    /// </summary>
    private void RefreshPresetStatusValues()
    {
        long totalAtk = 0, totalHp = 0;
        int totalCost = 0;
        UserCardDeck userCardDeck = PersistentScene.Static.UserCardDeckManager.GetUserCardDeck(_currentPreset);
        // A missing saved preset logs an error and leaves every label unchanged.
        if(userCardDeck == null)
        {
			DebugWrapper.LogError("Critical Error : UserCarddeck Null");
            return;
        }

        foreach (int cardSlotIndex in userCardDeck.ActiveSlotIndexList)
        {
            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardData == null)
            {
                continue;
            }
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            totalAtk += mixCardData.Attack;
            totalHp += mixCardData.Hp;
            totalCost += mixCardData.Cost;
        }

        foreach (int cardSlotIndex in userCardDeck.PassiveSlotIndexList)
        {
            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardData == null)
            {
                continue;
            }
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            totalAtk += mixCardData.Attack;
            totalHp += mixCardData.Hp;
            totalCost += mixCardData.Cost;
        }

        // Reset so the next Update re-sends the new role to the focused list card.
        _prevFocusedCardSlotIndex = -1;
        _cardRoleType = CardRoleType.Wild;
        // The role comes from the object in active row index 0. An empty slot gives -1, which
        // leaves the role at Wild when no info resolves.
        UserCardInfo info = PersistentScene.Static.UserCardInfoList.GetInfo(GetDeckCardSlotIndex(0, true));
        if (info != null)
        {
            CardData data = PersistentScene.Static.CardDataManager.GetCardData(info.CardNumber);
            if (data != null)
            {
                _cardRoleType = data.Role;
            }
        }

        UIHelper.EnableGameObject(ClassMarkTanker, _cardRoleType == CardRoleType.Tanker);
        UIHelper.EnableGameObject(ClassMarkDealer, _cardRoleType == CardRoleType.Dealer);
        UIHelper.EnableGameObject(ClassMarkHealer, _cardRoleType == CardRoleType.Healer);

        UIHelper.SetUiLabelText(DeckSettingObjects.TotalHpOriginal, totalHp);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalAtkOriginal, totalAtk);
        string costText = StatString.BuildCostText(PersistentScene.Static.BoosterTotalInfo, 
                                                    totalCost, PersistentScene.Static.AccountInfo.MaxCost);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalCostOriginal, costText);
        
        // In view mode the comparison labels are blanked and the working copy is not read.
        if (_cardSelectMode == CardSelectMode.None)
        {
            UIHelper.SetUiLabelText(DeckSettingObjects.TotalHpNew, string.Empty);
            UIHelper.SetUiLabelText(DeckSettingObjects.TotalAtkNew, string.Empty);
            UIHelper.SetUiLabelText(DeckSettingObjects.TotalCostNew, string.Empty);
            return;
        }

        long newTotalAtk = 0, newTotalHp = 0;
        int newTotalCost = 0, totalRarity = 0, cardCount = 0;
        UserCardDeck newUserCardDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);

        foreach (int cardSlotIndex in newUserCardDeck.ActiveSlotIndexList)
        {
            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardData == null)
            {
                continue;
            }
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            newTotalAtk += mixCardData.Attack;
            newTotalHp += mixCardData.Hp;
            newTotalCost += mixCardData.Cost;
            totalRarity += cardTableData.Rarity;
            cardCount += 1;
        }

        foreach (int cardSlotIndex in newUserCardDeck.PassiveSlotIndexList)
        {
            UserCardInfo userCardData = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardData == null)
            {
                continue;
            }
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            MixCardData mixCardData = new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType);
            newTotalAtk += mixCardData.Attack;
            newTotalHp += mixCardData.Hp;
            newTotalCost += mixCardData.Cost;
            totalRarity += cardTableData.Rarity;
            cardCount += 1;
        }

        // Saved HP 1000 against new HP 1200 shows green, 800 shows red, and an equal value shows
        // black. Attack below uses the same rule, and cost is shown without colour.
        if(totalHp == newTotalHp)
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalHpNew, Color.black);
        }
        else if(totalHp < newTotalHp)
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalHpNew, Color.green);
        }
        else
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalHpNew, Color.red);
        }
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalHpNew, newTotalHp);


        if (totalAtk == newTotalAtk)
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalAtkNew, Color.black);
        }
        else if (totalAtk < newTotalAtk)
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalAtkNew, Color.green);
        }
        else
        {
            UIHelper.SetUiWidgetColor(DeckSettingObjects.TotalAtkNew, Color.red);
        }
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalAtkNew, newTotalAtk);

        string newCostText = StatString.BuildCostText(PersistentScene.Static.BoosterTotalInfo, 
                                                        newTotalCost, PersistentScene.Static.AccountInfo.MaxCost);
        UIHelper.SetUiLabelText(DeckSettingObjects.TotalCostNew, newCostText);
    }

    // Utility
    #region Deck Card related behaviours

    private GameObject GetDeckPanel(int deckCardIndex, bool isActive)
    {
        // Row 1 holds active slots and row 2 passive slots. It returns null when the row is
        // missing or too short for the index.
        DeckSlotInfo[] list = isActive ? DeckSettingObjects.DeckPanelList1 : DeckSettingObjects.DeckPanelList2;

        if (list == null || list.Length <= deckCardIndex)
        {
            return null;
        }

        return list[deckCardIndex].DeckCardPosition;
    }

    /// <summary>
    /// Builds a thumbnail for one deck slot and records it in three places: the template list, the
    /// card-number dictionary and the working deck. With destroyPrevGameObject false, the caller
    /// must have cleared the entry already.
    /// </summary>
    private void AddCardToDeck(int deckCardIndex, bool isActive, UserCardInfo userCardInfo, CardData cardData, bool destroyPrevGameObject = true)
    {
        List<GameObject> cardTemplateObjectList = isActive ? _activeCardTemplateList : _passiveCardTemplateList;
        if (destroyPrevGameObject == true)
        {
            Destroy(cardTemplateObjectList[deckCardIndex]);
            cardTemplateObjectList[deckCardIndex] = null;
        }

        // Missing info or data leaves the slot empty, and the working deck is not touched.
        if (userCardInfo == null ||
            cardData == null)
        {
            cardTemplateObjectList[deckCardIndex] = null;
            return;
        }

        // The index must have a panel in the inspector row, because its transform becomes the
        // thumbnail's parent.
        GameObject cardRootPanel = GetDeckPanel(deckCardIndex, isActive);
        BuildCardInfo info = new BuildCardInfo(userCardInfo, cardData, DeckSettingObjects.DeckCardSize, cardRootPanel.transform, null)
                                                                    {
                                                                        BoostCheckType = CardListSelectController.BoostCheckType
                                                                    };

        GameObject go = PersistentScene.Static.BuildCardThumbnailImage(info);
        cardTemplateObjectList[deckCardIndex] = go;
        if (go != null)
        {
            UICustomDragPanelContents contents = go.GetComponent<UICustomDragPanelContents>();
            // Reuses an existing drag component or adds one. Then it routes drag, press and hold
            // on the thumbnail to the deck-card handlers.
            contents = contents ?? go.AddComponent<UICustomDragPanelContents>();
            contents.OnDragDelegate = OnDragDeckCard;
            contents.OnPressWithSenderDelegate = OnPressDeckCard;
            contents.OnHoldDelegateWithSender = OnHoldDeckCard;
        }

        if (_equipCardNumberDic.ContainsKey(userCardInfo.CardNumber) == false)
        {
            _equipCardNumberDic.Add(userCardInfo.CardNumber, userCardInfo.SlotIndex);
        }

        UserCardDeck userCardDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);
        if (isActive == true)
        {
            // Records the card's slot index at this deck position in the working preset.
            userCardDeck.SetActiveCardSlotIndex(userCardInfo.SlotIndex, deckCardIndex);
        }
        else
        {
            userCardDeck.SetPassiveCardSlotIndex(userCardInfo.SlotIndex, deckCardIndex);
        }
    }

    /// <summary>
    /// Snaps every deck thumbnail back to the centre of its parent panel. This undoes drag offsets
    /// after a drop, including for the swapped partner.
    /// </summary>
    private void RefreshDeckCardPosition()
    {
        foreach (GameObject go in _activeCardTemplateList)
        {
            if (go != null)
            {
                go.transform.localPosition = Vector3.zero;
            }
        }

        foreach (GameObject go in _passiveCardTemplateList)
        {
            if (go != null)
            {
                go.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// The Unity object test skips null and already destroyed entries. Only thumbnails and the
    /// dictionary are cleared; the working deck keeps its slot indices.
    /// </summary>
    private void ClearDeckAndCardList(int currentNo)
    {
        for (int deckCardIndex = 0; deckCardIndex < _activeCardTemplateList.Count; deckCardIndex++)
        {
            if (_activeCardTemplateList[deckCardIndex])
            {
                Destroy(_activeCardTemplateList[deckCardIndex]);
                _activeCardTemplateList[deckCardIndex] = null;
            }
        }

        for (int deckCardIndex = 0; deckCardIndex < _passiveCardTemplateList.Count; deckCardIndex++)
        {
            if (_passiveCardTemplateList[deckCardIndex])
            {
                Destroy(_passiveCardTemplateList[deckCardIndex]);
                _passiveCardTemplateList[deckCardIndex] = null;
            }
        }

        _equipCardNumberDic.Clear();
    }

    /// <summary>
    /// Rebuilds the slot thumbnails of a preset from the working copy, position by position. It
    /// then refreshes the list with cleared selection, reselects deck cards in edit mode, and
    /// updates the title, totals and leader icon.
    /// </summary>
    public void InitializeDeckAndCardList(int currentNo)
    {
        ClearDeckAndCardList(currentNo);

        UserCardDeck userCardDeck = _tempUserCardDeckManager.GetUserCardDeck(currentNo);
        if (userCardDeck == null)
        {
            return;
        }

        // Deck index i takes entry i of the slot list, and slots that do not resolve to info or
        // data stay empty.
        for (int deckCardIndex = 0; deckCardIndex < userCardDeck.ActiveSlotIndexList.Count; deckCardIndex++)
        {
            int cardSlotIndex = userCardDeck.ActiveSlotIndexList[deckCardIndex];
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardInfo == null)
            {
                continue;
            }

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }

            AddCardToDeck(deckCardIndex, true, userCardInfo, cardData, false);
        }

        for (int deckCardIndex = 0; deckCardIndex < userCardDeck.PassiveSlotIndexList.Count; deckCardIndex++)
        {
            int cardSlotIndex = userCardDeck.PassiveSlotIndexList[deckCardIndex];
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
            if (userCardInfo == null)
            {
                continue;
            }

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }

            AddCardToDeck(deckCardIndex, false, userCardInfo, cardData, false);
        }

        // Passes true so previous list selection is cleared. Edit mode then reapplies selection
        // from the deck just built.
        RefreshCardList(true);

        if(_cardSelectMode == CardSelectMode.EditAllDeckCard)
        {
            List<int> selectedIndices = new List<int>();
            selectedIndices.AddRange(userCardDeck.ActiveSlotIndexList);
            selectedIndices.AddRange(userCardDeck.PassiveSlotIndexList);
            CardListSelectController.SetUserCardSelected(selectedIndices);
        }

        string deckNameText = GetDeckNameText(currentNo);
        UIHelper.SetUiLabelText(DeckSettingObjects.DeckTitleValue, deckNameText);

        RefreshPresetStatusValues();

        RefreshLeaderIcon();
    }

    /// <summary>
    /// Lists every owned card that resolves to data and passes the sort-mode filter. Hatching cards
    /// are disabled only in edit mode, and burn-only cards are disabled in both modes. NoCardError
    /// shows when nothing passes the filter.
    /// </summary>
    private void RefreshCardList(bool clearSelectInfo)
    {
        List<MixCardData> refreshMixCardDataList = new List<MixCardData>();
        List<int> animationDisableList = new List<int>();

        foreach (UserCardInfo userCardData in PersistentScene.Static.UserCardInfoList)
        {
            CardData cardTableData = PersistentScene.Static.CardDataManager.GetCardData(userCardData.CardNumber);
            if (cardTableData == null)
            {
                continue;
            }

            if (PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardTableData) == false)
            {
                continue;
            }

            bool disable = false;
            if (_cardSelectMode == CardSelectMode.EditAllDeckCard &&
                PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardData.SlotIndex))
            {
                disable = true;
            }

            if (cardTableData.IsBurnOnlyCard() == true)
            {
                disable = true;
            }

            refreshMixCardDataList.Add(new MixCardData(userCardData, cardTableData, CardListSelectController.BoostCheckType));

            // A disabled card still appears in the list; it is only added to the disable list.
            if (disable)
            {
                animationDisableList.Add(userCardData.SlotIndex);
            }
        }

        CardListSelectController.InitSortedCardIndexList(refreshMixCardDataList, CardSortPopupComponent.GetUserCardSortComparer(), clearSelectInfo);
        CardListSelectController.SetUserCardDisabled(animationDisableList);
        NoCardError.SetActive(refreshMixCardDataList.Count == 0);
    }

    /// <summary>
    /// With the preset's bit clear, the active icon is lit and the button carries the
    /// passive-leader text. With the bit set, both are reversed.
    /// </summary>
    private void RefreshLeaderIcon()
    {
        // non selection view
        if (PersistentScene.Static.LeaderCardBitMap.IsSet(_currentPreset) == false)
        {
            DeckLeaderObjects.IconPassive.SetButtonEnable(false);
            DeckLeaderObjects.IconActive.SetButtonEnable(true);

            UIHelper.SetUiLabelText(DeckLeaderObjects.ButtonLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_PASSIVE_LEADER));
        }
        else
        {
            DeckLeaderObjects.IconActive.SetButtonEnable(false);
            DeckLeaderObjects.IconPassive.SetButtonEnable(true);

            UIHelper.SetUiLabelText(DeckLeaderObjects.ButtonLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_ACTIVE_LEADER));
        }
    }

    #endregion

    /// <summary>
    /// Runs when the screen closes during an elite wait. Without battle data it goes back.
    /// Otherwise it requests to join the elite battle with the current deck, and each callback
    /// shows the response's error message with MoveToPrevScene passed to the popup.
    /// </summary>
    private void OnCloseEliteDeckSetting()
    {
        BattleData battleData = PersistentScene.Static.BattleDataManager.BattleData;

        if (battleData == null)
        {
            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
            return;
        }

        BattleHostInfo battleHostInfo = new BattleHostInfo(battleData, BattleIdCalculator.BuildBattleHashId(battleData));
        PersistentScene.Static.BattleDataManager.RequestEliteBattleJoin(battleHostInfo, PersistentScene.Static.AccountInfo.CurrentDeckNo, false, (baseResponse) =>
        {
            string errorMessage = UtilityLocalize.GetErrorMessage(baseResponse.MessageKey, baseResponse.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMessage, PersistentScene.Static.SceneMoveManager.MoveToPrevScene);
        },
        (baseResponse) =>
        {
            var errorMessage = UtilityLocalize.GetErrorMessage(baseResponse.MessageKey, baseResponse.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMessage, PersistentScene.Static.SceneMoveManager.MoveToPrevScene);
        });
    }

    #region Card Select Mode releated

    /// <summary>
    /// Applies visibility for the new mode. The mode, card dragging and drag state are reset only
    /// on a real change. Every call rebuilds deck and list, so calling with the current mode works
    /// as a full refresh, and the focused card is restored afterwards.
    /// </summary>
    private void ChangeCardSelectMode(CardSelectMode newCardSelectMode)
    {
        // Captured before the rebuild, because InitializeDeckAndCardList refreshes the list and
        // can move focus.
        int prevFocusedIndex = CardListSelectController.GetFocusedCardSlotIndex();

        foreach (var go in DeckSettingObjects.ViewModeOnly)
        {
            UIHelper.EnableGameObject(go, newCardSelectMode != CardSelectMode.EditAllDeckCard);
        }

        foreach (var go in DeckSettingObjects.EditModeOnly)
        {
            UIHelper.EnableGameObject(go, newCardSelectMode == CardSelectMode.EditAllDeckCard);
        }

        UIHelper.EnableGameObject(DeckSettingObjects.TotalCostNew, newCardSelectMode == CardSelectMode.EditAllDeckCard);
        UIHelper.EnableGameObject(DeckSettingObjects.TotalHpNew, newCardSelectMode == CardSelectMode.EditAllDeckCard);
        UIHelper.EnableGameObject(DeckSettingObjects.TotalAtkNew, newCardSelectMode == CardSelectMode.EditAllDeckCard);
        UIHelper.EnableGameObject(StatArrows, newCardSelectMode == CardSelectMode.EditAllDeckCard);

        if (newCardSelectMode != _cardSelectMode)
        {
            _cardSelectMode = newCardSelectMode;
            CardListSelectController.EnableCardDrag = (newCardSelectMode == CardSelectMode.EditAllDeckCard);
            // Both the list's drag state and this scene's deck drag state are cleared, so a drag
            // in progress cannot carry across modes.
            CardListSelectController.ResetCardDragInfo();

            ResetCardDragInfo();
        }

        InitializeDeckAndCardList(_currentPreset);
        CardListSelectController.SetFocusCard(prevFocusedIndex, false);
        
        // Sets the same buttons that UpdateDeckButton sets just below.
        switch (newCardSelectMode)
        {
            case CardSelectMode.EditAllDeckCard:
                {
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, true);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckButton, false);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckDisabledButton, true);
                }
                break;

            default:
                {
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, false);
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckPopup, false);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckButton, true);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckDisabledButton, false);
                }
                break;
        }

        UpdateDeckButton(newCardSelectMode);
    }

    /// <summary>
    /// Edit mode shows the auto-deck button and the disabled next-deck button. View mode hides the
    /// auto-deck button and popup and enables next-deck. OnCloseMenu also calls this to reapply the
    /// state after the menu hid the buttons.
    /// </summary>
    private void UpdateDeckButton(CardSelectMode selectMode)
    {
        switch (selectMode)
        {
            case CardSelectMode.EditAllDeckCard:
                {
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, true);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckButton, false);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckDisabledButton, true);
                }
                break;

            default:
                {
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckButton, false);
                    UIHelper.EnableGameObject(AutoDeckObjects.AutoDeckPopup, false);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckButton, true);
                    UIHelper.EnableGameObject(DeckSettingObjects.NextDeckDisabledButton, false);
                }
                break;
        }
    }

    #endregion

    #region Drag Handler

    /// <summary>
    /// Called for each move of a list card. The first call scales it to UserCardSize and saves its
    /// z. Each call places it under the touch on the drag z plane and then moves it -2 further on
    /// local z.
    /// </summary>
    private void OnDragListCard(CardTemplateComponent cardTemplate, bool isFirst)
    {
        SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

        if (cardTemplate == null)
        {
            return;
        }

        if (isFirst)
        {
            cardTemplate.transform.localScale = DeckSettingObjects.UserCardSize;
            _prevDragPositionZ = cardTemplate.transform.position.z;
        }

        Vector3 currentPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        cardTemplate.transform.position = new Vector3(
            currentPos.x, 
            currentPos.y, 
            DeckSettingObjects.DragCardPositionZ.transform.position.z
            );

        cardTemplate.transform.localPosition += new Vector3(0.0f, 0.0f, -2.0f);
    }

    /// <summary>
    /// Restores the saved z, then hit-tests the drop point. A card whose number is not yet in the
    /// deck, dropped on a slot of its own kind, replaces that slot's card. The select sound plays
    /// when a card was placed, and the deselect sound otherwise.
    /// </summary>
    private void OnDragListCardEnd(CardTemplateComponent component)
    {
        SoundHelper.SoftUnMute(DeckSettingObjects.CardClicker, 1.0f);

        if (component == null ||
            component.UserCardInfo == null)
        {
            return;
        }

        component.transform.position = new Vector3(
            component.transform.position.x, 
            component.transform.position.y, 
            _prevDragPositionZ
            );

        bool cardSlotInUsed = false;
        if (_equipCardNumberDic.ContainsKey(component.UserCardInfo.CardNumber) == false)
        {
            bool isActive = false;
            int targetCheckIndex = CheckCardDragPosition(component.transform.position, out isActive);
            if (targetCheckIndex >= 0)
            {
                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(component.UserCardInfo.CardNumber);
                if (cardData != null &&
                    cardData.IsActive() == isActive)
                {
                    cardSlotInUsed = true;
                    // An empty target gives -1 here, and the removal below then finds the empty
                    // entry.
                    int deckCardSlotIndex = GetDeckCardSlotIndex(targetCheckIndex, isActive);

                    FindAndRemoveDeckCard(deckCardSlotIndex);

                    MixCardData mixCardData = new MixCardData(component.UserCardInfo, cardData, CardListSelectController.BoostCheckType);
                    // The indexed add still applies the hatching and burn-only checks, with a
                    // popup because it is not silent.
                    CheckAndAddUserCardToDeck(mixCardData, targetCheckIndex, isActive);
                }
            }
        }

        PlayCardSelectSound(cardSlotInUsed);
    }

    /// <summary>
    /// Each drop area is a rectangle centred on DeckDragArea's world position, with half-extents of
    /// lossyScale / 2, and z is ignored. For example, a centre of (0,0) and a scale of (2,3) accept
    /// x in [-1,1] and y in [-1.5,1.5]. Active slots are tested first, and the first hit returns
    /// its index; -1 means no hit.
    /// </summary>
    private int CheckCardDragPosition(Vector3 currentPos, out bool isActive)
    {
        for (int checkIndex = 0; checkIndex < DeckSettingObjects.DeckPanelList1.Length; ++checkIndex)
        {
            DeckSlotInfo deckSlotInfo = DeckSettingObjects.DeckPanelList1[checkIndex];

            Vector3 size = deckSlotInfo.DeckDragArea.transform.lossyScale / 2.0f;
            Vector3 pos = deckSlotInfo.DeckDragArea.transform.position;

            if (currentPos.x >= pos.x - size.x &&
                currentPos.x <= pos.x + size.x &&
                currentPos.y >= pos.y - size.y &&
                currentPos.y <= pos.y + size.y)
            {
                isActive = true;
                return checkIndex;
            }
        }

        for (int checkIndex = 0; checkIndex < DeckSettingObjects.DeckPanelList2.Length; ++checkIndex)
        {
            DeckSlotInfo deckSlotInfo = DeckSettingObjects.DeckPanelList2[checkIndex];

            Vector3 size = deckSlotInfo.DeckDragArea.transform.lossyScale / 2.0f;
            Vector3 pos = deckSlotInfo.DeckDragArea.transform.position;

            if (currentPos.x >= pos.x - size.x &&
                currentPos.x <= pos.x + size.x &&
                currentPos.y >= pos.y - size.y &&
                currentPos.y <= pos.y + size.y)
            {
                isActive = false;
                return checkIndex;
            }
        }

        isActive = false;
        return -1;
    }

    /// <summary>
    /// Drag deltas from the pressed thumbnail accumulate until they pass the threshold. From then
    /// on every event moves the card, and only the first moving call gets isFirst true.
    /// </summary>
    private void OnDragDeckCard(Vector2 delta)
    {
        if (_dragDeckCardObject == null)
        {
            return;
        }
        
        // Deck cards can be dragged only while the list controller has dragging enabled, which
        // ChangeCardSelectMode allows only in edit mode.
        if (CardListSelectController.EnableCardDrag == false)
        {
            return;
        }

        if (_dragDeckCard == false)
        {
            _dragDeckCardDistanceAbs += delta.magnitude;
            if (_dragDeckCardDistanceAbs > CardListSelectController.Controls.DragThresholdDistance)
            {
                _dragDeckCard = true;
            }
        }

        if (_dragDeckCard == true)
        {
            OnDragDeckCard(_dragDeckCardObject, _dragDeckProcessFirstTime);
            _dragDeckProcessFirstTime = false;
        }
    }

    /// <summary>
    /// A long press on a deck thumbnail opens its detail popup.
    /// </summary>
    private void OnHoldDeckCard(GameObject sender)
    {
        ThumbnailTemplateComponent thumbnailTemplateComponent = sender.GetComponent<ThumbnailTemplateComponent>();
        if (thumbnailTemplateComponent == null)
        {
            return;
        }

        if (thumbnailTemplateComponent.UserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.ShowCardDetailPopup(thumbnailTemplateComponent.UserCardInfo);
    }

    /// <summary>
    /// On press, the drag state is reset and the thumbnail and its row are recorded. On release, a
    /// press that never crossed the drag threshold counts as a click, and a drag is finished
    /// through OnDragDeckCardEnd. Both paths reset the drag state.
    /// </summary>
    private void OnPressDeckCard(GameObject sender, bool pressed)
    {
        if (sender == null)
        {
            return;
        }

        if (pressed)
        {
            ResetCardDragInfo();
            _dragDeckCardObject = sender.GetComponent<ThumbnailTemplateComponent>();
            _dragDeckCardIsActive = CheckCardObjectActive(sender);
        }
        else
        {
            if (_dragDeckCard == false)
            {
                // Click
                PlayCardSelectSound(false);
                OnClickDeckCard(sender.gameObject);
            }
            else
            {
                OnDragDeckCardEnd(_dragDeckCardObject);
            }
            
            ResetCardDragInfo();
        }
    }

    private void ResetCardDragInfo()
    {
        _dragDeckCardObject = null;
        _dragDeckCard = false;
        _dragDeckCardDistanceAbs = 0.0f;
        _dragDeckProcessFirstTime = true;
    }

    // This function will be called per move event update
    private void OnDragDeckCard(ThumbnailTemplateComponent cardTemplate, bool isFirst)
    {
        SoundHelper.SetMute(DeckSettingObjects.CardClicker, true);

        if (cardTemplate == null)
        {
            return;
        }

        if (CardListSelectController.IsUserCardDisabled(cardTemplate.CardSlotIndex))
        {
            return;
        }

        if (isFirst)
        {
            UIWidget[] widgetList = cardTemplate.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget widget in widgetList)
            {
                widget.alpha = widget.alpha - 0.3f;
            }

            _prevDragPositionZ = cardTemplate.transform.position.z;
        }

        Vector3 currentPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        cardTemplate.transform.position = new Vector3(
            currentPos.x, 
            currentPos.y, 
            DeckSettingObjects.DragCardPositionZ.transform.position.z
            );

        cardTemplate.transform.localPosition += new Vector3(0.0f, 0.0f, -2.0f);
    }

    /// <summary>
    /// Restores widget alpha and the saved z, then hit-tests. A drop on a slot of the card's own
    /// kind moves or swaps it from its recorded row. A drop outside every slot is handled as a
    /// click on the card. Positions are snapped back at the end.
    /// </summary>
    private void OnDragDeckCardEnd(ThumbnailTemplateComponent cardTemplate)
    {
        SoundHelper.SoftUnMute(DeckSettingObjects.CardClicker, 1.0f);

        if (cardTemplate == null ||
            cardTemplate.UserCardInfo == null)
        {
            return;
        }

        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(cardTemplate.UserCardInfo.CardNumber);
        if (cardData == null)
        {
            return;
        }

        UIWidget[] widgetList = cardTemplate.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgetList)
        {
            widget.alpha = Mathf.Max(widget.alpha + 0.3f, 1.0f);
        }
        
        cardTemplate.transform.position = new Vector3(
            cardTemplate.transform.position.x, 
            cardTemplate.transform.position.y, 
            _prevDragPositionZ
            );

        bool isActive = false;
        int targetCheckIndex = CheckCardDragPosition(cardTemplate.transform.position, out isActive);
        if (targetCheckIndex >= 0)
        {
            PlayCardSelectSound(false);

            if (isActive == cardData.IsActive())
            {
                MoveDeckCard(cardTemplate, _dragDeckCardIsActive, targetCheckIndex, isActive);
            }
        }
        else
        {
            PlayCardSelectSound(false);

            OnClickDeckCard(cardTemplate.gameObject);
        }

        RefreshDeckCardPosition();
    }

    /// <summary>
    /// Membership test on the active row. OnPressDeckCard uses it to record which row a dragged
    /// thumbnail came from.
    /// </summary>
    private bool CheckCardObjectActive(GameObject cardGameObject)
    {
        return _activeCardTemplateList.Contains(cardGameObject);
    }

    private bool CheckCardObjectPassive(GameObject cardGameObject)
    {
        return _passiveCardTemplateList.Contains(cardGameObject);
    }

    #endregion

    /// <summary>
    /// Works only in view mode. When the preset's bit is clear, active slot 0 and passive slot 0 in
    /// the working copy must both resolve to card data with the same role, or an error is shown.
    /// The request sends Active equal to the current bit value.
    /// </summary>
    private void OnClickLeaderChange()
    {
        bool targetValue = true;

        // If current state is not Active or Passive return
        if(_cardSelectMode != CardSelectMode.None)
        {
            return;
        }

        // if current state != target value
        // Let's check CardType
        bool skipRoleCheck = PersistentScene.Static.LeaderCardBitMap.IsSet(_currentPreset) == targetValue;
        if (skipRoleCheck == false)
        {
            // The checks use the working copy, where empty slots hold -1. Those fail to resolve
            // and end the method without a message.
            UserCardDeck tempDeck = _tempUserCardDeckManager.GetUserCardDeck(_currentPreset);
            if(tempDeck == null || tempDeck.ActiveSlotIndexList == null 
                || tempDeck.ActiveSlotIndexList.Count <= 0 || tempDeck.PassiveSlotIndexList == null || tempDeck.PassiveSlotIndexList.Count <= 0)
            {
                return;
            }

            CardData activeCardData = PersistentScene.Static.UserCardInfoList.GetCardData(tempDeck.ActiveSlotIndexList[0]);
            CardData passiveCardData = PersistentScene.Static.UserCardInfoList.GetCardData(tempDeck.PassiveSlotIndexList[0]);
            if(activeCardData == null || passiveCardData == null)
            {
                return;
            }

            if(activeCardData.Role != passiveCardData.Role)
            {
                string msg = UtilityLocalize.GetErrorMessage(ErrorMessageKey.CARD_LEADER_CHANGE_PASSIVE_ROLE_FAILED);
                PersistentScene.Static.ShowErrorPopup(msg);
                return;
            }
        }

        RequestChangeLeaderCard(_currentPreset, skipRoleCheck);
    }

    /// <summary>
    /// On success, updates the leader slot when the response has a non-negative one, replaces the
    /// bitmap and redraws the icons. On failure, shows the server's error message.
    /// </summary>
    private void RequestChangeLeaderCard(int deckNo, bool isActive)
    {
        var request = new ChangeLeader.Request()
        {
            DeckNo = deckNo,
            Active = isActive
        };

        PersistentScene.RequestToServer<ChangeLeader.Request, ChangeLeader.Response>(
            request,
            response =>
            {
                if (response.LeaderCardSlot >= 0)
                {
                    PersistentScene.Static.AccountInfo.LeaderCardSlotIndex = response.LeaderCardSlot;
                }
                
                PersistentScene.Static.LeaderCardBitMap.Reset(response.LeaderCardBitMap);
                RefreshLeaderIcon();
            },
            response =>
            {
                string msg = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(msg);              
            });
    }

    /// <summary>
    /// Keeps the checkbox sprite and the list's detail display in step with the flag.
    /// </summary>
    private void RefreshCardDetailInfoState()
    {
        UIHelper.EnableGameObject(CardInfoCheckObjects.CheckedSprite, _showCardDetailInfo);
        CardListSelectController.EnableCardDetailInfo(_showCardDetailInfo);
    }

    /// <summary>
    /// Flips the flag and saves it to options, so later visits start from this value outside
    /// tutorials.
    /// </summary>
    private void OnClickCardInfoCheck()
    {
        _showCardDetailInfo = !_showCardDetailInfo;
        PersistentScene.Static.Option.SetValue("ShowCardDetailInfo", _showCardDetailInfo);
        RefreshCardDetailInfoState();
    }

    /// <summary>
    /// Maps preset numbers 0 to 3 to their localized names and returns an empty string for any
    /// other number. This matches the four presets cycled by OnClickNextDeck.
    /// </summary>
    public static string GetDeckNameText(int deckNo)
    {
        string retString = string.Empty;
        switch (deckNo)
        {
            case 0:
                retString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_PRESET_A);
                break;
            case 1:
                retString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_PRESET_B);
                break;
            case 2:
                retString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_PRESET_C);
                break;
            case 3:
                retString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DECK_PRESET_D);
                break;
        }
        return retString;
    }
}
