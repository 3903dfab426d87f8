/*
 * A speak-script step that replaces the player's item list with a single summon item. It also
 * replaces the event monster list with the one monster named by that item's first function
 * argument.
 */
using Shared.DataClass;
using Shared.DataManager;
using System.Collections;

public class SummonListData : CustomSpeakData
{
    public int ItemId;

    public override IEnumerator OnCustomAction(object context)
    {
        ItemData summonItemData = PersistentScene.Static.ItemDataManager.GetItemData(ItemId);
        // An unknown item, or one without function arguments, logs an error and leaves both lists
        // untouched.
        if (summonItemData == null || summonItemData.FunctionArgs == null || summonItemData.FunctionArgs.Length == 0)
        {
            DebugWrapper.LogError("Summon item data not found : " + ItemId);
            yield break;
        }

        int monsterId = summonItemData.FunctionArgs[0];
        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(monsterId);
        // If the monster table has no entry, the raw first function argument is used as the
        // monster number.
        if (monsterData != null)
        {
            monsterId = monsterData.Number;
        }

        // Both lists are cleared first, so each then holds one entry: the item with stack 1, and
        // the monster with a level limit of 20.
        PersistentScene.Static.UserItemInfoList.ClearInfoList();
        PersistentScene.Static.UserItemInfoList.AddInfo(new UserItemData { Number = ItemId, Stack = 1 });
        PersistentScene.Static.EventMonsterDataList.Clear();
        PersistentScene.Static.EventMonsterDataList.Add(new EventMonsterData { Number = monsterId, LimitLevel = 20 });
    }
}

public class SummonListDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new SummonListData { ItemId = context.GetTokenInt(1) };
    }
}
