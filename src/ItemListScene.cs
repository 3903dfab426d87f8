/*
 * Runs a card selection list scene whose behavior comes from one CardListInfoSubBase handler,
 * chosen by the setup type stored in PersistentScene. Start picks and initializes that handler,
 * wires the select controller's click callback and collider settings, and builds the filtered card
 * list. It then registers the confirm and cancel handlers. Card clicks toggle selection through
 * the handler and refresh the confirm button. Each frame the focused slot is polled, and the
 * handler is told only when that slot changes. Confirm lets the handler veto leaving the scene,
 * while cancel returns to the previous scene unconditionally.
 */
using System;
using System.Collections.Generic;
using Shared;

using Shared.DataClass;


using SkillInfoData = Shared.DataClass.SkillInfoData;
using SkillTreeInfoData = Shared.DataClass.SkillTreeInfoData;
using CardGroupEffectGroupData = Shared.DataClass.CardGroupEffectGroupData;
using CardGroupEffectData = Shared.DataClass.CardGroupEffectData;

using UnityEngine;


public class ItemListScene : BaseScene
{
    /// <summary>
    /// CardListInfoSubList is indexed by ItemListInfoSubType value, so element 0 is the handler
    /// used for WornCard.
    /// </summary>
    [System.Serializable]
    public class ItemListObjectContainer
    {
        public CardListInfoSubBase[] CardListInfoSubList;

        public UIButtonController CancelButton;
        public UIButtonController ConfirmButton;
        public GameObject NoItemPanel;
    };

    [System.Serializable]
    public class ItemListInfoContainer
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

        public GameObject CardClicker;
        public float CardColliderZoffset;
        public Vector3 CardColliderSize;
    };

    /// <summary>
    /// Values double as indices into CardListInfoSubList; None (-1) matches no index, which leaves
    /// no active handler.
    /// </summary>
    public enum ItemListInfoSubType : int
    {
        None = -1,
        WornCard
    }

    public ItemListSelectController ItemListSelectController;

    public ItemListObjectContainer ItemListObjects;
    public ItemListInfoContainer ItemListInfos;

    private ItemListInfoSubType _itemListInfoSubType;
    private CardListInfoSubBase _currCardListInfoSub;
    /// <summary>
    /// Starts at -1, so the first UpdateFocusedCardInfo call notifies the handler unless the
    /// controller also reports -1.
    /// </summary>
    private int _prevFocusedCardSlotIndex = -1;

    void Awake()
    {
        if (ItemListObjects.CancelButton != null)
        {
            ItemListObjects.CancelButton.SetButtonEnable(true);
        }
    }

	void Start()
    {
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Must run before RefreshCardList and UpdateFocusedCardInfo, because both return early
        // while no handler is selected.
        SetItemListSubType(PersistentScene.Static.ItemListSetupData.Type);		

        // Click callback and collider settings are set on the controller before RefreshCardList
        // builds the list.
        ItemListSelectController.OnClick = OnSelectCard;
        ItemListSelectController.CardClickColliderSize = ItemListInfos.CardColliderSize;
        ItemListSelectController.CardClickColliderZoffset = ItemListInfos.CardColliderZoffset;

        RefreshCardList();

        UIHelper.RegisterUIButtonHandler(ItemListObjects.ConfirmButton, gameObject, OnClickConfirm);
        UIHelper.RegisterUIButtonHandler(ItemListObjects.CancelButton, gameObject, OnClickCancel);

        // Gives the handler its first focus notification right away instead of waiting for the
        // first Update.
        UpdateFocusedCardInfo();

        UIHelper.SetWholePanelDraggable(ItemListInfos.DragPanel, null, null);
    }

    void Update()
    {
        UpdateFocusedCardInfo();	
    }

    void OnDestroy()
    {

    }

    public override void OnMoved()
    {
        BaseMenuTemplateComponent.UpdateHudState();
    }

    private void OnClickConfirm()
    {
        // With no handler, confirm just leaves the scene; a handler returning false keeps the user
        // here.
        if (_currCardListInfoSub != null)
        {
            if (!_currCardListInfoSub.OnClickConfirm(ItemListSelectController))
            {
                return;
            }
        }

        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }

    private void OnClickCancel()
    {
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }

    private void OnSelectCard(GameObject senderObject)
    {
        if (_currCardListInfoSub == null)
        {
            return;
        }

        CardTemplateComponent cardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(senderObject);
        if (cardTemplateComponent == null)
        {
            return;
        }

        // An unselected card is being selected. Its own select sound plays only when the click did
        // not end a drag. The shared CardClicker sound stays muted while the handler runs and is
        // unmuted afterwards.
        if (false == ItemListSelectController.IsUserCardSelected(cardTemplateComponent.CardSlotIndex))
        {
            if (ItemListSelectController.Dragged == false)
            {
                SoundHelper.SetMute(ItemListInfos.CardClicker, true);
                cardTemplateComponent.PlaySelectSound(true);
            }

            _currCardListInfoSub.OnSelectCard(cardTemplateComponent.CardSlotIndex, ItemListSelectController, false);

            SoundHelper.SetMute(ItemListInfos.CardClicker, false);
        }
        else
        {
            if (ItemListSelectController.Dragged == false)
            {
                SoundHelper.SetMute(ItemListInfos.CardClicker, true);

                // 선택 가능한 타입에서는 선택 취소했을 경우 소리 재생안함
                if (!IsCardListSubTypeChooseOne())
                {
                    cardTemplateComponent.PlaySelectSound(false);
                }
            }

            _currCardListInfoSub.OnDeSelectCard(cardTemplateComponent.CardSlotIndex, ItemListSelectController);

            SoundHelper.SetMute(ItemListInfos.CardClicker, false);
        }

        // The confirm button is enabled only while the controller reports at least one selected
        // card.
        UpdateButtonEnabledState();
    }

    /// <summary>
    /// Rebuilds the list with old selection cleared, pushes the handler's own selected slots back
    /// into the controller, then lets the handler refresh against that state.
    /// </summary>
    private void RefreshCardList()
    {
        if (_currCardListInfoSub == null)
        {
            return;
        }

        RefreshCardList(true);

        List<int> selectedCardSlotIndexList = _currCardListInfoSub.GetSelectedCardSlotIndex();

        ItemListSelectController.SetUserCardSelected(selectedCardSlotIndexList);

        _currCardListInfoSub.Refresh(ItemListSelectController);
    }

    private void RefreshCardList(bool clearSelectInfo)
    {
        // Keeps only user items that have ItemData and that the handler rates exactly Enable;
        // NoItemPanel is shown when nothing remains.
        List<UserItemData> displayUserCardList = new List<UserItemData>();

        foreach (UserItemData userCardInfo in PersistentScene.Static.UserItemInfoList)
        {
            ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(userCardInfo.Number);
            if (itemData == null)
            {
                continue;
            }

            CardListInfoSubBase.ValidType validType = _currCardListInfoSub.IsValidItemOnList(userCardInfo, itemData);
            if (validType != CardListInfoSubBase.ValidType.Enable)
            {
                continue;
            }

            displayUserCardList.Add(userCardInfo);
        }

        ItemListSelectController.InitSortedCardIndexList(displayUserCardList, clearSelectInfo);

        UIHelper.EnableGameObject(ItemListObjects.NoItemPanel, displayUserCardList.Count <= 0);
    }

    /// <summary>
    /// Compares against the last seen slot so OnFocusCard fires once per change rather than every
    /// frame.
    /// </summary>
    private void UpdateFocusedCardInfo()
    {
        if (_currCardListInfoSub == null)
        {
            return;
        }

        int newFocusedCardSlotIndex = ItemListSelectController.GetFocusedCardSlotIndex();

        if (_prevFocusedCardSlotIndex != newFocusedCardSlotIndex)
        {
            _prevFocusedCardSlotIndex = newFocusedCardSlotIndex;

            _currCardListInfoSub.OnFocusCard(newFocusedCardSlotIndex, ItemListSelectController);
        }
    }

    private void UpdateButtonEnabledState()
    {
        if (ItemListObjects.ConfirmButton != null)
        {
            ItemListObjects.ConfirmButton.SetButtonEnable(ItemListSelectController.SelectedCardExists);
        }
    }

    private void SetItemListSubType(ItemListInfoSubType type)
    {
        _itemListInfoSubType = type;
        // Cleared first, so a type that matches no non-null entry (such as None) leaves no
        // handler.
        _currCardListInfoSub = null;

        if (ItemListObjects.CardListInfoSubList != null)
        {
            for (int i = 0; i < ItemListObjects.CardListInfoSubList.Length; ++i)
            {
                CardListInfoSubBase cardListInfoSub = ItemListObjects.CardListInfoSubList[i];
                if (cardListInfoSub == null)
                {
                    continue;
                }

                // The first pass deactivates every handler; the second activates only the one
                // whose index equals the type. If WornCard (0) is requested but element 0 is null,
                // no handler is chosen even when other elements exist.
                cardListInfoSub.gameObject.SetActive(false);
            }

            for (int i = 0; i < ItemListObjects.CardListInfoSubList.Length; ++i)
            {
                CardListInfoSubBase cardListInfoSub = ItemListObjects.CardListInfoSubList[i];
                if (cardListInfoSub == null)
                {
                    continue;
                }

                if (_itemListInfoSubType == (ItemListInfoSubType)i)
                {
                    _currCardListInfoSub = cardListInfoSub;
                    // The handler is initialized with null before its object is activated.
                    _currCardListInfoSub.Initialize(null);

                    cardListInfoSub.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns true only for WornCard; every other type returns false.
    /// </summary>
    public bool IsCardListSubTypeChooseOne()
    {
        switch (_itemListInfoSubType)
        {
            case ItemListInfoSubType.WornCard:
                return true;
        }

        return false;
    }
}
