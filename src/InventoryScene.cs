/*
 * Builds the inventory list screen. On Start it asks the server for the item list, replaces the
 * shared UserItemInfoList with the response and fills the grid; on the second callback it fills
 * the grid from the list it already holds. SortItemList pairs each owned item with its item data,
 * orders the pairs and adds visible rows until 500 are shown. Each row's use button routes by item
 * type to a scene change, a confirm popup or a direct ItemUse request. Replies and token stat
 * changes reach the rows through UpdateItemStat.
 */
using UnityEngine;
using System.Collections;
using Shared;
using Shared.DataClass;
using System.Collections.Generic;
using System.Linq;
using Shared.BaseSocketItem;
using Shared.Helper;
using Shared.ClientTextKey;

public class InventoryScene : BaseScene
{
    private enum MenuType
    {
        None,
        ItemBox,
        EquipBox,
    }

    /// <summary>
    /// Serialized so the row template and grid can be set in the inspector. Awake hides the
    /// template and empties the grid before any rows are cloned from it.
    /// </summary>
    [System.Serializable]
    public class ListGameObjectContainer
    {
        public GameObject ItemTemplateComponent;
        public UIGrid Grid;
    }
    public ListGameObjectContainer ListGameObjects;

    /// <summary>
    /// Set from the item list response. AddInventory hides every EventToken item except this
    /// number, and hides all of them while it is 0. It also stays 0 when the list request takes the
    /// second callback.
    /// </summary>
    int _usableTokenNumber;



    /// <summary>
    /// A token count change refreshes only the token row. The count is read again from
    /// UserItemInfoList and passed to UpdateItemStat, which removes the row when the count is 0.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch(statType)
        {
            case StatType.TokenCount:
                int tokenItemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(PersistentScene.Static.TokenItemNumber);
                UpdateItemStat(PersistentScene.Static.TokenItemNumber, tokenItemCount);
                break;
        }
    }
    
    void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        // Hiding the template keeps it out of the visible list. Clearing the grid means only rows
        // cloned by AddInventory remain.
        UIHelper.EnableGameObject(ListGameObjects.ItemTemplateComponent, false);
        UIHelper.ClearListObjectComponent(ListGameObjects.Grid);
    }

    void Start()
    {
        RequestItemList();
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Items without item data are skipped. The 500 cap counts only rows that AddInventory actually
    /// created, so hidden items do not use up the limit.
    /// </summary>
    void SortItemList()
    {
        int index = 0;

        List<MixItemData> listItemData = new List<MixItemData>();
        foreach(UserItemData userItemData in PersistentScene.Static.UserItemInfoList)
        {
            ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);
            if ( null == itemData )
                continue;

            listItemData.Add(new MixItemData() { UserItemData = userItemData, ItemData = itemData });
        }

        // Sorting happens before the visibility filter, so the rows that are shown keep the
        // ItemOrder order.
        listItemData.Sort(ComparerByItemOrder);

        foreach(MixItemData mixItemData in listItemData)
        {
            bool isAdded = AddInventory(mixItemData);
            if ( isAdded )
            {
                ++index;

                if ( index >= 500 )
                    break;
            }
        }
    }

    void RequestItemList()
    {
        // On success the shared list is cleared before it is refilled, so it holds exactly the
        // server's items. The second callback builds the grid from whatever the shared list
        // already holds.
        PersistentScene.RequestToServer<Shared.ItemList.Request, Shared.ItemList.Response>(null, (response) =>
        {
            PersistentScene.Static.UserItemInfoList.ClearInfoList();

            foreach (UserItemData userItemData in response.ItemDatas)
                PersistentScene.Static.UserItemInfoList.AddInfo(userItemData);

            _usableTokenNumber = response.UsableTokenNumber;
            SortItemList();
        },
        (response) =>
        {
            SortItemList();
        });
    }

    /// <summary>
    /// Sorts ascending by ItemOrder, then descending by item number. Example: items with orders 2
    /// and 1 put the order-1 item first; two items with order 3 and numbers 10 and 20 put 20 first.
    /// A null entry compares equal to anything.
    /// </summary>
    public static int ComparerByItemOrder(MixItemData mixItemDataA, MixItemData mixItemDataB)
    {
        if ( null == mixItemDataA || null == mixItemDataB )
            return 0;
        
        int result = (mixItemDataA.ItemData.ItemOrder).CompareTo(mixItemDataB.ItemData.ItemOrder);
        if (result == 0)
        {
            result = (mixItemDataB.ItemData.Number).CompareTo(mixItemDataA.ItemData.Number);
        }

        return result;
    }
    
    /// <summary>
    /// Drops items with a stack of 0 or less or without item data. Non-card-piece items come first
    /// and card pieces follow, each group in ascending item number order.
    /// </summary>
    private IEnumerable<UserItemData> SortItemByType(IEnumerable<UserItemData> items)
    {
        List<UserItemData> noCardPieces = new List<UserItemData>();
        List<UserItemData> cardPieces = new List<UserItemData>();

        foreach (UserItemData itemData in items)
        {
            if (itemData.Stack <= 0)
                continue;

            ItemData referenceData = PersistentScene.Static.ItemDataManager.GetItemData(itemData.Number);
            if (referenceData == null)
                continue;

            if (referenceData.ItemType == ItemType.CardPiece)
                cardPieces.Add(itemData);
            else
                noCardPieces.Add(itemData);
        }

        noCardPieces.Sort((UserItemData l, UserItemData r) => { return l.Number.CompareTo(r.Number); });
        cardPieces.Sort((UserItemData l, UserItemData r) => { return l.Number.CompareTo(r.Number); });

        noCardPieces.AddRange(cardPieces);

        return noCardPieces;
    }

    /// <summary>
    /// Returns true only when a row was created, and SortItemList counts only those rows toward its
    /// cap. Summon stones are shown only when their first function argument is the number of a
    /// current event monster. Event tokens are shown only when they match the usable token number.
    /// Items whose visible type is None are never shown.
    /// </summary>
    bool AddInventory(MixItemData mixItemData)
    {
        if ( null == mixItemData)
            return false;

        if ( ItemType.SummonStone == mixItemData.ItemData.ItemType )
        {
            // Built again for each summon stone. An empty event monster list hides every summon
            // stone.
            List<int> summonMonsterNumberList = PersistentScene.Static.EventMonsterDataList.Select(data => data.Number).ToList();

            if ( summonMonsterNumberList.Count <= 0 )
                return false;

            // The length check runs first, so FunctionArgs[0] is read only when it exists.
            if ( mixItemData.ItemData.FunctionArgs.Length <= 0 || !summonMonsterNumberList.Contains(mixItemData.ItemData.FunctionArgs[0]))
                return false;



        }

        if ( ItemType.EventToken == mixItemData.ItemData.ItemType )
        {
            if ( _usableTokenNumber == 0 || mixItemData.ItemData.Number != _usableTokenNumber )
                return false;
        }

        ItemVisibleType itemVisibleType = mixItemData.ItemData.GetVisibleType();
        if (itemVisibleType == ItemVisibleType.None)
            return false;
        
        // A null viewer means no row was created, so false is returned and the cap does not
        // advance.
        ItemTemplateComponent itemBoxViewer = UIHelper.AddListObject<ItemTemplateComponent>(ListGameObjects.ItemTemplateComponent, ListGameObjects.Grid, string.Empty);
        if (itemBoxViewer != null)
        {
            itemBoxViewer.Data = mixItemData.UserItemData;
            itemBoxViewer.SetData();

            UIHelper.SetUiLabelText(itemBoxViewer.NameLabel, mixItemData.ItemData.Name );

            UIHelper.SetUiLabelText(itemBoxViewer.StackLabel, mixItemData.UserItemData.Stack);

            UIHelper.SetUiLabelText(itemBoxViewer.ExplainLabel, mixItemData.ItemData.Desc );

            // Every row's button calls the same handler on this scene, and the handler finds the
            // clicked row from the sender object.
            UIHelper.RegisterUIButtonHandler(itemBoxViewer.UseButton, base.gameObject, OnClickUseButton);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks up the clicked row's item, ignores tickets, and acts by item type. Item types that are
    /// not listed in the switch do nothing.
    /// </summary>
    private void OnClickUseButton(GameObject senderObject)
    {
        Log.D("OnUseItem");

        ItemTemplateComponent viewer = UIHelper.GetComponentBySubGameObject<ItemTemplateComponent>(senderObject);
        if (viewer == null)
            return;

        UserItemData userItemData = viewer.Data;
        if(userItemData == null)
            return;

        if (ItemData.IsTicket(userItemData.Number))
            return;

        ItemData itemdata = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);

        switch (itemdata.ItemType)
        {
            case ItemType.SummonStone:
            case ItemType.SummonElite:
                {
                    // Summon items keep the monster number in their first function argument.
                    // Without it, LastSelectSummonMonsterNumber keeps its previous value.
                    if ( null != itemdata.FunctionArgs && itemdata.FunctionArgs.Length > 0 )
                    {
                        PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterNumber = itemdata.FunctionArgs[0];
                    }
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeBattleSummon, true);
                    return;
                }
            case ItemType.Worn:
                {
                    // Opens the recovery list for the player's own login id.
                    PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecoveryList, true);
                    return;
                }
            case ItemType.SpRecover:
                {
                    // A full SP gauge shows an error instead of using the potion. A stack of 0 or
                    // less exits with no message. In every other case the request is sent only
                    // after the player confirms.
                    if (PersistentScene.Static.AccountInfo.Sp.Value >= PersistentScene.Static.AccountInfo.Sp.MaxValue)
                    {
                        string messageTet = UtilityLocalize.GetErrorMessage(ErrorMessageKey.CASH_RECOVER_SP_MAX);
                        PersistentScene.Static.ShowErrorPopup(messageTet);
                        return;
                    }

                    if ( userItemData.Stack <= 0 )
                        return;

                    // The text is filled with the value 1 and the current stack as its count.
                    string message = UtilityLocalize.GetClientTextMessage(MessageKey.POTION_RECOVER_SP_REQUEST, "value", 1, "count", userItemData.Stack);
                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        RequestUseItem(userItemData.Number);
                    });
                }
                break;
            case ItemType.BpRecover:
                {
                    // Follows the same flow as SP recovery, but checks against the BP gauge.
                    if (PersistentScene.Static.AccountInfo.Bp.Value >= PersistentScene.Static.AccountInfo.Bp.MaxValue)
                    {
                        string messageText = UtilityLocalize.GetErrorMessage(ErrorMessageKey.CASH_RECOVER_BP_MAX);
                        PersistentScene.Static.ShowErrorPopup(messageText);
                        return;
                    }

                    if (userItemData.Stack <= 0)
                        return;

                    string message = UtilityLocalize.GetClientTextMessage(MessageKey.POTION_RECOVER_BP_REQUEST, "value", 1, "count", userItemData.Stack);
                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        RequestUseItem(userItemData.Number);
                    });
                }
                break;
            case ItemType.MileagePremium:
                {
                    string message = UtilityLocalize.GetClientTextMessage(MessageKey.ITEM_MILEAGE_PREMIUM);
                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        RequestUseItem(userItemData.Number);
                    });
                }
                break;
            case ItemType.MileageAuction:
                {
                    string message = UtilityLocalize.GetClientTextMessage(MessageKey.ITEM_MILEAGE_AUCTION);
                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        RequestUseItem(userItemData.Number);
                    });
                }
                break;
            case ItemType.Booster:
                {
                    string message = UtilityLocalize.GetClientTextMessage(MessageKey.BOOSTER_USE_CONFIRM, "value", itemdata.Name);

                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        RequestUseItem(userItemData.Number);
                    });
                }
                break;
            // These types go to the server at once, with no confirmation.
            case ItemType.Unlock:
            case ItemType.NonStatUsable:
                RequestUseItem(userItemData.Number);
                break;
        }
    }

    /// <summary>
    /// Sends a use request for the item number. On success the reply's type decides which state to
    /// update, a result text popup may follow, and the row's stack is set from the reply, which
    /// removes the row when the stack is 0. On the second callback the error text is shown, and for
    /// boosters it includes the remaining time.
    /// </summary>
    private void RequestUseItem(int itemNumber)
    {
        Shared.ItemUse.Request request = new Shared.ItemUse.Request()
        {
           ItemNumber = itemNumber
        };

        PersistentScene.RequestToServer<Shared.ItemUse.Request, Shared.ItemUse.Response>(request, (response) =>
        {

            switch(response.Type)
            {
                case ItemType.SpRecover:
                    {
                        PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.TimeStatInfo);

                        // The menu template may be absent, so the effect plays only when it
                        // exists.
                        if (null != BaseMenuTemplateComponent)
                            BaseMenuTemplateComponent.PlaySpRecoverFx();
                    }
                break;
                case ItemType.BpRecover:
                    PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.TimeStatInfo);
                    break;
                case ItemType.Unlock:
                    PersistentScene.Static.AccountInfo.AccountFlag = response.AccountFlag;
                    break;
                //부스터는 인벤토리에 저장하지 않는다.
                case ItemType.Booster:
                    PersistentScene.Static.BoosterTotalInfo.Add(response.BoosterInfo, true);
                    break;
            }

            // The result text comes from local item data for the reply's item number. Items
            // without a result text show no popup.
            ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(response.ItemNumber);
            if(itemData != null && string.IsNullOrEmpty(itemData.ResultText) == false)
            {
                PersistentScene.Static.ShowGeneralPopup(itemData.ResultText);
            }
                
            // Runs for every reply type, including those the switch ignores.
            UpdateItemStat(response.ItemNumber, response.Stack);

        }, 
        (response) =>
        {
            if(response.Type == ItemType.Booster)
            {
                string messageArg = string.Empty;

                // The remaining time is filled in only when the reply has a positive end time;
                // otherwise {time} becomes an empty string. Example: an end time 90,000 ms past
                // the server time gives a 90-second span.
                if(response.BoosterInfo != null && response.BoosterInfo.EndTimeMs > 0)
                {
                    // Builds the span from the time remaining until the end time, and fills the
                    // {time} placeholder of the error text.
                    System.TimeSpan duration = System.TimeSpan.FromMilliseconds(response.BoosterInfo.EndTimeMs - PersistentScene.Static.GetServerTimeMs());
                    messageArg = WorldBossTemplateComponent.GetTimeText(duration);
                }
                
                string messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg ).Replace("{time}", messageArg);
                
                PersistentScene.Static.ShowErrorPopup(messageText);
            }
            else
            {
                string messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(messageText);
            }
        });
        
    }

    /// <summary>
    /// Scans every grid child for rows with this item number and updates every match, not only the
    /// first. A stack of 0 removes the row; DestroyImmediate takes it away in the same frame,
    /// before RefreshDrag runs on the grid. Any other stack only updates the label.
    /// </summary>
    void UpdateItemStat(int itemNumber, int stack)
    {
        foreach (Transform goChild in ListGameObjects.Grid.transform)
        {
            // Expects each grid child to hold an ItemTemplateComponent with data, as the rows
            // created by AddInventory do.
            ItemTemplateComponent viewer = goChild.gameObject.GetComponentInChildren<ItemTemplateComponent>();
            UserItemData userItemData = viewer.Data;
            if (userItemData.Number == itemNumber)
            {
                if (stack == 0)
                {
                    GameObject.DestroyImmediate(viewer.gameObject);
                    UIHelper.RefreshDrag(ListGameObjects.Grid);
                }
                else
                {
                    UIHelper.SetUiLabelText(viewer.StackLabel, stack);
                }
            }
        }
    }
}
