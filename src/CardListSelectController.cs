/*
 * Shows a horizontally scrolling strip of cards that the user can swipe, tap, hold or drag out
 * vertically, and tracks which card slots are selected or disabled. Callers fill the sorted list,
 * and RearrangeSortedUserCardList sorts it, refreshes icons and marks the first-load step. Each
 * Update turns press and drag input into one float scroll offset, derives the focused list index
 * from it, and keeps pooled card objects only for a window around the focus. It then positions and
 * scales those cards and refreshes their icons, material size, scroll bar and skill info. Start
 * reads the inspector containers, so CardInfos, Controls and Resources must be assigned before the
 * component starts.
 */
using Shared.DataClass;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// The class implements both list-controller interfaces, so the same selection API serves normal
/// user cards and storage cards; only the two GetSelected...SlotInfoList methods differ in which
/// persistent list they read.
/// </summary>
public class CardListSelectController : MonoBehaviour, ICardListController, ICardStorageListController
{
    /// <summary>
    /// These defaults are copied into every BuildCardInfo in CreateCard, so changing them only
    /// affects cards built afterwards, not cards already visible or pooled.
    /// </summary>
    public CardListSelectController()
    {
        BoostCheckType = BoostCheckType.CheckPersistent;
        BoostValueShowType = BoostValueShowType.None;
    }

    /// <summary>
    /// The comparison used by Sort; when it is null, RearrangeSortedUserCardList fills it from
    /// CardSortPopupComponent and keeps that value for later rearranges.
    /// </summary>
    private Comparison<MixCardData> Comparer { get; set; }

    // 카드 인덱스 참조
    private readonly Dictionary<int, CardTemplateComponent> _visibleCardComponentDic = new Dictionary<int, CardTemplateComponent>();
    /// <summary>
    /// Holds card slot indices, not positions in the sorted list, so a selection survives
    /// re-sorting; the Add method refuses duplicates, but SetUserCardSelected copies its input as
    /// given.
    /// </summary>
    private readonly List<int> _selecetedUserCardIndexList = new List<int>();
    /// <summary>
    /// Disabled slot indices; besides the icon state, SetFocusCardbyNumber skips cards listed here.
    /// </summary>
    private readonly List<int> _disabledUserCardIndexList = new List<int>();
    /// <summary>
    /// Inactive card objects kept for reuse; CreateCard pops from here before asking
    /// PersistentScene to build a new object.
    /// </summary>
    private readonly Stack<GameObject> _cachedCardStack = new Stack<GameObject>();

    /// <summary>
    /// The order of this list defines every list index used for focus, scrolling and layout; null
    /// entries are only removed when RearrangeSortedUserCardList runs.
    /// </summary>
    private readonly List<MixCardData> _sortedUserCardList = new List<MixCardData>();
    /// <summary>
    /// CreateCard appends each card object it builds or reuses here.
    /// </summary>
    public List<GameObject> _visibleCardGameObjectList = new List<GameObject>();
    /// <summary>
    /// Drives the timed auto-move: ChangeState(CardMove) sets its end time and Update ends the move
    /// once CheckProcessNotEnd reports false.
    /// </summary>
    private readonly ClientNormalTimeManager _timeManager = new ClientNormalTimeManager(0);

    [Header("Core UI Parts")]
    public bool UseLockButtons = false;
    public CardInfoContainer CardInfos;
    public ControlContainer Controls;
    public ResourceContainer Resources;

    /// <summary>
    /// Set by UpdateCardPosition to the last card, in list order, that lies inside the focus band
    /// during that layout pass.
    /// </summary>
    public CardTemplateComponent CurrentCheckToShowDetailInfoCard { get; private set; }

    /// <summary>
    /// Dirty flag; the parameterless UpdateCardIcon consumes it once per frame and refreshes every
    /// visible card.
    /// </summary>
    private bool _needRefreshCardIcon = false;
    /// <summary>
    /// Becomes true once horizontal motion since the press passes DragThresholdDistance; after that
    /// the release snaps the list instead of counting as a click.
    /// </summary>
    private bool _dragged = false;
    /// <summary>
    /// Horizontal and vertical motion accumulated since the press, used only to decide when the
    /// swipe threshold is passed.
    /// </summary>
    private Vector2 _draggedVector = Vector2.zero;
    /// <summary>
    /// Current interaction phase; see ListState at the end of the class for what each value does to
    /// the scroll offset.
    /// </summary>
    private ListState _state = ListState.None;
    /// <summary>
    /// When true the focused card is not lowered, because the vertical focus offset is forced to
    /// zero in InitializeControlValues.
    /// </summary>
    public bool DoesShowCardPanel;
    /// <summary>
    /// When true, Update applies the camera and overlay settings once, and the first load after a
    /// rearrange hides lock buttons instead of setting them up.
    /// </summary>
    public bool IsUpdateCameraOn;
    /// <summary>
    /// Recomputed by CheckFocusedCard each frame by rounding the scroll offset to the nearest card;
    /// the visibility window and layout read the value from the previous frame.
    /// </summary>
    private int _curFocusListIndex = 0;
    private CardRoleType _currentCardRoleType = CardRoleType.None;
    /// <summary>
    /// The list index the timed auto-move settles on; SetTargetFocusListIndex caps it at the last
    /// index.
    /// </summary>
    private int _targetFocusListIndex = 0;
    /// <summary>
    /// Scroll offset in the same units as _cardWidthNormal; a value of i * _cardWidthNormal centers
    /// list index i on the focus anchor.
    /// </summary>
    private float _curCardDragValue = 0.0f;
    /// <summary>
    /// Offset captured when CardMove begins, so the interpolation in CheckCardMoveProcess runs from
    /// here toward the target.
    /// </summary>
    private float _cardMoveStartDragValue = 0.0f;

    /// <summary>
    /// Invoked from UpdateCardVisibility on the first frame after a rearrange, after the cards of
    /// the focus window have been created.
    /// </summary>
    public Action OnFirstLoadedAfterArrange { get; set; }
    private bool _showCurrentCardDetailInfo = true;
    /// <summary>
    /// These three sizes are overwritten in InitializeControlValues from the CardInfos settings at
    /// Start.
    /// </summary>
    private float _cardWidthNormal = 320.0f;
    private float _cardWidthFocusHalf = 160.0f;
    private float _cardHeightFocusHalf = 200.0f;
    /// <summary>
    /// Guards the one-time camera and overlay update in Update; cards created later are not changed
    /// by it.
    /// </summary>
    private bool IsCameraUpdated = false;
    /// <summary>
    /// How far the fully focused card is lowered; cards inside the focus band are lowered by a
    /// fraction of it.
    /// </summary>
    private float _cardSpaceFocusHeightOffset = 0.0f;
    /// <summary>
    /// Set by RearrangeSortedUserCardList and cleared by the next UpdateCardVisibility.
    /// </summary>
    bool _isFirstLoadedAfterArrange = false;

    /// <summary>
    /// Counts all cards in the sorted list, not just the visible ones.
    /// </summary>
    public int Count { get { return _sortedUserCardList.Count; } }
    public bool Dragged { get { return _dragged; } }
    /// <summary>
    /// Called on a release with no swipe and no card drag; the sender is the pressed card object,
    /// or null when the press came from the panel or the scroll bar.
    /// </summary>
    public UIHelper.UiButtonHandlerWithSender OnClick { get; set; }
    /// <summary>
    /// Forwarded from each card's hold event through OnHoldProcess.
    /// </summary>
    public UIHelper.UiButtonHandlerWithSender OnHold { get; set; }
    public bool SelectedCardExists { get { return _selecetedUserCardIndexList.Count > 0; } }

    /// <summary>
    /// Copied from EnableCardDrag on every press and cleared once horizontal motion passes
    /// DragDisableDistanceX, so a horizontal swipe can no longer turn into a card drag.
    /// </summary>
    private bool _cardDragEnable = false;
    /// <summary>
    /// Set when vertical motion passes DragEnableDistanceY; while true, Update returns at once and
    /// the strip stops moving until the release.
    /// </summary>
    private bool _cardDragProcess = false;
    /// <summary>
    /// True only for the first ProcessDragCardFunc call of a card drag, so the receiver can tell
    /// the start of the drag from later calls.
    /// </summary>
    private bool _cardDragProcessFirstTime = false;
    /// <summary>
    /// The card under the finger at press time, or null for a press on the panel; passed to the
    /// card drag callbacks.
    /// </summary>
    private CardTemplateComponent _dragCardTemplateObject = null;
    /// <summary>
    /// Motion accumulated since the press, used only to choose between a card drag and a swipe.
    /// </summary>
    private Vector2 _draggedVectorForDrag = Vector2.zero;
    /// <summary>
    /// Last touch position; the next drag event subtracts it to get its own delta.
    /// </summary>
    private Vector2 _lastDraggedPosition = Vector2.zero;

    /// <summary>
    /// Card-drag callbacks run on each drag event and on release; the two ...ForCardListPanel
    /// callbacks run on every drag while pressing and when an auto-move ends.
    /// </summary>
    public ProcessDragCardDelegate ProcessDragCardFunc;
    public ProcessDragCardEndDelegate ProcessDragCardEndFunc;
    public ProcessDragCardDelegateForCardListPanel ProcessDragCardFuncForCardListPanel;
    public ProcessDragCardEndDelegateForCardListPanel ProcessDragCardEndFuncForCardListPanel;

    /// <summary>
    /// Read at each press by ResetCardDragInfo; changing it mid-press has no effect until the next
    /// press.
    /// </summary>
    public bool EnableCardDrag { get; set; }

    /// <summary>
    /// Both collider settings are used only when the size is non-zero, and only when a card image
    /// has no BoxCollider yet.
    /// </summary>
    public float CardClickColliderZoffset { get; set; }
    public Vector3 CardClickColliderSize { get; set; }

    // 강화 팝업이 뜨는걸 처리하는 부분
    public BoostCheckType BoostCheckType { get; set; }
    public BoostValueShowType BoostValueShowType { get; set; }

    /// <summary>
    /// Slot whose card currently uses the Small material; -1 means none, so after a rearrange the
    /// next frame upgrades whichever card is then focused.
    /// </summary>
    private int _swappedSlotIndex = -1;



    #region Unity Methods

    /// <summary>
    /// Hooks the panel drag to OnDrag and computes the layout sizes; both read the inspector
    /// containers.
    /// </summary>
    private void Start()
    {
        UIHelper.SetWholePanelDraggable(Resources.UIDraggablePanel, OnDrag);
        InitializeControlValues();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Steps run in a fixed order: the scroll offset is updated first, then cards are created or
    /// pooled, laid out and refreshed, and the focused index is recomputed last for the next frame.
    /// </summary>
    private void Update()
    {
        // During a vertical card drag nothing below runs, so layout, focus and scroll bar stay
        // frozen until the release resets _cardDragProcess.
        if (_cardDragProcess == true)
            return;

        #region State Process

        switch (_state)
        {
            case ListState.Pressing:
                break;

            case ListState.CardMove:
                // An auto-move ends when the timer expires; None then pins the offset exactly onto
                // the target in CheckCardMoveProcess.
                if (_timeManager.CheckProcessNotEnd() == false)
                {
                    ChangeState(ListState.None);
                    if (ProcessDragCardEndFuncForCardListPanel != null)
                        ProcessDragCardEndFuncForCardListPanel();
                }
                break;
        }

        #endregion

        // The visibility window and the layout use the focus index from the previous frame;
        // CheckFocusedCard updates it afterwards.
        CheckCardMoveProcess();
        UpdateCardVisibility();

        // Only cards that exist on this frame get the 3D stat and popup settings.
        if (IsUpdateCameraOn == true && IsCameraUpdated == false)
        {
            UpdateCameraSetting();
            UpdateOverlaySetting();
            IsCameraUpdated = true;
        }

        UpdateCardPosition();
        UpdateCardIcon();
        CheckFocusedCard();
        SwapFocusCardResolution();
        UpdateScrollBar();
        UpdateCurrentCardDetailInfo();
    }

    #endregion




    #region Public Methods

    // 선택된 유저카드 참조 메서드
    public CardTemplateComponent GetCardComponent(int cardSlotIndex)
    {
        // Returns null both for slots with no visible card and for slots stored with a null
        // component.
        CardTemplateComponent cardTemplateComponent = null;
        _visibleCardComponentDic.TryGetValue(cardSlotIndex, out cardTemplateComponent);

        return cardTemplateComponent;
    }

    /// <summary>
    /// Maps a list position to its slot index and then to the visible component; a position past
    /// the end gives null.
    /// </summary>
    private CardTemplateComponent GetCardTemplateComponentByListIndex(int cardListIndex)
    {
        if (cardListIndex < _sortedUserCardList.Count)
        {
            var mixCardData = _sortedUserCardList[cardListIndex];
            return GetCardComponent(mixCardData.UserCardInfo.SlotIndex);
        }
        return null;
    }

    /// <summary>
    /// Lookup is by card slot index, not list position.
    /// </summary>
    public bool IsUserCardSelected(int cardSlotIndex)
    {
        return _selecetedUserCardIndexList.Contains(cardSlotIndex);
    }

    public bool IsUserCardDisabled(int cardSlotIndex)
    {
        return _disabledUserCardIndexList.Contains(cardSlotIndex);
    }

    /// <summary>
    /// The refresh flag is raised only when something was actually removed, so clearing an empty
    /// selection causes no icon pass.
    /// </summary>
    public void ClearUserCardSelected()
    {
        if (_selecetedUserCardIndexList.Count > 0)
        {
            _selecetedUserCardIndexList.Clear();
            _needRefreshCardIcon = true;
        }
    }

    public void ClearUserCardDisabled()
    {
        if (_disabledUserCardIndexList.Count > 0)
        {
            _disabledUserCardIndexList.Clear();
            _needRefreshCardIcon = true;
        }
    }

    /// <summary>
    /// Adding a slot that is already selected changes nothing and raises no refresh.
    /// </summary>
    public void AddUserCardSelected(int cardSlotIndex)
    {
        if (IsUserCardSelected(cardSlotIndex) == false)
        {
            _selecetedUserCardIndexList.Add(cardSlotIndex);
            _needRefreshCardIcon = true;
        }
    }

    public void AddUserCardDisabled(int cardSlotIndex)
    {
        if (IsUserCardDisabled(cardSlotIndex) == false)
        {
            _disabledUserCardIndexList.Add(cardSlotIndex);
            _needRefreshCardIcon = true;
        }
    }

    /// <summary>
    /// Replaces the whole selection and always flags an icon refresh, even when the input is empty.
    /// </summary>
    public void SetUserCardSelected(IEnumerable<int> cardSlotIndices)
    {
        _selecetedUserCardIndexList.Clear();
        _selecetedUserCardIndexList.AddRange(cardSlotIndices);
        _needRefreshCardIcon = true;
    }

    public void SetUserCardDisabled(IEnumerable<int> cardSlotIndices)
    {
        _disabledUserCardIndexList.Clear();
        _disabledUserCardIndexList.AddRange(cardSlotIndices);
        _needRefreshCardIcon = true;
    }

    public void RemoveUserCardSelected(int cardSlotIndex)
    {
        if (IsUserCardSelected(cardSlotIndex) == true)
        {
            _selecetedUserCardIndexList.Remove(cardSlotIndex);
            _needRefreshCardIcon = true;
        }
    }

    public void RemoveUserCardDisabled(int cardSlotIndex)
    {
        if (IsUserCardDisabled(cardSlotIndex) == true)
        {
            _disabledUserCardIndexList.Remove(cardSlotIndex);
            _needRefreshCardIcon = true;
        }
    }

    public int GetSelectedUserCardCount()
    {
        return _selecetedUserCardIndexList.Count;
    }

    /// <summary>
    /// Each selected slot is resolved through PersistentScene's user card list; slots with no info
    /// are skipped, so the result can be shorter than the selection.
    /// </summary>
    public List<CardSlotInfo> GetSelectedUserCardSlotInfoList()
    {
        var cardSlotInfoList = new List<CardSlotInfo>();

        foreach (var index in _selecetedUserCardIndexList)
        {
            var userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(index);
            if (userCardInfo != null)
            {
                cardSlotInfoList.Add(new CardSlotInfo(userCardInfo));
            }
        }

        return cardSlotInfoList;
    }

    /// <summary>
    /// Same as GetSelectedUserCardSlotInfoList but resolves slots through the storage list and
    /// wraps the stored UserCardInfo.
    /// </summary>
    public List<CardSlotInfo> GetSelectedUserCardSlotInfoListForCardStorage()
    {
        var cardSlotInfoList = new List<CardSlotInfo>();

        foreach (var index in _selecetedUserCardIndexList)
        {
            var userCardStorageInfo = PersistentScene.Static.UserCardStorageInfoList.GetInfo(index);
            if(userCardStorageInfo != null)
            {
                cardSlotInfoList.Add(new CardSlotInfo(userCardStorageInfo.UserCardInfo));
            }
        }

        return cardSlotInfoList;
    }

    public List<int> GetSelectedUserCardIndices()
    {
        // A copy, so callers can change it without touching the selection.
        var cardSlotIndices = new List<int>(_selecetedUserCardIndexList);
        return cardSlotIndices;
    }

    /// <summary>
    /// Returns the live list; changing it changes what the next frames lay out.
    /// </summary>
    public List<MixCardData> GetSortedUserCardList()
    {
        return _sortedUserCardList;
    }

    /// <summary>
    /// Gives -1 when the list is empty, which SwapFocusCardResolution then compares with
    /// _swappedSlotIndex.
    /// </summary>
    public int GetFocusedCardSlotIndex()
    {
        if (_sortedUserCardList.Count > _curFocusListIndex)
            return _sortedUserCardList[_curFocusListIndex].UserCardInfo.SlotIndex;

        return -1;
    }

    /// <summary>
    /// Returns the focused list position, not a slot index.
    /// </summary>
    public int GetFocusedCardSlotIndexOfDragPanel()
    {
        return _curFocusListIndex;
    }

    /// <summary>
    /// Replaces the list, optionally clears the selection, and rearranges, which resets focus
    /// bookkeeping and triggers OnFirstLoadedAfterArrange on the next frame.
    /// </summary>
    public void InitSortedCardIndexList(IEnumerable<MixCardData> userCardList, bool clearSelectedIndices)
    {
        _sortedUserCardList.Clear();
        _sortedUserCardList.AddRange(userCardList);

        if (clearSelectedIndices == true)
        {
            _selecetedUserCardIndexList.Clear();
        }
        _needRefreshCardIcon = true;

        RearrangeSortedUserCardList();
    }

    /// <summary>
    /// Stores the comparison first, so this and later rearranges sort with it.
    /// </summary>
    public void InitSortedCardIndexList(IEnumerable<MixCardData> userCardList, Comparison<MixCardData> comparer, bool clearSelectedIndices)
    {
        Comparer = comparer;
        InitSortedCardIndexList(userCardList, clearSelectedIndices);
    }

    public void RearrangeSortedCardIndexList()
    {
        RearrangeSortedUserCardList();
    }

    public void RearrangeSortedCardIndexList(Comparison<MixCardData> comparer)
    {
        Comparer = comparer;
        RearrangeSortedUserCardList();
    }

    /// <summary>
    /// Rearms card-drag detection for a new press; the first-time flag is set so the next
    /// ProcessDragCardFunc call marks the start of a drag.
    /// </summary>
    public void ResetCardDragInfo()
    {
        _draggedVectorForDrag = Vector2.zero;
        _cardDragEnable = EnableCardDrag;
        _cardDragProcess = false;
        _cardDragProcessFirstTime = true;
        _dragCardTemplateObject = null;
    }

    public bool IsListMoving()
    {
        return _state == ListState.CardMove;
    }

    public bool IsCardPressed()
    {
        return _state == ListState.Pressing;
    }

    /// <summary>
    /// Duplicates are detected with List.Contains on MixCardData; without reArrange the new card
    /// just stays at the end, unsorted.
    /// </summary>
    public void AddCard(MixCardData userCardInfo, bool reArrange = false)
    {
        if (_sortedUserCardList.Contains(userCardInfo) == false)
        {
            _sortedUserCardList.Add(userCardInfo);

            if (reArrange == true)
            {
                RearrangeSortedUserCardList();
            }
        }
    }

    /// <summary>
    /// Unlike InitSortedCardIndexList this neither flags an icon refresh nor touches the selection.
    /// </summary>
    public void SetCardList(IEnumerable<MixCardData> userCardInfos, bool reArrange = false)
    {
        _sortedUserCardList.Clear();
        _sortedUserCardList.AddRange(userCardInfos);

        if (reArrange == true)
        {
            RearrangeSortedUserCardList();
        }
    }

    public void RemoveCard(int cardSlotIndex, bool removeFromSortedIndex = true, bool reArrange = false)
    {
        // Every entry with this slot index is collected, and entries whose UserCardInfo is null
        // never match.
        var findMixCardDataList = _sortedUserCardList.FindAll(mixCardData => (mixCardData.UserCardInfo != null
                                                                              && mixCardData.UserCardInfo.SlotIndex == cardSlotIndex));

        if (findMixCardDataList.Count > 0)
        {
            foreach(var mixCardData in findMixCardDataList)
            {

                // Only the first matching entry finds a visible component to pool; later
                // iterations get null because the dictionary entry is already gone.
                var cardTemplateComponent = GetCardComponent(cardSlotIndex);
                if (cardTemplateComponent != null)
                {
                    _visibleCardComponentDic.Remove(cardSlotIndex);
                    CacheCardObject(cardTemplateComponent.gameObject);
                }

                // With removeFromSortedIndex false only the visible object is released and the
                // card stays in the list, as UpdateCardVisibility relies on.
                if (removeFromSortedIndex == true)
                {
                    _sortedUserCardList.Remove(mixCardData);
                    _selecetedUserCardIndexList.Remove(cardSlotIndex);
                }
            }

            if (reArrange == true)
            {
                RearrangeSortedUserCardList();
            }
        }
    }

    /// <summary>
    /// Only the card list and card objects are dropped; the selected and disabled slot lists are
    /// kept.
    /// </summary>
    public void Clear()
    {
        _sortedUserCardList.Clear();
        // Cached and visible card objects are destroyed before their references are dropped.
        foreach (var cachedCardObject in _cachedCardStack)
        {
            if (cachedCardObject != null)
                Destroy(cachedCardObject);
        }
        _cachedCardStack.Clear();
        foreach (var visibleCardComponent in _visibleCardComponentDic.Values)
        {
            if (visibleCardComponent != null)
                Destroy(visibleCardComponent.gameObject);
        }
        _visibleCardComponentDic.Clear();
    }

    public void RearrangeSortedUserCardList()
    {
        if (Comparer == null)
        {
            Comparer = CardSortPopupComponent.GetUserCardSortComparer();
        }

        // No Data 혹은 null 데이터가 리스트에 존재하여 Crash가 발생하는 경우가 있는지 체크하도록 함
        _sortedUserCardList.RemoveAll(userCardInfo => (userCardInfo == null));

        // List.Sort is not stable, so cards the comparer ranks as equal may change order between
        // rearranges.
        _sortedUserCardList.Sort(Comparer);

        // 모든 CardTemplateComponent 를 갱신하도록 한다.
        foreach (var templateComponent in _visibleCardComponentDic.Values)
        {
            UpdateCardIcon(templateComponent);
        }

        // 현재 포커스 인덱스에 해당하는 카드 슬롯을 재조정한다.
        SetTargetFocusListIndex(_targetFocusListIndex, false);

        // arrange가 됐을 경우의 리소스를 초기화한다. 정렬 후에 포커스 해상도가 변경될 수 있기 때문이다.
        _swappedSlotIndex = -1;

        // arrange 후 첫번째 UI가 처리되는 부분이다.
        _isFirstLoadedAfterArrange = true;
    }

    /// <summary>
    /// An unknown slot keeps the current target; with changeState true the list then auto-moves to
    /// the target.
    /// </summary>
    public void SetFocusCard(int cardSlotIndex, bool changeState = true)
    {
        int index = _targetFocusListIndex;
        int findedIndex = _sortedUserCardList.FindIndex(mixCardData => (mixCardData.UserCardInfo.SlotIndex == cardSlotIndex));
        if (findedIndex >= 0)
            index = findedIndex;

        SetTargetFocusListIndex(index, changeState);
    }

    public void SetFocusCardbyNumber(int cardNumber, bool changeState = true)
    {
        int index = _targetFocusListIndex;
        // Picks the first entry in sorted order with this card number whose slot is not disabled.
        int findedIndex = _sortedUserCardList.FindIndex(mixCardData => (mixCardData.UserCardInfo.CardNumber == cardNumber && _disabledUserCardIndexList.Contains(mixCardData.UserCardInfo.SlotIndex) == false));
        if (findedIndex >= 0)
            index = findedIndex;

        SetTargetFocusListIndex(index, changeState);
    }

    // 현재 리스트를 자동으로 움직일 Target 카드 인덱스를 설정한다. 0 이상의 리스트만 유효하며 실제 UI는 CardMove State에서만 움직인다.
    public void SetTargetFocusListIndex(int listIndex, bool changeState = true)
    {
        // Example: with 5 cards a request for index 9 becomes 4; an empty list gives 0.
        int maxIndex = _sortedUserCardList.Count > 0 ? _sortedUserCardList.Count - 1 : 0;
        _targetFocusListIndex = Math.Min(listIndex, maxIndex);

        if (changeState == true)
            ChangeState(ListState.CardMove);
    }

    /// <summary>
    /// Only cards that currently have a visible component are switched to the non-3D stat UI.
    /// </summary>
    public void UpdateCameraSetting()
    {
        for (int index = 0; index < _sortedUserCardList.Count; index++)
        {
            CardTemplateComponent component = GetCardComponent(_sortedUserCardList[index].UserCardInfo.SlotIndex);
            if (component != null)
            {
                component.Use3DStatUi(false);
            }   
        }
    }

    /// <summary>
    /// Like UpdateCameraSetting, only cards visible at call time are marked.
    /// </summary>
    public void UpdateOverlaySetting()
    {
        for (int index = 0; index < _sortedUserCardList.Count; index++)
        {
            CardTemplateComponent component = GetCardComponent(_sortedUserCardList[index].UserCardInfo.SlotIndex);
            if (component != null)
            {
                component.IsPopupOn = true;
            }
        }
    }


    #endregion




    #region Private Methods

    /// <summary>
    /// Runs for drags on the panel and on each card, and only while the list is in the Pressing
    /// state.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        if (_state == ListState.Pressing)
        {
            // 현재 Drag Delta 값을 구한다.
            // 주의: Drag Delta의 값은 Window 해상도에 따라 변하기 때문에 현재 사용하지 않음

            var touchPosition = UICamera.currentTouch.pos;

            // 주의: iOS Release 모드에서는, 첫 번째 Drag 입력 값이 0, 0으로 설정되는 문제가 있음.
            // 따라서, 반응 값으로 들어오는 pos에서, 들어온 전전의 가변 Member인 _lastDraggedPosition을 빼줘서 delta값으로 셋팅해줌. 물론 들어온 전전의 값도 저장해줘야 된다. 

            Vector2 _deltaPosition = touchPosition - _lastDraggedPosition;
            // Storing the position here makes the next event's delta the motion since this event.
            _lastDraggedPosition = touchPosition;

            // 드래그된 총 거리를 구한다.
            if (_cardDragProcess == false && _cardDragEnable == true)
            {
                // The X check runs first; with both thresholds at 15, a move of (20, 3) disables
                // card drag for this press, while (5, 20) starts a card drag.
                _draggedVectorForDrag += _deltaPosition;
                if (Mathf.Abs(_draggedVectorForDrag.x) > Controls.DragDisableDistanceX)
                {
                    _cardDragEnable = false;
                }
                else if (Mathf.Abs(_draggedVectorForDrag.y) > Controls.DragEnableDistanceY)
                {
                    _cardDragProcess = true;
                }
            }

            if (_cardDragProcess == false)
            {
                // Motion used for the swipe decision; it keeps growing only until a card drag
                // starts.
                _draggedVector += _deltaPosition;

                if (_dragged == false && Mathf.Abs(_draggedVector.x) > Controls.DragThresholdDistance)
                {
                    _dragged = true;
                    if (_draggedVector.x > 0)
                    {
                        // The threshold is removed from the accumulated motion, so with threshold
                        // 15 a move of 18 leaves 3 and the strip does not jump by the dead zone.
                        _draggedVector.x -= Controls.DragThresholdDistance;
                    }
                    else
                    {
                        _draggedVector.x += Controls.DragThresholdDistance;
                    }
                }
            }

            if (_cardDragProcess == true)
            {
                if (ProcessDragCardFunc != null)
                {
                    // Called on every drag event during a card drag, with the pressed card and
                    // whether this is the first call.
                    ProcessDragCardFunc(_dragCardTemplateObject, _cardDragProcessFirstTime);
                }

                _cardDragProcessFirstTime = false;
            }
            else if (_dragged == true)
            {
                // The offset moves opposite to the finger: moving right by 10 lowers the offset by
                // 10, bringing lower-index cards toward the focus.
                CheckCurrentCardDragValue(_curCardDragValue, -_deltaPosition.x);
            }

            if (ProcessDragCardFuncForCardListPanel != null)
            {
                // Called on every drag while pressing, whatever mode the drag is in.
                ProcessDragCardFuncForCardListPanel();
            }
        }
    }

    private void OnHoldProcess(GameObject sender)
    {
        if (OnHold != null)
            OnHold(sender);
    }

    /// <summary>
    /// Used for presses without a card, such as the scroll bar; a click then passes a null sender
    /// to OnClick.
    /// </summary>
    private void OnPress(bool pressed)
    {
        OnPressWithSender(null, pressed);
    }

    /// <summary>
    /// Press starts Pressing and resets drag state; release either clicks, ends a card drag or
    /// snaps after a swipe, and in every case starts a timed move.
    /// </summary>
    private void OnPressWithSender(GameObject sender, bool pressed)
    {
        if (pressed)
        {
            ChangeState(ListState.Pressing);
            _dragged = false;
            _draggedVector = Vector2.zero;

            if (UICamera.currentTouch != null)
            {
                // Seeding the last position with the press point keeps the first drag delta from
                // measuring from an old position.
                _lastDraggedPosition = UICamera.currentTouch.pos;
                ResetCardDragInfo();

                var templateComponent = sender != null ? sender.GetComponent<CardTemplateComponent>() : null;
                _dragCardTemplateObject = templateComponent;
            }
        }
        else
        {
            // A click also targets the clicked card; the CardMove started at the end of this
            // method then glides to it.
            if (_dragged == false && _cardDragProcess == false)
            {
                if (OnClick != null)
                {
                    OnClick(sender);
                }

                if (sender != null)
                {
                    var cardTemplateComponent = sender.GetComponent<CardTemplateComponent>();
                    if (cardTemplateComponent != null)
                    {
                        SetFocusCard(cardTemplateComponent.CardSlotIndex, false);
                    }
                }
            }
            else if (_cardDragProcess == true)
            {
                if (ProcessDragCardEndFunc != null)
                {
                    // The end callback receives the card captured at press time.
                    ProcessDragCardEndFunc(_dragCardTemplateObject);
                }
            }
            else
            {
                // After a swipe the nearest card to the current offset becomes the target, so the
                // move settles on a card boundary.
                CheckFocusedCard();
                _targetFocusListIndex = _curFocusListIndex;
                _dragged = false;
            }

            ResetCardDragInfo();

            // Every release starts a timed move from the current offset toward
            // _targetFocusListIndex.
            ChangeState(ListState.CardMove);
        }
    }

    /// <summary>
    /// Example: spacing 1.1 and normal size 1.0 give a card pitch of 352; focus size 1.5 gives a
    /// focus half width of 160; an anchor y of 100 gives a drop of (400 - 100) * 0.5 / 2 = 75.
    /// </summary>
    private void InitializeControlValues()
    {
        _cardWidthNormal = 320.0f * CardInfos.CardSpacingRatio * CardInfos.CardSizeNormal;
        _cardWidthFocusHalf = (320.0f * CardInfos.CardSizeFocus) / 3.0f;
        float focusCardPositionZ = CardInfos.FocusdCardPosition != null ? CardInfos.FocusdCardPosition.transform.localPosition.y : 0;
        if (DoesShowCardPanel == true)
        {
            _cardSpaceFocusHeightOffset = 0.0f;
        }
        else
        {
            _cardSpaceFocusHeightOffset = (400 - focusCardPositionZ) * (CardInfos.CardSizeFocus - CardInfos.CardSizeNormal) / 2;
        }

        BindScrollBar();
    }

    /// <summary>
    /// Presses on the bar's background or thumb are routed to OnPress, so touching the bar acts
    /// like pressing the list.
    /// </summary>
    private void BindScrollBar()
    {
        UIScrollBar uiScrollBar = Resources.UIScrollBar;

        if (uiScrollBar == null || uiScrollBar.background == null || uiScrollBar.foreground == null)
        {
            return;
        }

        // 스크롤바를 누르는 것으로 간주한다.
        UIEventListener scrollBackgroundEventListener = uiScrollBar.background.GetComponent<UIEventListener>();
        if (scrollBackgroundEventListener != null)
        {
            scrollBackgroundEventListener.onPress += OnScrollbarPressDelegate;
        }

        UIEventListener scrollFroundEventListener = uiScrollBar.foreground.GetComponent<UIEventListener>();
        if (scrollFroundEventListener != null)
        {
            scrollFroundEventListener.onPress += OnScrollbarPressDelegate;
        }
    }

    private void OnScrollbarPressDelegate(GameObject go, bool state)
    {
        OnPress(state);
    }

    /// <summary>
    /// Entering CardMove restarts the timer and records the start offset even when already moving,
    /// so a new target begins a fresh full-length move.
    /// </summary>
    private void ChangeState(ListState newState)
    {
        _state = newState;

        switch (newState)
        {
            case ListState.None:
                break;

            case ListState.Pressing:
                break;

            case ListState.CardMove:
                _cardMoveStartDragValue = _curCardDragValue;
                _timeManager.SetEndTimeMs(Controls.CardAutoMoveTimeMs);
                break;
        }
    }

    /// <summary>
    /// Reuses a pooled object when one exists, otherwise builds a new one; the object is then wired
    /// to this controller's input handlers and refreshed.
    /// </summary>
    private CardTemplateComponent CreateCard(MixCardData mixCardData)
    {
        if (mixCardData == null)
            return null;

        var userCardInfo = mixCardData.UserCardInfo;
        var cardData = mixCardData.CardData;

        var buildCardInfo = new BuildCardInfo(userCardInfo, cardData, Vector3.one * CardInfos.CardSizeNormal, transform, Resources.UIDraggablePanel);
        buildCardInfo.BoostCheckType = BoostCheckType;
        buildCardInfo.BoostValueShowType = BoostValueShowType;

        GameObject cardObject = AllocCardObject();
        if (cardObject == null)
        {
            cardObject = PersistentScene.Static.BuildCardTinyImage(buildCardInfo);
        }
        else
        {
            PersistentScene.Static.BuildCardTinyImage(cardObject, buildCardInfo);
        }

        if (cardObject == null)
            return null;

        // The card takes this controller's layer so the same camera renders and hits it.
        if (cardObject.layer != gameObject.layer)
            UIHelper.ChangeLayerRecursive(cardObject, gameObject.layer);

        var dragContents = cardObject.GetComponent<UICustomDragPanelContents>();
        dragContents = dragContents ?? cardObject.AddComponent<UICustomDragPanelContents>();
        // Card input goes to this controller, so presses and drags on a card feed the same state
        // machine as the panel.
        dragContents.OnDragDelegate = OnDrag;
        dragContents.OnPressWithSenderDelegate = OnPressWithSender;
        dragContents.OnHoldDelegateWithSender = OnHoldProcess;

        var dragPanelContents = cardObject.GetComponent<UIDragPanelContents>();
        // The stock drag panel handler is switched off so a drag on a card is not also handled by
        // it.
        if (dragPanelContents != null)
            dragPanelContents.enabled = false;

        _visibleCardGameObjectList.Add(cardObject);

        var cardTemplateComponent = cardObject.GetComponent<CardTemplateComponent>();
        if (cardTemplateComponent != null)
        {
            UpdateCardIcon(cardTemplateComponent);

            cardTemplateComponent.SizeType = CardInfos.CardSizeType;
            cardTemplateComponent.BackgroundObject.SetActive(CardInfos.UseShadow);

            // The box collider with a frozen, gravity-free rigidbody is added only once per image
            // object, so a reused card keeps its first collider settings.
            if (CardClickColliderSize != Vector3.zero && cardTemplateComponent.ImageTexture != null)
            {
                var cardImageCollider = cardTemplateComponent.ImageTexture.gameObject.GetComponent<BoxCollider>();
                if (cardImageCollider == null)
                {
                    cardImageCollider = cardTemplateComponent.ImageTexture.gameObject.AddComponent<BoxCollider>();
                    cardImageCollider.center = new Vector3(0, 0, CardClickColliderZoffset);
                    cardImageCollider.extents = CardClickColliderSize;

                    var cardImageRigidbody = cardTemplateComponent.ImageTexture.gameObject.AddComponent<Rigidbody>();
                    cardImageRigidbody.useGravity = false;
                    cardImageRigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
            }
        }
        else
        {
            // The null result is still stored by UpdateCardVisibility under this slot.
            Log.W("CardTemplateComponent is null : " + userCardInfo.SlotIndex);
        }

        return cardTemplateComponent;
    }

    /// <summary>
    /// Pops the most recently cached object and reactivates it; gives null when the pool is empty.
    /// </summary>
    public GameObject AllocCardObject()
    {
        if (_cachedCardStack.Count > 0)
        {
            var cardObject = _cachedCardStack.Pop();
            cardObject.SetActive(true);
            return cardObject;
        }

        return null;
    }

    private void CacheCardObject(GameObject cardObject)
    {
        _cachedCardStack.Push(cardObject);
        // Deactivating hides the card until AllocCardObject reuses it.
        cardObject.SetActive(false);
    }

    private void CheckCurrentCardDragValue(float prevValue, float deltaValue)
    {
        _curCardDragValue = prevValue + deltaValue;
    }

    /// <summary>
    /// Example: pitch 352 and target 3 give 1056; a start offset of 1200 at timer ratio 0.5 gives
    /// 1056 + 72 = 1128. In None the offset is pinned to the target; while Pressing only the drag
    /// changes it.
    /// </summary>
    private void CheckCardMoveProcess()
    {
        float targetDragValue = _targetFocusListIndex * _cardWidthNormal;

        switch (_state)
        {
            case ListState.CardMove:
                {
                    // GetDeltaTimeMs / CardAutoMoveTimeMs scales the start distance, so a ratio of
                    // 1 leaves the start offset and 0 lands on the target; CardAutoMoveTimeMs must
                    // be non-zero.
                    float diffValue = (_cardMoveStartDragValue - targetDragValue) * _timeManager.GetDeltaTimeMs() / Controls.CardAutoMoveTimeMs;
                    _curCardDragValue = targetDragValue + diffValue;
                }
                break;

            case ListState.None:
                _curCardDragValue = targetDragValue;
                break;

            default:
                break;
        }
    }

    // CardList가 하나도 없는 경우가 발생하는지 체크하는 부분
    private void CheckFocusedCard()
    {
        int prevIndex = _curFocusListIndex;
        int maxIndex = _sortedUserCardList.Count > 0 ? _sortedUserCardList.Count - 1 : 0;
        // Rounds to the nearest card: with pitch 352 an offset of 530 gives 2 and 500 gives 1; an
        // offset of -100 gives 0, and the clamp keeps the result within the list.
        _curFocusListIndex = Mathf.Clamp((int)(_curCardDragValue / _cardWidthNormal + 0.5f), 0, maxIndex);

        bool isChanged = !(prevIndex == _curFocusListIndex);

        if (isChanged == true)
        {
            var prevCardComponent = GetCardTemplateComponentByListIndex(prevIndex);
            // The lock buttons follow the focus only when UseLockButtons is on.
            if (prevCardComponent != null && UseLockButtons == true)
            {
                prevCardComponent.ShowLockButtons(false);
            }

            var nextCardComponent = GetCardTemplateComponentByListIndex(_curFocusListIndex);
            if (nextCardComponent != null && UseLockButtons == true)
            {
                nextCardComponent.SetupLockButtons(nextCardComponent.UserCardInfo.Locked);
            }
        }
    }

    /// <summary>
    /// Keeps just the focused card on the Small material and returns the previous one to Tiny.
    /// </summary>
    private void SwapFocusCardResolution()
    {
        int focusedCardSlotIndex = GetFocusedCardSlotIndex();
        if (_swappedSlotIndex == focusedCardSlotIndex)
            return;

        CardTemplateComponent currentFocusCard;
        if (_swappedSlotIndex >= 0 && _visibleCardComponentDic.TryGetValue(_swappedSlotIndex, out currentFocusCard))
        {
            currentFocusCard.ChangeSizeType(CardMaterialSizeType.Tiny);
        }

        CardTemplateComponent newFocusCard;
        // If the focused card has no component yet, _swappedSlotIndex stays unchanged and the swap
        // is retried on a later frame.
        if (_visibleCardComponentDic.TryGetValue(focusedCardSlotIndex, out newFocusCard))
        {
            newFocusCard.ChangeSizeType(CardMaterialSizeType.Small);
            _swappedSlotIndex = focusedCardSlotIndex;
        }
    }

    /// <summary>
    /// Example: VisibleCardCount 10, focus 3 and 30 cards keep list indices 0 to 13; cards outside
    /// the window are pooled and missing ones are created.
    /// </summary>
    private void UpdateCardVisibility()
    {
        //생성해야될 카드 index 넣어줌.
        var createTargetMixCardList = new List<MixCardData>();
        int count = Controls.VisibleCardCount;
        if (count <= 0)
        {
            // A count of zero or less keeps every card; this references the sorted list itself,
            // which is only read below.
            createTargetMixCardList = _sortedUserCardList;
        }
        else
        {
            for (int cardIndex = -count; cardIndex <= count; cardIndex++)
            {
                int targetIndex = _curFocusListIndex + cardIndex;
                if (targetIndex >= 0 && targetIndex < _sortedUserCardList.Count)
                    createTargetMixCardList.Add(_sortedUserCardList[targetIndex]);
            }
        }

        //파괴해야될 카드들 찾기
        var destroyTargetCardList = new List<CardTemplateComponent>();
        // Slots stored with a null component are only dropped from the dictionary, as there is no
        // object to pool.
        var nullTargetSlotIndexList = new List<int>();
        foreach (var visibleCardSlotIndex in _visibleCardComponentDic)
        {
            // 현재 보여줘야 하는 카드들 중 visibleCardSlotindex 가 존재하지 않는 경우만 파괴
            if (createTargetMixCardList.Exists((mixCardData)=>(mixCardData.UserCardInfo.SlotIndex == visibleCardSlotIndex.Key)) == false)
            {
                if (visibleCardSlotIndex.Value == null)
                    nullTargetSlotIndexList.Add(visibleCardSlotIndex.Key);
                else
                    destroyTargetCardList.Add(visibleCardSlotIndex.Value);
            }
        }

        //파괴할 cardObject 들을 파괴하고 _visibleCardComponentDic 에 삭제
        foreach (var destroyTargetCard in destroyTargetCardList)
        {
            CacheCardObject(destroyTargetCard.gameObject);
            _visibleCardComponentDic.Remove(destroyTargetCard.CardSlotIndex);
            // The dictionary entry is already gone here, so RemoveCard finds no component and,
            // with false, keeps the card in the sorted list.
            RemoveCard(destroyTargetCard.CardSlotIndex, false);
        }

        foreach (var nullTargetSlotIndex in nullTargetSlotIndexList)
        {
            _visibleCardComponentDic.Remove(nullTargetSlotIndex);
        }

        //생성해야될 cardObject 들을 만들어준다.
        foreach (var mixCardData in createTargetMixCardList)
        {
            // Only slots without an entry are created, so each visible slot is built once while it
            // stays in the window.
            if (_visibleCardComponentDic.ContainsKey(mixCardData.UserCardInfo.SlotIndex) == false)
            {
                CardTemplateComponent sampleCardTemplateComponent = CreateCard(mixCardData);
                _visibleCardComponentDic.Add(mixCardData.UserCardInfo.SlotIndex, sampleCardTemplateComponent);
            }
        }

        if(_isFirstLoadedAfterArrange == true)
        {
            _isFirstLoadedAfterArrange = false;

            if (UseLockButtons == true)
            {
                // Uses list index 0, the first card after sorting, for the lock buttons.
                var focusCardTemplateComponent = GetCardTemplateComponentByListIndex(0);
                if (focusCardTemplateComponent != null)
                {
                    if (IsUpdateCameraOn == true)
                    {
                        focusCardTemplateComponent.ShowLockButtons(false);
                    }
                    else
                    {
                        focusCardTemplateComponent.SetupLockButtons(focusCardTemplateComponent.UserCardInfo.Locked);
                    }
                }               
            }

            if (OnFirstLoadedAfterArrange != null)
                OnFirstLoadedAfterArrange();
        }

    }

    /// <summary>
    /// Uses the anchor's x and y only; z is dropped so cards keep the depth set in
    /// UpdateCardPosition.
    /// </summary>
    public Vector3 GetFocusCardPosition()
    {
        Vector3 focusCardPosition = (CardInfos.FocusdCardPosition != null) ? CardInfos.FocusdCardPosition.transform.localPosition : Vector3.zero;
        focusCardPosition.z = 0;
        return focusCardPosition;
    }

    /// <summary>
    /// Before the focus adjustment a card's x is index * pitch - offset. Example: pitch 352, offset
    /// 400, focus 1: card 1 gets -48; within half width 160 its weight is 0.7, so it ends at -96
    /// and scales by 1 + 0.5 * 0.7 = 1.35.
    /// </summary>
    public void UpdateCardPosition()
    {
        Vector3 focusCardPosition = GetFocusCardPosition();
        // 방향을 반대로 한다.
        float normalizedCurDrag = -(_curCardDragValue - _curFocusListIndex * _cardWidthNormal);

        // The extra scale a fully focused card gains, as a ratio over normal size minus one,
        // floored at zero.
        float cardPositionZ = Math.Max((CardInfos.CardSizeFocus / CardInfos.CardSizeNormal - 1), 0);

        for (int index = 0; index < _sortedUserCardList.Count; index++)
        {
            CardTemplateComponent component = GetCardComponent(_sortedUserCardList[index].UserCardInfo.SlotIndex);
            if (component == null)
                continue;

            component.transform.localPosition = new Vector3((index - _curFocusListIndex) * _cardWidthNormal + normalizedCurDrag, 0, -1);

            // When focus and normal sizes are equal, no spread or scaling is applied and
            // localScale is left as it is.
            if (CardInfos.CardSizeNormal != CardInfos.CardSizeFocus && _cardWidthFocusHalf > 0)
            {
                float posX = Math.Abs(component.transform.localPosition.x);

                if (component.transform.localPosition.x > 0)
                {
                    if (posX >= _cardWidthFocusHalf)
                    {
                        // Cards outside the band move out by the full half width, opening a gap
                        // for the enlarged focused card; at the band edge both branches give the
                        // same shift.
                        component.transform.localPosition += new Vector3(_cardWidthFocusHalf, 0, 0);
                        component.transform.localScale = Vector3.one * CardInfos.CardSizeNormal;
                        component.SetCardDetailInfoEnable(false);
                    }
                    else
                    {
                        // The weight is 1 at the center and 0 at the band edge, so position, drop
                        // and scale change smoothly as a card enters the band.
                        float resultValue = (_cardWidthFocusHalf - posX) / _cardWidthFocusHalf;
                        float reverseResultValue = 1 - resultValue;
                        component.transform.localPosition += new Vector3(_cardWidthFocusHalf * reverseResultValue, -_cardSpaceFocusHeightOffset * resultValue, 0);
                        component.transform.localScale = Vector3.one * CardInfos.CardSizeNormal * (cardPositionZ * resultValue + 1);
                        component.SetCardDetailInfoEnable(_showCurrentCardDetailInfo);
                        CurrentCheckToShowDetailInfoCard = component;
                    }
                }
                else
                {
                    if (posX >= _cardWidthFocusHalf)
                    {
                        component.transform.localPosition -= new Vector3(_cardWidthFocusHalf, 0, 0);
                        component.transform.localScale = Vector3.one * CardInfos.CardSizeNormal;
                        component.SetCardDetailInfoEnable(false);
                    }
                    else
                    {
                        float resultValue = (_cardWidthFocusHalf - posX) / _cardWidthFocusHalf;
                        float reverseResultValue = 1 - resultValue;
                        component.transform.localPosition += new Vector3(-_cardWidthFocusHalf * reverseResultValue, -_cardSpaceFocusHeightOffset * resultValue, 0);
                        component.transform.localScale = Vector3.one * CardInfos.CardSizeNormal * (cardPositionZ * resultValue + 1);
                        component.SetCardDetailInfoEnable(_showCurrentCardDetailInfo);
                        CurrentCheckToShowDetailInfoCard = component;
                    }

                }

            }
            // The anchor offset is added last, so every computed position is relative to the focus
            // anchor.
            component.transform.localPosition += focusCardPosition;
        }
    }

    /// <summary>
    /// Each frame the focused card gets its skill data, with a flag for whether its card role
    /// equals the role set through SetCurrentCardRoleType.
    /// </summary>
    private void UpdateCurrentCardDetailInfo()
    {
        if (_sortedUserCardList.Count > _curFocusListIndex)
        {
            CardTemplateComponent cardComponent = GetCardComponent(_sortedUserCardList[_curFocusListIndex].UserCardInfo.SlotIndex);
            if (cardComponent != null)
            {
                var mixCardData = _sortedUserCardList[_curFocusListIndex];
                var cardData = PersistentScene.Static.CardDataManager.GetCardData(mixCardData.UserCardInfo.CardNumber);
                if (cardData != null)
                {
                    cardComponent.SetSkillData(mixCardData.UserCardInfo, cardData.Role == _currentCardRoleType);
                }
            }
        }
    }

    public void SetCurrentCardRoleType(CardRoleType currentCardRoleType)
    {
        _currentCardRoleType = currentCardRoleType;
    }

    /// <summary>
    /// Takes effect at the next layout pass, where cards inside the focus band enable their detail
    /// info from this flag.
    /// </summary>
    public void EnableCardDetailInfo(bool enabled = true)
    {
        _showCurrentCardDetailInfo = enabled;
    }

    private void UpdateCardIcon()
    {
        if (_needRefreshCardIcon == false)
            return;

        _needRefreshCardIcon = false;

        foreach (var templateComponent in _visibleCardComponentDic.Values)
        {
            UpdateCardIcon(templateComponent);
        }
    }

    /// <summary>
    /// Each mark is set from its own source or forced off when the matching CardInfos option is
    /// off, so an option change takes effect at the next refresh.
    /// </summary>
    private void UpdateCardIcon(CardTemplateComponent cardTemplateComponent)
    {
        if (cardTemplateComponent == null)
            return;

        if (CardInfos.UseGrowing)
        {
            cardTemplateComponent.SetGrowingMark(PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(cardTemplateComponent.CardSlotIndex));
        }
        else
        {
            cardTemplateComponent.SetGrowingMark(false);
        }

        if (CardInfos.UseDisabled)
        {
            cardTemplateComponent.SetCardDisabled(IsUserCardDisabled(cardTemplateComponent.UserCardInfo.SlotIndex));
        }
        else
        {
            cardTemplateComponent.SetCardDisabled(false);
        }

        if (CardInfos.UseUsingIcon)
        {
            bool isInDeckCard = PersistentScene.Static.UserCardDeckManager.IsEquipedCardSlotIndex(cardTemplateComponent.CardSlotIndex);
            cardTemplateComponent.SetCardUsing(isInDeckCard);
        }
        else
        {
            cardTemplateComponent.SetCardUsing(false);
        }

        // The lock state is always copied from the card data, with no option to turn it off.
        cardTemplateComponent.SetLocked(cardTemplateComponent.UserCardInfo.Locked);

        var iconType = CardTemplateComponent.CardIconType.None;
        // A selected mark appears only when UseSelectIcon is on and the slot is in the selection
        // list.
        if (CardInfos.UseSelectIcon && _selecetedUserCardIndexList.Contains(cardTemplateComponent.UserCardInfo.SlotIndex))
            iconType = CardTemplateComponent.CardIconType.Selected;

        cardTemplateComponent.SetIcon(iconType);
    }

    private void UpdateScrollBar()
    {
        if (Resources.UIScrollBar == null)
        {
            return;
        }

        // Each frame the thumb scale is set from UIScrollBarTabSize and the bar value from
        // GetNormalizedScrollPosition.
        Resources.UIScrollBar.foreground.transform.localScale = Resources.UIScrollBarTabSize;
        Resources.UIScrollBar.foreground.collider.transform.localPosition.Set(Resources.UIScrollBarTabSize.x / 2, 0.0f, -2.0f);

        float normalizedScrollPosition = GetNormalizedScrollPosition();
        Resources.UIScrollBar.scrollValue = normalizedScrollPosition;
    }

    private float GetNormalizedScrollPosition()
    {
        float normalizedPosition = 0;
        if (_sortedUserCardList.Count <= 1)
        {
            return 0;
        }

        float leftMostPosition = CardInfos.CardSpacingRatio * 320.0f * _sortedUserCardList.Count;
        if (leftMostPosition > 0.0f)
        {
            // 무조건 정면에서 계산 되도록 한다.
            normalizedPosition = 0;
        }

        return normalizedPosition;
    }

    #endregion

    /// <summary>
    /// Inspector layout settings; sizes are scale factors and the card pitch is 320 *
    /// CardSpacingRatio * CardSizeNormal.
    /// </summary>
    [Serializable]
    public class CardInfoContainer
    {
        /// <summary>
        /// Anchor object whose local position places the focused card; its local y also sets how
        /// far the focus is lowered.
        /// </summary>
        public GameObject FocusdCardPosition;
        public CenterPositionType CenterPositionType;
        public float OffsetX;
        public float CardSizeFocus = 1.0f;
        public float CardSizeNormal = 1.0f;
        public CardMaterialSizeType CardSizeType = CardMaterialSizeType.Tiny;
        public float CardSpacingRatio = 1.1f;
        public bool UseSelectIcon = true;
        public bool UseUsingIcon = true;
        public bool UseDisabled = true;
        public bool UseShadow = true;
        public bool UseGrowing = true;
    }

    public enum CenterPositionType
    {
        Center,
        Left,
        Right
    }

    /// <summary>
    /// Thresholds are in the units of UICamera.currentTouch.pos, and each is compared with motion
    /// accumulated since the press.
    /// </summary>
    [Serializable]
    public class ControlContainer
    {
        public float DragThresholdDistance = 15f;
        public float DragDisableDistanceX = 15f;
        public float DragEnableDistanceY = 15f;
        /// <summary>
        /// Length of every timed auto-move, also used as a divisor in CheckCardMoveProcess.
        /// </summary>
        public int CardAutoMoveTimeMs = 200;
        /// <summary>
        /// Cards kept on each side of the focus; zero or less keeps every card built.
        /// </summary>
        public int VisibleCardCount = 10;
    }

    [Serializable]
    public class ResourceContainer
    {
        public UIDraggablePanel UIDraggablePanel;
        public UIScrollBar UIScrollBar;
        public Vector2 UIScrollBarTabSize;
    }

    /// <summary>
    /// None pins the offset to the target, Pressing lets the finger drive it, and CardMove
    /// interpolates it over CardAutoMoveTimeMs.
    /// </summary>
    private enum ListState
    {
        None,
        Pressing,
        CardMove
    }
}
