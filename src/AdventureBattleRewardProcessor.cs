/*
 * Copies the results of a cleared area map into the persistent client state when run as a
 * coroutine. Cleared cards and items are added first, and a null list is skipped. If the map data
 * reports a level-up, the level-up stats are applied and any level-up reward cards and items are
 * added the same way. Exp, money and event points are set last from the map data, and the
 * coroutine ends without yielding a frame.
 */
using Shared.DataClass;
using System.Collections;

public class AdventureBattleRewardProcessor : AdventureProcessor
{
    public UserAreaMapData UserAreaMapData;

    public override IEnumerator Process()
    {
        if (UserAreaMapData.ClearCardData != null)
        {
            foreach (var card in UserAreaMapData.ClearCardData)
            {
                PersistentScene.Static.UserCardInfoList.AddInfo(card);
            }
        }

        if (UserAreaMapData.ClearItemData != null)
        {
            foreach (var item in UserAreaMapData.ClearItemData)
            {
                PersistentScene.Static.UserItemInfoList.AddInfo(item);
            }
        }

        if (UserAreaMapData.IsLevelUp())
        {
            // 계정 레벨업시 획득 보상 있는 경우 적용, 내부적으로 레벨까지 셋팅함!
            PersistentScene.Static.SetLevelUpStat(UserAreaMapData.LevelUpInfo);
            
            var rewardInfo = UserAreaMapData.LevelUpInfo.UserRewardInfo;

            if (rewardInfo != null)
            {
                // The lengths are read before the null checks below, so a null array counts as
                // empty here.
                if ((rewardInfo.AddedCardInfos?.Length ?? 0) > 0 || (rewardInfo.AddedItemDatas?.Length ?? 0) > 0)
                {
                    if (rewardInfo.AddedCardInfos != null)
                    {
                        foreach (var card in rewardInfo.AddedCardInfos)
                        {
                            PersistentScene.Static.UserCardInfoList.AddInfo(card);
                        }
                    }

                    if (rewardInfo.AddedItemDatas != null)
                    {
                        foreach (var item in rewardInfo.AddedItemDatas)
                        {
                            PersistentScene.Static.UserItemInfoList.AddInfo(item);
                        }
                    }
                }
            }
        }

        // These run after the level-up block, so these map-data values are the last ones this
        // method writes for the three stats.
        PersistentScene.Static.SetStat(StatType.Exp, UserAreaMapData.Exp);
        PersistentScene.Static.SetStat(StatType.Money, UserAreaMapData.Money);
        PersistentScene.Static.SetStat(StatType.EventPoint, UserAreaMapData.EventPoint);

        yield break;
    }
}
