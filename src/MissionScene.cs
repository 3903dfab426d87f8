/*
 * Lists every mission as a row each time the scene is moved to, in ascending Index order, pairing
 * each MissionData with the user's info for that index. The receive-all button shows only while
 * some reward is ready. A tap on one row's reward, or on receive-all, sends its request.
 * ProcessReward applies the reply's balances, items and cards. The list is then rebuilt from
 * scratch so the rows show their new state, and a popup confirms. GetAlertState is static and
 * reads only PersistentScene's lists, so it needs no scene instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Mission;
using UnityEngine;

/// <summary>
/// The mission list (LandscapeMission): every mission of MissionInfoScript with the user's
/// progress. A finished mission's reward is taken with ReceiveMissionReward, all of them at once
/// with ReceiveAllMissionReward; the replies' mission block marks them received.
/// </summary>
public class MissionScene : BaseScene
{
    [Serializable]
    public class MissionGameObjectContainer
    {
        public UIGrid MissionGrid;
        public GameObject MissionTemplate;
        public GameObject ReceiveAllButton;
    }

    public MissionGameObjectContainer MissionObjects;

    /// <summary>
    /// True when any mission's reward can be taken now.
    /// </summary>
    public static bool GetAlertState(bool checkPrevMissionId = true)
    {
        // Walks the user's mission infos, not the mission table, so a mission with no user info
        // never counts. The first Ready state ends the walk with true.
        foreach (UserMissionInfo userMissionInfo in PersistentScene.Static.UserMissionInfoList)
        {
            MissionData missionData = PersistentScene.Static.MissionDataManager.GetMissionData(userMissionInfo.MissionId);
            if (MissionTemplateComponent.GetRewardState(missionData, userMissionInfo, checkPrevMissionId) == MissionTemplateComponent.RewardState.Ready)
            {
                return true;
            }
        }
        return false;
    }

    void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        UIHelper.EnableGameObject(MissionObjects.MissionTemplate, false);
        UIHelper.RegisterUIButtonHandler(MissionObjects.ReceiveAllButton, gameObject, OnClickReceiveAll);
    }

    public override void OnMoved()
    {
        RefreshMissionList();
    }

    private void RefreshMissionList()
    {
        // The previous rows are dropped first, so a refresh after a reward never doubles the list.
        UIHelper.ClearListObjectComponent(MissionObjects.MissionGrid);
        // Rows follow Index, not table order: table entries with Index 3, 1, 2 become rows
        // Mission1, Mission2, Mission3 (the object name set below).
        foreach (MissionData missionData in PersistentScene.Static.MissionDataManager.OrderBy(data => data.Index))
        {
            MissionTemplateComponent template = UIHelper.AddListObject<MissionTemplateComponent>(MissionObjects.MissionTemplate, MissionObjects.MissionGrid, string.Empty);
            // A row that could not be added is skipped; the rest of the list still builds.
            if (template == null)
            {
                continue;
            }
            template.gameObject.name = "Mission" + missionData.Index;
            template.SetData(missionData, PersistentScene.Static.UserMissionInfoList.GetInfo(missionData.Index));
            template.OnClickReward = OnClickReward;
        }
        UIHelper.InitDrag(MissionObjects.MissionGrid);
        // The check runs with checkPrevMissionId false here, unlike GetAlertState's default of
        // true, so both calls can disagree for the same data.
        UIHelper.EnableGameObject(MissionObjects.ReceiveAllButton, GetAlertState(false));
    }

    private void OnClickReward(MissionTemplateComponent template)
    {
        Shared.Mission.ReceiveMissionReward.Request request = new Shared.Mission.ReceiveMissionReward.Request { MissionId = template.MissionIndex };
        // The reply's balances and items are applied before the list is rebuilt, so the new rows
        // and the stat view read the updated state.
        PersistentScene.RequestToServer<Shared.Mission.ReceiveMissionReward.Request, Shared.Mission.ReceiveMissionReward.Response>(request, response =>
        {
            ProcessReward(response.RewardInfo);
            RefreshMissionList();
            PersistentScene.Static.ShowGeneralPopup(UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARD_RECEIVE_STAT));
        });
    }

    private void OnClickReceiveAll()
    {
        PersistentScene.RequestToServer<Shared.Mission.ReceiveAllMissionReward.Request, Shared.Mission.ReceiveAllMissionReward.Response>(new Shared.Mission.ReceiveAllMissionReward.Request(), response =>
        {
            // A reply without RewardInfos is read as an empty array; then only the list refresh
            // and the popup happen.
            foreach (MissionRewardInfo rewardInfo in response.RewardInfos ?? new MissionRewardInfo[0])
            {
                ProcessReward(rewardInfo);
            }
            RefreshMissionList();
            PersistentScene.Static.ShowGeneralPopup(UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARD_RECEIVE_STAT));
        });
    }

    /// <summary>
    /// The balances the reward left and the cards and items it gave.
    /// </summary>
    private static void ProcessReward(MissionRewardInfo rewardInfo)
    {
        // A null reward changes nothing, not even the balances.
        if (rewardInfo == null)
        {
            return;
        }

        // The reply carries the new totals, not the gains, so each stat is overwritten rather than
        // added to.
        PersistentScene.Static.SetStat(StatType.Money, rewardInfo.NewGold);
        PersistentScene.Static.SetStat(StatType.Fp, rewardInfo.NewFp);
        PersistentScene.Static.SetStat(StatType.Cash, rewardInfo.NewCash);
        PersistentScene.Static.SetStat(StatType.FreeCash, rewardInfo.NewFreeCash);

        UserRewardInfo userRewardInfo = rewardInfo.UserRewardInfo;
        if (userRewardInfo == null)
        {
            return;
        }
        // Each added item changes the stack of its item Number by its Stack value; a null list
        // adds nothing.
        foreach (RewardItemData itemData in userRewardInfo.AddedItemDatas ?? new RewardItemData[0])
        {
            PersistentScene.Static.UserItemInfoList.ChangeItemStack(itemData.Number, itemData.Stack);
        }
        if (userRewardInfo.AddedCardInfos != null)
        {
            foreach (UserCardInfo cardInfo in userRewardInfo.AddedCardInfos)
            {
                PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
            }
            // The CardCount stat is set (with 0) only when the reply listed added cards.
            PersistentScene.Static.SetStat(StatType.CardCount, 0);
        }
    }
}
