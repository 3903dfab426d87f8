using System;
using Shared.DataClass;

public class MainMenuAlertContext
{
    ServiceRequest _refreshProgress;

    /// <summary>
    /// Starts at construction time, so the first unforced refresh is allowed to run.
    /// </summary>
    DateTime _nextRefreshTime = DateTime.Now;

    /// <summary>
    /// 뽑기방에 이 계정의 참여중인 닉네임
    /// </summary>
    public string GachaRoomNickName { get; set; }

    /// <summary>
    /// 뽑기방이 열려있는지 여부
    /// </summary>
    public bool GachaRoomExist { get; set; }

    /// <summary>
    /// 본인이 참여중인 경매 뽑기가 종료되는 시간.
    /// </summary>
    public DateTime AuctionGachaEndTime { get; set; }

    /// <summary>
    /// 참여중인 경매뽑기가 열려있는지 여부
    /// </summary>
    public bool AuctionGachaExist { get; set; }

    /// <summary>
    /// 월드 보스가 열려 있는지 여부
    /// </summary>
    public bool WorldBossExist { get; set; }

    /// <summary>
    /// 배틀방에 이 계정의 참여중인 닉네임
    /// </summary>
    public string BattleNickName { get; set; }

    /// <summary>
    /// 내가 보유한 배틀방의 수
    /// </summary>
    public int BattleCount { get; set; }

    /// <summary>
    /// 미수령한 보상 건수
    /// </summary>
    public int RewardCount { get; set; }

    /// <summary>
    /// 미열람 메시지 수
    /// </summary>
    public int MessageCount { get; set; }

    /// <summary>
    /// 현재 다임션 입장 가능 여부
    /// </summary>
    public bool DimensionExist { get; set; }

    /// <summary>
    /// 올라온 친구 신청 수
    /// </summary>
    public int FriendRequestCount { get; set; }


    public void RefreshMainMenuAlertContext(bool force)
    {
        // While a request is in flight, even a forced refresh is ignored.
        if (ServiceRequest.IsProgressing(_refreshProgress))
        {
            return;
        }
        if (!force && _nextRefreshTime > DateTime.Now)
        {
            return;
        }

        var req = new Shared.MainMenuState.Request();
        _refreshProgress = PersistentScene.RequestToServer<Shared.MainMenuState.Request,
            Shared.MainMenuState.Response>(
            req,
            (resp) =>
            {
                // The next unforced refresh is allowed 5 seconds after a successful response. A
                // failure sets no delay, so the next call may retry at once.
                _nextRefreshTime = DateTime.Now.AddMilliseconds(5000);

                GachaRoomNickName = resp.GachaRoomNickName;
                GachaRoomExist = resp.GachaRoomExist;

                AuctionGachaEndTime = PersistentScene.Static.GetOffsetApplyedClientTime(resp.AuctionGachaEndTimeMs);

                AuctionGachaExist = resp.AuctionGachaExist;

                PersistentScene.Static.SetStat(StatType.GachaState, 0);

                WorldBossExist = resp.WorldBossExist;

                BattleNickName = resp.BattleNickName;

                BattleCount = resp.BattleCount;
                PersistentScene.Static.SetStat(StatType.BattleState, 0);

                RewardCount = resp.RewardCount;
                MessageCount = resp.MessageCount;

                PersistentScene.Static.SetStat(StatType.RewardState, 0);
                
                DimensionExist = resp.DimensionExist;
                PersistentScene.Static.SetStat(StatType.DimensionState, 0);

                FriendRequestCount = resp.FriendRequestCount;
                PersistentScene.Static.SetStat(StatType.FriendReqCount, 0);

                PersistentScene.Static.SeasonId = resp.SeasonId;

                PersistentScene.Static.MissionEventId = resp.MissionEventId;

                // The egg list is cleared before the null check, so a response with no
                // RecoveryData leaves it empty.
                PersistentScene.Static.UserEggDataList.ClearInfoList();
                if (resp.RecoveryData != null)
                {
                    foreach (EggData info in resp.RecoveryData)
                    {
                        PersistentScene.Static.UserEggDataList.AddInfo(info);
                    }
                }

                PersistentScene.Static.SetStat(StatType.RecoveryState, 0);
            },
            (resp) =>
            {

            }
            , PersistentScene.RequestToServerArgs.HideLoadingPanel | PersistentScene.RequestToServerArgs.HideErrorPanel
            );
    }
}
