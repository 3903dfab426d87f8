/*
 * Shows a horizontally scrolling strip of item cards built from a sorted list of user item data.
 * Card objects exist only for items within VisibleCardCount of the focused index, or for all items
 * when that count is zero or less; hidden cards are deactivated and pushed on a stack for reuse.
 * Press and drag events from the panel, the cards and the scroll bar feed OnDrag and
 * OnPressWithSender, which move one scalar scroll value. On release the state becomes CardMove and
 * Update eases that value to the target index. Each Update then rebuilds the visible set, lays out
 * the cards with the focused one enlarged, refreshes selection icons when flagged, recomputes the
 * focus, swaps card material size and syncs the scroll bar.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public class ItemListSelectController : MonoBehaviour, ICardListController
{
	public enum CenterPositionType
	{
		Center,
		Left,
		Right
	}
	
	[Serializable]
	public class ItemInfoContainer
	{
		/// <summary>
		/// Its local position, with z dropped, is added to every card's position, and its y also
		/// sets the height offset for cards near the focus.
		/// </summary>
		public GameObject FocusdCardPosition;
		public CenterPositionType CenterPositionType;
		public float OffsetX;
		
		public float CardSizeFocus = 1.0f;
		public float CardSizeNormal = 1.0f;
		/// <summary>
		/// Multiplies the 320 base card width to give the distance between card centres.
		/// </summary>
		public float CardSpacingRatio = 1.1f;
		public bool UseFocusBorder = true;
		public bool UseSelectBorder = true;
		public bool UseSelectIcon = true;
		/// <summary>
		/// Turns each card's BackgroundObject on or off when the card is built.
		/// </summary>
		public bool UseShadow = true;
		
		public float CardClickColliderZoffset = 50f;
		public Vector3 CardClickColliderSize = Vector3.one;
	}
	
	[Serializable]
	public class ControlContainer
	{
		/// <summary>
		/// Horizontal distance a press must move before it counts as a list drag; that distance is
		/// then subtracted so the strip does not jump.
		/// </summary>
		public float DragThresholdDistance = 15.0f;
		/// <summary>
		/// Horizontal movement that cancels any card drag for the rest of the press, checked before
		/// the vertical test.
		/// </summary>
		public float DragDisableDistanceX = 15.0f;
		/// <summary>
		/// Vertical movement that starts a card drag, unless the horizontal limit was passed first.
		/// </summary>
		public float DragEnableDistanceY = 15.0f;
		/// <summary>
		/// Length of the ease to the target card; it is also a divisor in CheckCardMoveProcess, so
		/// it must be positive.
		/// </summary>
		public int CardAutoMoveTimeMs = 200;
		
		/// <summary>
		/// Cards kept alive on each side of the focus; 10 gives at most 21 cards, and zero or less
		/// keeps every item built.
		/// </summary>
		public int VisibleCardCount = 10;
	}
	
	[Serializable]
	public class ResourceContainer
	{
		public UIDraggablePanel UIDraggablePanel;
		public UIScrollBar UIScrollBar;
		/// <summary>
		/// Used as the scroll bar foreground's local scale, and half its x places the foreground
		/// collider.
		/// </summary>
		public Vector2 UIScrollBarTabSize;
	}
	
	public ItemInfoContainer ItemInfos;
	public ControlContainer Controls;
	public ResourceContainer Resources;
	
	/// <summary>
	/// Keyed by UserItemData.Number; a value can be null when CreateItem could not build a card.
	/// </summary>
	private readonly Dictionary<int, CardTemplateComponent> _visibleComponentDic =
		new Dictionary<int, CardTemplateComponent>();
	private readonly List<int> _selecetedItemNumberList = new List<int>();
	private readonly List<int> _disabledItemNumberList = new List<int>();
	
	/// <summary>
	/// Holds deactivated card objects; AllocCardObject pops from here before a new card is built.
	/// </summary>
	private readonly Stack<GameObject> _cachedGameObjectStack = new Stack<GameObject>();
	
	/// <summary>
	/// Its order defines list indices; index i is centred when the scroll value equals i *
	/// _cardWidthNormal.
	/// </summary>
	private readonly List<UserItemData> _sortedUserItemDataList = new List<UserItemData>();
	/// <summary>
	/// Set by selection changes and consumed once by the next Update.
	/// </summary>
	private bool _needRefreshCardIcon = false;

	/// <summary>
	/// Times the CardMove ease; ChangeState restarts it on each entry to CardMove.
	/// </summary>
	private readonly ClientNormalTimeManager _timeManager = new ClientNormalTimeManager(0);
	
	private bool _dragged = false;
	private Vector2 _draggedVector = Vector2.zero;
	private ListState _state = ListState.None;
	
	private float _cardWidthNormal = 320f;
	private float _cardWidthFocusHalf = 160f;
	
	private int _curFocusListIndex = 0;
	private int _targetFocusListIndex = 0;
	
	/// <summary>
	/// Scroll position in pixels along the strip; a card at list index i sits at x = i *
	/// _cardWidthNormal - this value before focus effects.
	/// </summary>
	private float _curCardDragValue = 0;
	private float _cardMoveStartDragValue = 0;

	/// <summary>
	/// Downward shift applied in full at the focus centre and scaled down to zero at
	/// _cardWidthFocusHalf from it.
	/// </summary>
	private float _cardSpaceFocusHeightOffset = 0;
	
	private Vector2 _draggedVectorForDrag = Vector2.zero;
	private bool _cardDragEnable = false;
	private bool _cardDragProcess = false;
	private bool _cardDragProcessFirstTime = false;
	private Vector2 _lastDraggedPosition = Vector2.zero;
	private CardTemplateComponent _dragCardTemplateObject;
	
	public ProcessDragCardDelegate ProcessDragCardFunc;
	public ProcessDragCardEndDelegate ProcessDragCardEndFunc;
	
	/// <summary>
	/// Stays set between calls; RearrangeSortedUserCardList falls back to ComparerByItemNumber when
	/// it is null.
	/// </summary>
	private Comparison<UserItemData> Comparer { get; set; }

	/// <summary>
	/// Item number of the card last switched to the Small material, or -1 when none is.
	/// </summary>
	private int _swappedSlotIndex = -1;
	
	/// <summary>
	/// True once a horizontal drag passes DragThresholdDistance during the current press.
	/// </summary>
	public bool Dragged
	{
		get { return this._dragged; }
	}

	public UIHelper.UiButtonHandlerWithSender OnClick { get; set; }

	public bool SelectedCardExists
	{
		get { return (this._selecetedItemNumberList.Count > 0); }
	}

	/// <summary>
	/// Copied into _cardDragEnable by ResetCardDragInfo, so a change applies from the next press.
	/// </summary>
	public bool EnableCardDrag { get; set; }

	public float CardClickColliderZoffset { get; set; }

	/// <summary>
	/// When this is Vector3.zero, CreateItem adds no click collider.
	/// </summary>
	public Vector3 CardClickColliderSize { get; set; }

	/// <summary>
	/// None snaps the scroll value to the target index, Pressing leaves it to OnDrag, and CardMove
	/// eases it toward the target.
	/// </summary>
	private enum ListState
	{
		None,
		Pressing,
		CardMove
	}
	
	#region Unity methods

	// Use this for initialization
	private void Start()
	{
		UIHelper.SetWholePanelDraggable(this.Resources.UIDraggablePanel, OnDrag);
		InitializeControlValues();
	}

	private void OnDestroy()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		// While a card is being dragged out, the list freezes: no easing, layout, focus or scroll
		// bar updates.
		if (this._cardDragProcess)
		{
			return;
		}

		switch (this._state)
		{
			case ListState.Pressing:
				break;

			case ListState.CardMove:
				// When the timer finishes, None makes CheckCardMoveProcess snap exactly onto the
				// target below.
				if (!this._timeManager.CheckProcessNotEnd())
				{
					ChangeState(ListState.None);
				}
				break;
		}
		
		// The steps below depend on this order: the scroll value first, then visibility and
		// layout, then a focus computed from the new value that the next frame's visibility uses.
		CheckCardMoveProcess();
		
		UpdateCardVisibility();
		UpdateCardPosition();
		UpdateCardIcon();
		
		CheckFocusedCard();
		SwapFocusCardResolution();
		UpdateScrollBar();
	}

	private void OnGUI()
	{
	}
	
	#endregion


	#region Public methods

	/// <summary>
	/// Returns null for items with no built card.
	/// </summary>
	public CardTemplateComponent GetCardComponent(int itemNumber)
	{
		CardTemplateComponent resultCardTemplateComponent;
		if (this._visibleComponentDic.TryGetValue(itemNumber, out resultCardTemplateComponent))
		{
			return resultCardTemplateComponent;
		}

		return null;
	}
	
	public bool IsUserCardSelected(int itemNumber)
	{
		return this._selecetedItemNumberList.Contains(itemNumber);
	}

	public bool IsUserCardDisabled(int itemNumber)
	{
		return this._disabledItemNumberList.Contains(itemNumber);
	}
	
	/// <summary>
	/// Flags an icon refresh only when something was actually cleared.
	/// </summary>
	public void ClearUserCardSelected()
	{
		if (this._selecetedItemNumberList.Count > 0)
		{
			this._selecetedItemNumberList.Clear();
			this._needRefreshCardIcon = true;
		}
	}
	
	public void AddUserCardSelected(int itemNumber)
	{
		if (!IsUserCardSelected(itemNumber))
		{
			this._selecetedItemNumberList.Add(itemNumber);
			this._needRefreshCardIcon = true;
		}
	}
	
	/// <summary>
	/// Replaces the selection with the given values, treated as item numbers; duplicates in the
	/// input are kept.
	/// </summary>
	public void SetUserCardSelected(IEnumerable<int> cardSlotIndices)
	{
		this._selecetedItemNumberList.Clear();
		this._selecetedItemNumberList.AddRange(cardSlotIndices);
		_needRefreshCardIcon = true;
	}

	public void RemoveUserCardSelected(int itemNumber)
	{
		if (IsUserCardSelected(itemNumber))
		{
			this._selecetedItemNumberList.Remove(itemNumber);
			_needRefreshCardIcon = true;
		}
	}
	
	public int GetSelectedUserCardCount()
	{
		return this._selecetedItemNumberList.Count;
	}
	
	/// <summary>
	/// Skips numbers whose owned count from UserItemInfoList is zero or less; SlotIndex and
	/// CardNumber both receive the item number.
	/// </summary>
	public List<CardSlotInfo> GetSelectedUserCardSlotInfoList()
	{
		var cardSlotInfoList = new List<CardSlotInfo>();
		foreach (var itemNumber in this._selecetedItemNumberList)
		{
			var count = PersistentScene.Static.UserItemInfoList.GetItemCount(itemNumber);
			if (count <= 0)
			{
				continue;
			}

			cardSlotInfoList.Add(new CardSlotInfo {SlotIndex = itemNumber, CardNumber = itemNumber});
		}

		return cardSlotInfoList;
	}
	
	/// <summary>
	/// Returns a copy, so callers cannot change the internal selection.
	/// </summary>
	public List<int> GetSelectedUserCardIndices()
	{
		var selectedUserCardIndices = new List<int>(this._selecetedItemNumberList);
		return selectedUserCardIndices;
	}

	/// <summary>
	/// Returns the focused item's Number, or -1 when the list is empty, because index 0 is then not
	/// below the count.
	/// </summary>
	public int GetFocusedCardSlotIndex()
	{
		if (this._sortedUserItemDataList.Count <= this._curFocusListIndex)
		{
			return -1;
		}

		return this._sortedUserItemDataList[this._curFocusListIndex].Number;
	}
	
	/// <summary>
	/// Replaces the list, sorts it, and re-clamps the target focus without starting a move.
	/// </summary>
	public void InitSortedCardIndexList(IEnumerable<UserItemData> userItemDataList, bool clearSelectedIndices)
	{
		this._sortedUserItemDataList.Clear();
		this._sortedUserItemDataList.AddRange(userItemDataList);

		if (clearSelectedIndices)
		{
			this._selecetedItemNumberList.Clear();
		}
		this._needRefreshCardIcon = true;

		RearrangeSortedUserCardList();
	}

	public void InitSortedCardIndexList(
		IEnumerable<UserItemData> userCardList,
		Comparison<UserItemData> comparer,
		bool clearSelectedIndices)
	{
		this.Comparer = comparer;

		InitSortedCardIndexList(userCardList, clearSelectedIndices);
	}
	
	public void RearrangeSortedCardIndexList()
	{
		RearrangeSortedUserCardList();
	}

	public void RearrangeSortedCardIndexList(Comparison<UserItemData> comparer)
	{
		this.Comparer = comparer;
		this.RearrangeSortedUserCardList();
	}

	/// <summary>
	/// _cardDragProcessFirstTime is set true here so the first ProcessDragCardFunc call of a press
	/// receives true.
	/// </summary>
	public void ResetCardDragInfo()
	{
		this._draggedVectorForDrag = Vector2.zero;
		this._cardDragEnable = this.EnableCardDrag;
		this._cardDragProcess = false;
		this._cardDragProcessFirstTime = true;
		this._dragCardTemplateObject = null;
	}

	/// <summary>
	/// Contains uses UserItemData equality, not Number; without reArrange the item is appended
	/// unsorted.
	/// </summary>
	public void AddItem(UserItemData userItemData, bool reArrange = false)
	{
		if (!this._sortedUserItemDataList.Contains(userItemData))
		{
			this._sortedUserItemDataList.Add(userItemData);
			if (reArrange)
			{
				this.RearrangeSortedUserCardList();
			}
		}
	}

	/// <summary>
	/// Unlike InitSortedCardIndexList, this keeps the selection and raises no icon refresh.
	/// </summary>
	public void SetItemList(IEnumerable<UserItemData> userItemDatas, bool reArrange = false)
	{
		this._sortedUserItemDataList.Clear();
		this._sortedUserItemDataList.AddRange(userItemDatas);
		if (reArrange)
		{
			RearrangeSortedUserCardList();
		}
	}
	
	/// <summary>
	/// Removes every entry with this Number; the visible card is recycled on the first pass, and
	/// later passes find no card. With removeFromSortedIndex false only the card is recycled.
	/// </summary>
	public void RemoveItem(int itemNumber, bool removeFromSortedIndex = true, bool reArrange = false)
	{
		var targetCardList = this._sortedUserItemDataList.FindAll(
			userItemData => userItemData != null && userItemData.Number == itemNumber);
		
		if (targetCardList.Count > 0)
		{
			foreach (var userItemData in targetCardList)
			{
				var cardComponent = GetCardComponent(itemNumber);
				if (cardComponent != null)
				{
					this._visibleComponentDic.Remove(itemNumber);
					CacheCardObject(cardComponent.gameObject);
				}

				if (removeFromSortedIndex)
				{
					this._sortedUserItemDataList.Remove(userItemData);
					this._selecetedItemNumberList.Remove(itemNumber);
				}
			}

			if (reArrange)
			{
				RearrangeSortedUserCardList();
			}
		}
	}
	
	/// <summary>
	/// Visible cards are destroyed rather than cached; the selection list is not cleared.
	/// </summary>
	public void Clear()
	{
		this._sortedUserItemDataList.Clear();
		this._cachedGameObjectStack.Clear();
		foreach (var card in this._visibleComponentDic.Values)
		{
			if (card != null)
			{
				Destroy(card.gameObject);
			}
		}
		this._visibleComponentDic.Clear();
	}
	
	/// <summary>
	/// Nulls are removed before sorting; icons are refreshed at once, the target is re-clamped for
	/// a list that may have shrunk, and resetting _swappedSlotIndex makes the next Update give the
	/// focused card the Small material again.
	/// </summary>
	public void RearrangeSortedUserCardList()
	{
		if (this.Comparer == null)
		{
			this.Comparer = ComparerByItemNumber;
		}
		
		this._sortedUserItemDataList.RemoveAll(userCardInfo => userCardInfo == null);
		this._sortedUserItemDataList.Sort(this.Comparer);
		
		foreach (var card in this._visibleComponentDic.Values)
		{
			UpdateCardIcon(card);
		}

		SetTargetFocusListIndex(this._targetFocusListIndex, false);

		this._swappedSlotIndex = -1;
	}

	/// <summary>
	/// An item number not in the list leaves the current target unchanged, but a move still starts
	/// when changeState is true.
	/// </summary>
	public void SetFocusItem(int itemNumber, bool changeState = true)
	{
		var targetListIndex = this._targetFocusListIndex;
		var indexOfItem = this._sortedUserItemDataList.FindIndex(
			userItemData => userItemData.Number == itemNumber);
		
		if (indexOfItem >= 0)
		{
			targetListIndex = indexOfItem;
		}

		SetTargetFocusListIndex(targetListIndex, changeState);
		
	}
	
	#endregion

	#region Private & Protected methods
	/// <summary>
	/// Clamps only from above: with 5 items a request for 9 becomes 4, and an empty list gives 0.
	/// </summary>
	public void SetTargetFocusListIndex(int listIndex, bool changeState = true)
	{
		var maxIndex = (this._sortedUserItemDataList.Count > 0) ? (this._sortedUserItemDataList.Count - 1) : 0;
		this._targetFocusListIndex = Math.Min(listIndex, maxIndex);

		if (changeState)
		{
			ChangeState(ListState.CardMove);
		}
	}

	/// <summary>
	/// Ignores delta and measures movement from the touch position itself, and only while the state
	/// is Pressing.
	/// </summary>
	private void OnDrag(Vector2 delta)
	{
		if (this._state == ListState.Pressing)
		{
			var curDraggedPosition = UICamera.currentTouch.pos;
			var deltaDraggedPosition = curDraggedPosition - this._lastDraggedPosition;
			this._lastDraggedPosition = curDraggedPosition;

			if (!this._cardDragProcess && this._cardDragEnable)
			{
				this._draggedVectorForDrag += deltaDraggedPosition;
				
				// For example, with both limits at 15, moving 20 right and 5 down cancels card
				// drag, while 5 right and 20 down starts it.
				if (Mathf.Abs(this._draggedVectorForDrag.x) > this.Controls.DragDisableDistanceX)
				{
					this._cardDragEnable = false;
				}
				else if (Mathf.Abs(this._draggedVectorForDrag.y) > this.Controls.DragEnableDistanceY)
				{
					this._cardDragProcess = true;
				}
			}
			
			if (!this._cardDragProcess)
			{
				this._draggedVector += deltaDraggedPosition;

				// Example: threshold 15 and 20 pixels of rightward movement leave _draggedVector.x
				// at 5.
				if (!this._dragged && (Mathf.Abs(this._draggedVector.x) > this.Controls.DragThresholdDistance))
				{
					// ドラッグ操作と認定
					this._dragged = true;
                                        
					// ドラッグ操作認定されるまでのドラッグ値は減算しておく
					if (this._draggedVector.x > 0)
					{
						this._draggedVector.x -= this.Controls.DragThresholdDistance;
					}
					else
					{
						this._draggedVector.x += this.Controls.DragThresholdDistance;
					}
				}
			}
			
			if (this._cardDragProcess)
			{
				if (ProcessDragCardFunc != null)
				{
					ProcessDragCardFunc(this._dragCardTemplateObject, this._cardDragProcessFirstTime);
				}

				this._cardDragProcessFirstTime = false;
			}
			else
			{
				if (this._dragged)
				{
					// The value moves against the finger: a 10-pixel swipe right lowers it by 10,
					// bringing earlier cards toward the focus. Movement before the threshold is
					// not applied.
					CheckCurrentCardDragValue(this._curCardDragValue, -deltaDraggedPosition.x);
				}
			}
		}
	}

	private void OnPress(bool pressed)
	{
		OnPressWithSender(null, pressed);
	}

	/// <summary>
	/// sender is the card's object for card presses and null for panel or scroll bar presses.
	/// </summary>
	private void OnPressWithSender(GameObject sender, bool pressed)
	{
		if (pressed)
		{
			ChangeState(ListState.Pressing);
			
			this._dragged = false;
			this._draggedVector = Vector2.zero;
			
			this._lastDraggedPosition = UICamera.currentTouch.pos;
			
			ResetCardDragInfo();
			
			this._dragCardTemplateObject =
				(sender != null) ? sender.GetComponent<CardTemplateComponent>() : null;
		}
		else
		{
			// A release without drag counts as a tap: OnClick runs and the tapped card's
			// CardSlotIndex, used as an item number, becomes the target.
			if (!this._dragged && !this._cardDragProcess)
			{
				if (this.OnClick != null)
				{
					this.OnClick(sender);
				}
				
				if (sender != null)
				{
					var cardTemplateComponent = sender.GetComponent<CardTemplateComponent>();
					if (cardTemplateComponent != null)
					{
						SetFocusItem(cardTemplateComponent.CardSlotIndex, false);
					}
				}
			}
			else if (this._cardDragProcess)
			{
				if (ProcessDragCardEndFunc != null)
				{
					ProcessDragCardEndFunc(this._dragCardTemplateObject);
				}
			}
			else
			{
				// A list drag targets the nearest index: a value of 700 with width 352 gives
				// 700/352 + 0.5 = 2.49, so index 2.
				CheckFocusedCard();
				this._targetFocusListIndex = this._curFocusListIndex;
				this._dragged = false;
			}
			
			ResetCardDragInfo();
			
			// Every release eases from the current value, so a tap on a distant card scrolls to it
			// over CardAutoMoveTimeMs.
			ChangeState(ListState.CardMove);
		}
	}
	
	private void InitializeControlValues()
	{
		// With the defaults, 320 * 1.1 * 1.0 gives a card spacing of 352.
		this._cardWidthNormal =
			320f * this.ItemInfos.CardSpacingRatio * this.ItemInfos.CardSizeNormal;
		this._cardWidthFocusHalf = 320f * this.ItemInfos.CardSizeFocus / 3f;
		
		// FocusdCardPosition指定座標の設定のため、
		// 間のカードも指定座標のy軸を考慮したhightへ
		// 基本的にFocusdCardPositionを指定しない場合、0となりoffsetが増加し、ステージへ飛び出していく
		var focusCardPosy = (ItemInfos.FocusdCardPosition != null) ? 
			this.ItemInfos.FocusdCardPosition.transform.localPosition.y : 0;
		// Example: focus y 100, focus size 1.5 and normal size 1.0 give (400 - 100) * 0.5 / 2 =
		// 75; equal sizes give 0.
		this._cardSpaceFocusHeightOffset =
			(400f - focusCardPosy) * (this.ItemInfos.CardSizeFocus - this.ItemInfos.CardSizeNormal) / 2f;
		
		BindScrollBar();
	}

	/// <summary>
	/// Both parts route presses into OnPress with a null sender, so pressing the scroll bar acts
	/// like pressing the panel; parts without a UIEventListener are not bound.
	/// </summary>
	private void BindScrollBar()
	{
		var uiScrollBar = this.Resources.UIScrollBar;
		if ((uiScrollBar == null) || (uiScrollBar.background == null) || (uiScrollBar.foreground == null))
		{
			return;
		}
		
		{
			var eventListener = uiScrollBar.background.GetComponent<UIEventListener>();
			if (eventListener != null)
			{
				eventListener.onPress += OnScrollbarPressDelegate;
			}
		}

		{
			var eventListener = uiScrollBar.foreground.GetComponent<UIEventListener>();
			if (eventListener != null)
			{
				eventListener.onPress += OnScrollbarPressDelegate;
			}
		}
	}

	private void OnScrollbarPressDelegate(GameObject go, bool state)
	{
		OnPress(state);
	}

	/// <summary>
	/// Entering CardMove records the start value and restarts the timer; other states only change
	/// _state.
	/// </summary>
	private void ChangeState(ListState newState)
	{
		this._state = newState;
		
		switch (newState)
		{
			case ListState.CardMove:
				this._cardMoveStartDragValue = this._curCardDragValue;
				this._timeManager.SetEndTimeMs(this.Controls.CardAutoMoveTimeMs, false);
				break;
		}
	}

	/// <summary>
	/// A stacked object is refilled with BuildWornCardSmallImage, otherwise a new one is built; a
	/// null result returns null.
	/// </summary>
	private CardTemplateComponent CreateItem(UserItemData userItemData)
	{
		if (userItemData == null) { return null; }
		
		var itemData = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);
		var itemInfo = new BuildItemInfo(
			userItemData, itemData, Vector3.one * this.ItemInfos.CardSizeNormal, transform, this.Resources.UIDraggablePanel);

		var itemObject = AllocCardObject();
		if (itemObject == null)
		{
			itemObject = PersistentScene.Static.BuildWornSmallCard(itemInfo);
		}
		else
		{
			PersistentScene.BuildWornCardSmallImage(itemInfo, itemObject);
		}

		if (itemObject == null)
		{
			return null;
		}
		
		// NGUIイベントを登録
		var dragContent = itemObject.GetComponent<UICustomDragPanelContents>();
		if (dragContent == null)
		{
			dragContent = itemObject.AddComponent<UICustomDragPanelContents>();
		}

		// Routes the card's own press and drag here, with the card as sender, so taps and card
		// drags can tell which card was used.
		dragContent.OnDragDelegate = OnDrag;
		dragContent.OnPressWithSenderDelegate = OnPressWithSender;

		var uicdpc = itemObject.GetComponent<UIDragPanelContents>();
		if (uicdpc != null)
		{
			uicdpc.enabled = false;
		}
		
		var cardTemplateComponent = itemObject.GetComponent<CardTemplateComponent>();
		if (cardTemplateComponent != null)
		{
			UpdateCardIcon(cardTemplateComponent);
			
			cardTemplateComponent.SizeType = CardMaterialSizeType.Small;
			cardTemplateComponent.BackgroundObject.SetActive(ItemInfos.UseShadow);

			// クリックした時のイベント
			if ((CardClickColliderSize != Vector3.zero) && (cardTemplateComponent.ImageTexture != null))
			{
				var boxCollider = cardTemplateComponent.ImageTexture.gameObject.GetComponent<BoxCollider>();
				// A collider is added only when none exists, so a reused card keeps the collider
				// settings it was first given.
				if (boxCollider == null)
				{
					boxCollider = cardTemplateComponent.ImageTexture.gameObject.AddComponent<BoxCollider>();
					boxCollider.center = new Vector3(0.0f, 0.0f, this.CardClickColliderZoffset);
					boxCollider.extents = CardClickColliderSize;
					var down = cardTemplateComponent.ImageTexture.gameObject.AddComponent<Rigidbody>();
					down.useGravity = false;
					down.constraints = RigidbodyConstraints.FreezeAll;
				}
			}
		}
		else
		{
			// The caller still stores this null under the item's number.
			Log.W("CardTemplateComponent is null : " + userItemData.Number);
		}

		return cardTemplateComponent;
	}

	/// <summary>
	/// Reactivates the popped object; returns null when the stack is empty.
	/// </summary>
	public GameObject AllocCardObject()
	{
		if (this._cachedGameObjectStack.Count > 0)
		{
			var gameObject = this._cachedGameObjectStack.Pop();
			gameObject.SetActive(true);
			return gameObject;
		}
		
		return null;
	}

	private void CacheCardObject(GameObject cardObject)
	{
		this._cachedGameObjectStack.Push(cardObject);
		cardObject.SetActive(false);
	}

	private void CheckCurrentCardDragValue(float prevValue, float deltaValue)
	{
		this._curCardDragValue = prevValue + deltaValue;
	}

	/// <summary>
	/// Example: start 700, target index 1 (352), factor half of CardAutoMoveTimeMs gives 352 + 348
	/// * 0.5 = 526; the value equals the start at a full factor and the target at zero.
	/// </summary>
	private void CheckCardMoveProcess()
	{
		float sliderIndex = this._targetFocusListIndex * this._cardWidthNormal;

		switch (this._state)
		{
			case ListState.CardMove:
				float cardMoveValue =
					(this._cardMoveStartDragValue - sliderIndex) * this._timeManager.GetDeltaTimeMs() /
					this.Controls.CardAutoMoveTimeMs;
				
				this._curCardDragValue = sliderIndex + cardMoveValue;
				break;

			case ListState.None:
				this._curCardDragValue = sliderIndex;
				break;
		}
	}

	/// <summary>
	/// Rounds to the nearest index: -100 gives -0.28 + 0.5, truncated to 0, and values past the end
	/// clamp to the last index.
	/// </summary>
	private void CheckFocusedCard()
	{
		var maxIndex = (this._sortedUserItemDataList.Count > 0) ? (this._sortedUserItemDataList.Count - 1) : 0;
		this._curFocusListIndex =
			Mathf.Clamp((int)((this._curCardDragValue / this._cardWidthNormal) + 0.5f), 0, maxIndex);
	}

	/// <summary>
	/// Demotes the previous card to Tiny and promotes the focused one to Small; the swap is
	/// recorded only when the focused card is built, so it retries the next frame.
	/// </summary>
	private void SwapFocusCardResolution()
	{
		int currentSlotIndex = GetFocusedCardSlotIndex();
		if (this._swappedSlotIndex == currentSlotIndex)
		{
			return;
		}

		CardTemplateComponent cardTemplateComponent;
		if ((this._swappedSlotIndex >= 0) && this._visibleComponentDic.TryGetValue(this._swappedSlotIndex, out cardTemplateComponent))
		{
			cardTemplateComponent.ChangeSizeType(CardMaterialSizeType.Tiny);
		}

		if (this._visibleComponentDic.TryGetValue(currentSlotIndex, out cardTemplateComponent))
		{
			cardTemplateComponent.ChangeSizeType(CardMaterialSizeType.Small);
			this._swappedSlotIndex = currentSlotIndex;
		}
	}

	private void UpdateCardVisibility()
	{
		// 実際に表示しているカードリストを作る
		var visibleUserCards = new List<UserItemData>();
		var visibleCount = this.Controls.VisibleCardCount;

		if (visibleCount <= 0)
		{
			visibleUserCards = _sortedUserItemDataList;
		}
		else
		{
			// Example: focus 3 and count 10 cover indices -7 to 13, clipped to the list bounds.
			for (int i = -visibleCount; i <= visibleCount; i++)
			{
				int visibleIndex = this._curFocusListIndex + i;
				if (visibleIndex < 0 || visibleIndex >= this._sortedUserItemDataList.Count)
				{
					continue;
				}

				visibleUserCards.Add(this._sortedUserItemDataList[visibleIndex]);
			}
		}

		var removeCardComponents = new List<CardTemplateComponent>();
		foreach (var visibleCardSlotIndex in this._visibleComponentDic)
		{
			var findIndex = visibleUserCards.FindIndex(
				userItemData => userItemData.Number == visibleCardSlotIndex.Key);
			
			if (findIndex < 0)
			{
				removeCardComponents.Add(visibleCardSlotIndex.Value);
				continue;
			}
		}

		foreach (var removeComponent in removeCardComponents)
		{
			if (removeComponent == null)
			{
				continue;
			}
			this.CacheCardObject(removeComponent.gameObject);
			this._visibleComponentDic.Remove(removeComponent.CardSlotIndex);
			// The entry is already gone from the dictionary and both flags are false, so this
			// leaves the sorted list and selection unchanged.
			this.RemoveItem(removeComponent.CardSlotIndex, false, false);
		}
		
		foreach (var visibleUserCard in visibleUserCards)
		{
			// Items sharing a Number share one card, because this check skips the second.
			if (this._visibleComponentDic.ContainsKey(visibleUserCard.Number))
			{
				continue;
			}
			
			var cardComponent = CreateItem(visibleUserCard);
			this._visibleComponentDic.Add(visibleUserCard.Number, cardComponent);
		}
	}

	public void UpdateCardPosition()
	{
		// 指定のグローバル座標へ配置
		var globalPosition = ItemInfos.FocusdCardPosition != null ? ItemInfos.FocusdCardPosition.transform.localPosition : Vector3.zero;
		globalPosition.z = 0f;

		// Combined with the loop below, the base x is i * _cardWidthNormal - _curCardDragValue, so
		// the focus index itself does not shift cards.
		var moveX = -(this._curCardDragValue - this._curFocusListIndex * this._cardWidthNormal);

		var sizeDelta = Math.Max(this.ItemInfos.CardSizeFocus / this.ItemInfos.CardSizeNormal - 1.0f, 0.0f);
		
		for (var i = 0; i < this._sortedUserItemDataList.Count; i++)
		{
			var card = GetCardComponent(this._sortedUserItemDataList[i].Number);
			if (card == null)
			{
				continue;
			}
						
			card.transform.localPosition = new Vector3(
				(i - this._curFocusListIndex) * this._cardWidthNormal + moveX, 0.0f, -1.0f);

			// Example with focus size 1.5, normal 1.0 (half width 160, sizeDelta 0.5): a card at x
			// 80 has ratio 0.5, moves right 80, drops half the height offset and scales to 1.25;
			// cards 160 or more away shift a full 160, opening a gap around the focus.
			if ((this.ItemInfos.CardSizeNormal != this.ItemInfos.CardSizeFocus) && (this._cardWidthFocusHalf > 0))
			{
				var absX = Math.Abs(card.transform.localPosition.x);

				if (card.transform.localPosition.x > 0)
				{
					// 右に放出

					// 指定フォーカスより右側
					if (absX >= this._cardWidthFocusHalf)
					{
						card.transform.localPosition += new Vector3(this._cardWidthFocusHalf, 0.0f, 0.0f);
						card.transform.localScale = Vector3.one * this.ItemInfos.CardSizeNormal;
					}
					else
					{
						// 表示可能領域(微)
						var ratio = (this._cardWidthFocusHalf - absX) / this._cardWidthFocusHalf;
						var negativeRatio = 1f - ratio;

						card.transform.localPosition += new Vector3(this._cardWidthFocusHalf * negativeRatio, -this._cardSpaceFocusHeightOffset * ratio , 0.0f);
						card.transform.localScale = Vector3.one * (this.ItemInfos.CardSizeNormal * (sizeDelta * ratio + 1.0f));
					}

				}
				else
				{
					// 左に放出
					// 下記のロジックは右に放出のロジックを左右逆にしたもの

					// 指定フォーカスより左側
					if (absX >= this._cardWidthFocusHalf)
					{
						card.transform.localPosition -= new Vector3(this._cardWidthFocusHalf, 0.0f, 0.0f);
						card.transform.localScale = Vector3.one * this.ItemInfos.CardSizeNormal;
					}
					else
					{
						// 表示可能領域(微)
						var ratio = (this._cardWidthFocusHalf - absX) / this._cardWidthFocusHalf;
						var negativeRatio = 1f - ratio;
						
						card.transform.localPosition += new Vector3(-this._cardWidthFocusHalf * negativeRatio, -this._cardSpaceFocusHeightOffset * ratio, 0.0f);
						card.transform.localScale = Vector3.one * (this.ItemInfos.CardSizeNormal * (sizeDelta * ratio + 1.0f));
					}
				}
				
			}

			// z was zeroed above so cards keep their -1 depth.
			card.transform.localPosition += globalPosition;
		}
	}

	/// <summary>
	/// Runs the full icon refresh only once per flagged change.
	/// </summary>
	private void UpdateCardIcon()
	{
		if (!this._needRefreshCardIcon)
		{
			return;
		}
		
		this._needRefreshCardIcon = false;

		foreach (var card in this._visibleComponentDic.Values)
		{
			UpdateCardIcon(card);
		}
	}

	private void UpdateCardIcon(CardTemplateComponent cardTemplateComponent)
	{
		if (cardTemplateComponent == null)
		{
			return;
		}
		
		var cardIconType = CardTemplateComponent.CardIconType.None;
		// Shows Selected only when UseSelectIcon is on; otherwise every card gets None.
		if (this.ItemInfos.UseSelectIcon && this._selecetedItemNumberList.Contains(cardTemplateComponent.CardSlotIndex))
		{
			cardIconType = CardTemplateComponent.CardIconType.Selected;
		}
		
		cardTemplateComponent.SetIcon(cardIconType);
	}

	private void UpdateScrollBar()
	{
		if (this.Resources.UIScrollBar == null)
		{
			return;
		}
		
        // Reapplies the tab size and collider position every frame before setting the scroll
        // value.
        this.Resources.UIScrollBar.foreground.transform.localScale = this.Resources.UIScrollBarTabSize; 
        var colliderTransform = this.Resources.UIScrollBar.foreground.collider.transform;
        colliderTransform.localPosition = new Vector3(this.Resources.UIScrollBarTabSize.x / 2, 0, -2);

		var normalized = GetNormalizedScrollPosition();
		this.Resources.UIScrollBar.scrollValue = normalized;
	}

	private float GetNormalizedScrollPosition()
	{
		if (this._sortedUserItemDataList.Count <= 1)
		{
			return 0.0f;
		}

		// offsetを算出
		var offsetX = this.ItemInfos.CardSpacingRatio * 320.0f * this._sortedUserItemDataList.Count;
		
		if (offsetX > 0.0f)
		{
            int ret = 0;
			return ret;
		}
		
		return 0.0f;
	}
	
	/// <summary>
	/// Sorts by descending Number, so 7 comes before 3; a null on either side compares as equal.
	/// </summary>
	public static int ComparerByItemNumber(UserItemData dataA, UserItemData dataB)
	{
		if ((dataA == null) || (dataB == null))
		{
			return 0;
		}

		return (dataB.Number.CompareTo(dataA.Number));
	}
	#endregion
}
