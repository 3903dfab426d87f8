/*
 * Tracks the player's owned items as a list of UserItemData matched by Number, on top of
 * BaseInfoList. Lookups scan the list and take the first match. AddInfo sends three special
 * numbers (given cash, Fp, money) to player stats through PersistentScene instead of the list. It
 * stores or updates any other item and removes an entry whose stack drops to zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;

public class UserItemInfoList : BaseInfoList<int, UserItemData>
{
    public UserItemInfoList()
    {
    }

    public UserItemInfoList Clone()
    {
        var list = new UserItemInfoList();
        foreach (UserItemData itemData in InfoList)
        {
            // Copies each listed item directly, so no stats are touched.
            list.InfoList.Add(new UserItemData(itemData));
        }
        return list;
    }

    private UserItemData GetInfo(int infoId)
    {
        // Returns the first entry with that number, or null if none.
        return InfoList.FirstOrDefault(infoData => infoData.Number == infoId);
    }

    public int GetItemCount(int infoId)
    {
        UserItemData findInfo = GetInfo(infoId);
        if (findInfo != null)
        {
            return findInfo.Stack;
        }

        return 0;
    }
    
    public override bool RemoveInfo(int infoId)
    {
        // Removes every entry with the number and reports true if at least one went.
        return InfoList.RemoveAll(infoData => infoData.Number == infoId) > 0;
    }

    /// <summary>
    /// Subtracts count and fails with no change if the item is missing or its stack is smaller.
    /// Stack 5 minus count 5 leaves 0, and the entry stays in the list.
    /// </summary>
    public bool RemoveInfo(int infoId, int count)
    {
        UserItemData findInfo =  GetInfo(infoId);
        if (findInfo == null)
            return false;
        if (findInfo.Stack < count)
            return false;
        findInfo.Stack -= count;
        return true;
    }
    
    public override bool CheckInfoExist(int infoId)
    {
        return InfoList.Any(infoData => infoData.Number == infoId);
    }

    /// <summary>
    /// Sets an absolute stack, not a delta, and a stack of 0 or less removes the item. An unknown
    /// id goes through AddInfo, so special numbers update stats and a non-positive stack adds
    /// nothing.
    /// </summary>
    public void ChangeItemStack(int itemId, int stack)
    {
        UserItemData findData = GetInfo(itemId);
        if (findData != null)
        {
            findData.Stack = stack;

            if (findData.Stack <= 0)
            {
                RemoveInfo(itemId);
            }
        }
        else
        {
            UserItemData itemData = new UserItemData()
            {
                Number = itemId,
                Stack = stack
            };
            AddInfo(itemData);
        }
    }

    public override void AddInfo(UserItemData data)
    {
        bool isContents = true;

        // 캐시나 돈 등은 특수 케이스
        switch ((ItemIconEnum)data.Number)
        {
            case ItemIconEnum.CashGive:
                // The stack becomes the stat's value, and the item is not kept in the list.
                PersistentScene.Static.SetStat(StatType.FreeCash, data.Stack);
                break;
            case ItemIconEnum.Fp:
                PersistentScene.Static.SetStat(StatType.Fp, data.Stack);
                break;
            case ItemIconEnum.Money:
                PersistentScene.Static.SetStat(StatType.Money, data.Stack);
                break;
            default:
                isContents = false;
                break;
        }

        if (!isContents)
        {
            UserItemData findData = GetInfo(data.Number);

            if (findData != null)
            {
                findData.Number = data.Number;
                findData.Stack = data.Stack;

                // A stack of 0 or less drops the entry instead of keeping an empty one.
                if(findData.Stack <= 0)
                {
                    RemoveInfo(data.Number);
                }
            }
            else if (data.Stack > 0)
            {
                // Stores a copy, so later changes to data do not reach the list.
                InfoList.Add(new UserItemData(data));
            }
            // For the token item, TokenCount is set to 0 whatever the stack, after the list
            // update.
            if(data.Number == PersistentScene.Static.TokenItemNumber)
            {
                PersistentScene.Static.SetStat(StatType.TokenCount, 0);                
            }
        }
    }       
}
