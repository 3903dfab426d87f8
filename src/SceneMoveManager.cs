/*
 * Queues and runs scene changes for a Unity client that keeps a persistent scene loaded and loads
 * each screen additively by its SceneType name. MoveScene, MoveToHomeScene and MoveToPrevScene
 * only record a pending request. UpdateSceneMove, polled repeatedly, starts that request once no
 * move is running; StartMoveScene then updates the back-history list and launches
 * MoveSceneCoroutine. The coroutine first runs an optional exit request for the scene being left
 * and an optional preload request for the destination, tracking them through _currentProcess and
 * _prevProcessSuccess, and stops the move if either fails. After that it tears down non-persistent
 * objects and assets, loads the new scene, waits for it to report ready, and only then updates
 * CurrentSceneType. The nested process classes hold preloaded server data for the destination
 * scene to read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;

/// <summary>
/// Holds all navigation state across moves: the pending request, the back history, the in-flight
/// server call and the preloaded data objects, so a single instance must serve every move.
/// </summary>
[Serializable]
public class SceneMoveManager
{
    /// <summary>
    /// Work that must finish on the scene being left before the move may go on;
    /// GetSceneExitProcessType yields ExitEliteWait only when leaving LandscapePartyBattle while
    /// BattleDataManager.RequestExitRoom is set.
    /// </summary>
    [Serializable]
    public enum SceneExitProcessType
    {
        None = 0,
        ExitEliteWait,
    }
    
    /// <summary>
    /// Server fetch that must succeed before the destination scene loads; GetScenePrevProcessType
    /// maps each destination to one of these, and None means the coroutine does not wait.
    /// </summary>
    [Serializable]
    public enum ScenePrevProcessType
    {
        None = 0,
        UserInfo,
        Ranking,
        WorldBoss,
        Refresh,
        Gacha,
        Recovery,     
        EndlessArea,
        ChallengeArea,
    }


    /// <summary>
    /// Music groups used to decide whether the BGM changes: moving between two scenes of the same
    /// group keeps the current track, and None means the destination does not change the music.
    /// </summary>
    [Serializable]
    public enum SceneUiBgmGroupType
    {
        None = 0,
        Lobby,
        Community,
        Card,
        Engage
    }

    /// <summary>
    /// The _requested* fields, _onSceneMoved, _useScreenCaptureEffect and _showLoadingMessage form
    /// one pending request, written by RegisterMoveScene and consumed by UpdateSceneMove;
    /// SceneType.None means nothing is pending, and a second request made before the next poll
    /// overwrites the first.
    /// </summary>
    private SceneType _requestedSceneType;
    private bool _requestedSceneToBeSaved;
    private Action _onSceneMoved;
    private bool _useScreenCaptureEffect;
    private bool _showLoadingMessage;
    /// <summary>
    /// Handle of the server call the coroutine is waiting on, polled with
    /// ServiceRequest.IsProgressing; it is reset to null before each exit and preload step.
    /// </summary>
    private ServiceRequest _currentProcess;
    /// <summary>
    /// Set true by a success callback, or directly when a step needs no server call; if it is still
    /// false once the call stops progressing, the coroutine aborts the move.
    /// </summary>
    private bool _prevProcessSuccess;
    /// <summary>
    /// Copied into BaseScene.SkipRequest once the next move completes and then reset to false.
    /// </summary>
    private bool _skipRequest;
    private bool _autoProcessEnable;

    /// <summary>
    /// Back history used as a stack, newest entry last; StartMoveScene removes an entry before
    /// adding it, so each scene appears at most once. It is also the lock object for history
    /// changes.
    /// </summary>
    private readonly List<SceneType> _prevSceneTypeList = new List<SceneType>();

    /// <summary>
    /// Input and output of the UserInfo preload: ShowFriendInfo chooses between a friend detail
    /// request for LoginId and the player's own info, and also picks the BGM group for
    /// LandscapeUserInfo.
    /// </summary>
    public class UserInfoProcess
    {
        public string LoginId                    { get; set; }
        public bool BackOnError                  { get; set; }
        public bool  ShowFriendInfo              { get; set; }
        public FriendInfoDetail FriendInfoDetail { get; set; }
    }
    
    /// <summary>
    /// Filled by the WorldBoss ranking preload; the list is cleared and refilled on each success.
    /// </summary>
    public class RankingProcess
    {
        public List<RankKeyData> RankKeyDataList = new List<RankKeyData>();
    }
    
    /// <summary>
    /// Filled by RequestWorldBossInfo on success; BattleDataWorldBoss is synced in place rather
    /// than replaced, and BuffItems is emptied before refilling.
    /// </summary>
    public class WorldBossProcess
    {
        public BattleDataWorldBoss BattleDataWorldBoss = new BattleDataWorldBoss();

        public long Point;
        public RankNumberInfo DailyRank;
        public RankNumberInfo SeasonRank;
        public int CashAttackCount;
        public int CashItemCost;

        public List<int> SkillIdList = new List<int>();
        public List<int> BuffItems = new List<int>();
    }


    /// <summary>
    /// These objects are created once and reused by every move; callers set the inputs before
    /// MoveScene, and the preload callbacks overwrite the outputs.
    /// </summary>
    public UserInfoProcess     UserInfoProcessInfo             = new UserInfoProcess();             //!< ユーザー情報シーン移動プロセス情報
    public RankingProcess      RankingProcessInfo              = new RankingProcess();              //!< ランキングシーン移動プロセス情報
    public WorldBossProcess    WorldBossProcessInfo            = new WorldBossProcess();            //!< ワールドボス用シーン移動プロセス情報
    public CardCollectionSortComponent.CardCollectionSortModeInfo CardCollectionSortMode = new CardCollectionSortComponent.CardCollectionSortModeInfo();
    /// <summary>
    /// Set in the coroutine when the calendar date changes between moves; RequestRefresh calls the
    /// server only while this is true and clears it only on success.
    /// </summary>
    public bool                UserCardListRefreshRequest;            // ユーザーが持っているカードのリストを再取得しなければならないフラグ //
    public bool                AuctionGachaRewardRequest;             // オークションガチャシーンのリワード取得 //
    public Shared.DataClass.EggData EggData;                          // 回復の卵 //

    /// <summary>
    /// Starts at construction time, so the first move on a later calendar date triggers a card
    /// refresh.
    /// </summary>
    private DateTime _prevDailyRefreshTime = DateTime.Now;

    public bool BattleOnStart;                //!< バトルを始めるために移動してきた（クエストの，親密度クエストの直後）
    public bool DeckSettingOnEliteWait;       //!< ゲームが始まった後の遷移
    
    
    /// <summary>
    /// The first move therefore starts from SceneType.None, which StartMoveScene never pushes onto
    /// the back history.
    /// </summary>
    public SceneMoveManager()
    {
        // 現在のシーンは存在しない（アプリケーション起動時状態）
        CurrentSceneType = SceneType.None;
        IsSceneMoving = false;
    }
    

    /// <summary>
    /// Keeps the screen awake when the current scene or the option setting asks for it, otherwise
    /// hands the timeout back to the system; with no BaseScene found, sleepTimeout is left
    /// unchanged.
    /// </summary>
    public static void ScreenlockByOption()
    {
        BaseScene baseScene = UnityEngine.Object.FindObjectOfType(typeof(BaseScene)) as BaseScene;
        if (null == baseScene)
        {
            return;
        }

        if (baseScene.IsScreenlock() || OptionScene.OptionData.Screenlock)
        {
      	    Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
      	    Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    /// <summary>
    /// シーンの移動リクエストをあれば実行するアップデート関数
    /// </summary>
    public void UpdateSceneMove()
    {
        // While a move runs, a new request stays pending and is started on the first poll after
        // IsSceneMoving is cleared.
        if (!IsSceneMoving)     // 現在シーン移動中ではない
        {
            if (_requestedSceneType != SceneType.None)      // 次の移動先のシーンが指定されている
            {
                StartMoveScene(_requestedSceneType, _requestedSceneToBeSaved, _onSceneMoved, _useScreenCaptureEffect, _showLoadingMessage);
                // Only the scene type and callback are cleared; the remaining pending flags are
                // overwritten by the next RegisterMoveScene.
                _requestedSceneType = SceneType.None;
                _onSceneMoved = null;
            }
        }
    }

    /// <summary>
    /// ホームシーンへ移動するリクエストを発行する
    /// </summary>
    public void MoveToHomeScene(bool skipRequest = false)
    {
        // Going home never saves the current scene, and StartMoveScene also clears the whole
        // history for LandscapeBasic.
        _skipRequest = skipRequest;
        MoveScene(SceneType.LandscapeBasic, false);
    }

    /// <summary>
    /// 指定した型のシーンへ移動するリクエストを発行する
    /// </summary>
    public void MoveScene(SceneType sceneType, bool saveCurrentScene = true, Action onMoved = null, bool useScreenCaptureEffect = true, bool showLoadingMessage = true)
    {
        // When leaving the elite wait room the scene is never saved to history. A move to deck
        // setting with DeckSettingOnEliteWait set goes ahead, a move to the same scene falls
        // through, and any other target first shows a confirm popup, with the request registered
        // only from its callback.
        var exitProcessType = GetSceneExitProcessType(CurrentSceneType);
        switch (exitProcessType)
        {
            case SceneExitProcessType.ExitEliteWait:
                
                // Set before the lambda below captures it, so the confirmed move also skips
                // saving.
                saveCurrentScene = false;

                if (sceneType == SceneType.LandscapeDeckSetting && DeckSettingOnEliteWait)
                {
                    // デッキ設定への遷移　→キャンセルしない
                }
                else if (CurrentSceneType != sceneType)
                {
                    // Returning here leaves no request pending until the popup callback runs
                    // RegisterMoveScene.
                    PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.BATTLE_ELITE_EXIT_CONFIRM, new object[]{}), () =>
                    {
                        RegisterMoveScene (sceneType, saveCurrentScene, onMoved, useScreenCaptureEffect, showLoadingMessage);
                    });
                    return;
                }
                break;
        }

        // Moving from deck setting into the party battle does not save deck setting, so going back
        // from the battle skips it.
        switch (sceneType)
        {
            case SceneType.LandscapePartyBattle:
                // デッキ設定からバトルタイテへの遷移時は現在シーンを保存しない（デッキ設定シーンまで戻らない）
                if (CurrentSceneType == SceneType.LandscapeDeckSetting)
                {
                    saveCurrentScene = false;
                }
                break;
        }
        RegisterMoveScene (sceneType, saveCurrentScene, onMoved, useScreenCaptureEffect, showLoadingMessage);
    }

    /// <summary>
    /// Overwrites any pending request without checking it, then sends a UI move-scene tracking
    /// event through TapjoyManager with the destination name.
    /// </summary>
    private void RegisterMoveScene(SceneType sceneType, bool saveCurrentScene = true, Action onMoved = null, bool useScreenCaptureEffect = true, bool showLoadingMessage = true)
    {
        _requestedSceneType = sceneType;
        _requestedSceneToBeSaved = saveCurrentScene;
        _onSceneMoved = onMoved;
        _useScreenCaptureEffect = useScreenCaptureEffect;
        _showLoadingMessage = showLoadingMessage;
        
        TapjoyManager.TrackEvent (PersistentScene.EventCategory.UI.ToString(), PersistentScene.EventAction.MoveScene.ToString(), sceneType.ToString(), string.Empty, 0);
    }

    public void SetSkipRequest(bool skip)
    {
        _skipRequest = skip;
    }


    /// <summary>
    /// 前のシーンへ戻る
    /// </summary>
    public void MoveToPrevScene()
    {
        // Pops entries from the end of the history until one is a valid back target, dropping
        // every entry it pops, including the invalid ones; with an empty history it goes to
        // LandscapeBasic. Example: history [Gacha, CardList], current Enhance → CardList is popped
        // and rejected, then Gacha is popped and chosen, leaving the history empty.
        var willGoScene = SceneType.LandscapeBasic;
        lock(_prevSceneTypeList)
        {
            while(_prevSceneTypeList.Count > 0)
            {
                var last = _prevSceneTypeList.Count - 1;
                var checkSceneType = _prevSceneTypeList[last];
                _prevSceneTypeList.RemoveAt(last);
                
                // 現在のシーンはすでにスタックから取り除いているが念のため判定はいれています
                if (CurrentSceneType == checkSceneType)
                {
                    continue;
                }

                // ステージクリア後の遷移先をエリアリストに変更
                if (checkSceneType == SceneType.LandscapeAdventure || checkSceneType == SceneType.LandscapeDimension)
                {
                    if (PersistentScene.Static.AdventureContext != null
                     && PersistentScene.Static.AdventureContext.UserAreaMapData != null
                     && PersistentScene.Static.AdventureContext.UserAreaMapData.Completed   // クリア状態
                    )
                    {
                        // クリアしていたらエリアリストにもどす
                        checkSceneType = SceneType.LandscapeAreaList;
                    }
                }
                
                // ログインから復帰はホームへ
                if(checkSceneType == SceneType.LandscapeLogin)
                {
                    // Login is never a back target; it becomes home, which also clears the history
                    // on arrival.
                    checkSceneType = SceneType.LandscapeBasic;
                }

                // 戻り先として無効なシーンは戻れない
                if(IsValidSceneOnBack(checkSceneType))
                {
                    willGoScene = checkSceneType;
                    break;
                }
            }
        }

        // Passes false so the scene being left is not pushed again; otherwise back would bounce
        // between two scenes. MoveScene may still show the elite-exit confirm popup.
        MoveScene(willGoScene, false);
    }

    /// <summary>
    /// 現在のシーンから画面下部アイコンを押して「戻る」ことで移動する先をスタックから見つける際に使うシーン型かどうか
    /// </summary>
    public bool CheckSceneValidToBackByBackButton()
    {
        // Depends only on CurrentSceneType, not on the history: it returns false for the eight
        // listed scenes and true for any other.
        bool isValidSceneType =
                CurrentSceneType != SceneType.Persistent &&
                CurrentSceneType != SceneType.Title &&
                CurrentSceneType != SceneType.Update &&
                CurrentSceneType != SceneType.LandscapeLogin &&
                CurrentSceneType != SceneType.LandscapeRegisterAccount &&
                CurrentSceneType != SceneType.LandScapeNickName &&
                CurrentSceneType != SceneType.LandscapeBasic &&
                CurrentSceneType != SceneType.LandscapePartyBattle;

        return isValidSceneType;
    }

    /// <summary>
    /// シーンの移動を開始する
    /// </summary>
    private void StartMoveScene(SceneType sceneType, bool saveCurrentScene, Action onMoved, bool useScreenCaptureEffect, bool showLoadingMessage)
    {
        // The general popup is hidden before anything else so it does not stay over the
        // transition.
        PersistentScene.Static.HideGeneralPopup();

        lock (_prevSceneTypeList)       // 移動リクエストが同時に来てしまった場合などに同時に作動してしまうのを防ぐ為に lock
        {
            // Moving home clears the history whatever saveCurrentScene says. Otherwise the current
            // scene is moved to the newest position: history [A, B], current A, moving to C with
            // saving → [B, A].
            if (sceneType == SceneType.LandscapeBasic)
            {
                _prevSceneTypeList.Clear();
            }
            else if (saveCurrentScene && CurrentSceneType != SceneType.None)
            {
                // 始点のシーン型が最新の位置になるよう挿入しなおす
                _prevSceneTypeList.Remove(CurrentSceneType);
                _prevSceneTypeList.Add(CurrentSceneType);
            }
        }

        // CurrentSceneType still names the old scene during the coroutine and is updated only when
        // the load finishes.
        var prevSceneType = CurrentSceneType;
        CoroutineManager.StartCoroutine(MoveSceneCoroutine(prevSceneType, sceneType, onMoved, useScreenCaptureEffect, showLoadingMessage), false);     // 前のシーンについて破棄等の処理をして、新しいシーンのオブジェクトを取り込んでくる
    }

    private IEnumerator MoveSceneCoroutine(SceneType prevSceneType, SceneType sceneType, Action onMoved, bool useScreenCaptureEffect, bool showLoadingMessage)
    {
        // Set first so UpdateSceneMove cannot start a second move while this one runs.
        IsSceneMoving = true;

        DebugWrapper.Log("[MoveScene] START!! : " + sceneType);

        // Captured at the start and compared later with _prevDailyRefreshTime to detect a date
        // change.
        var currentTime = System.DateTime.Now;
        // With DisableServerRequest set, the content-switch check, tutorial start, exit request,
        // daily refresh check and preload are all skipped, and the move goes straight to teardown
        // and loading.
        if (PersistentScene.Static.DisableServerRequest == false)
        {
            // 遷移先のシーンが、サーバー側の機能制約によってリクエスト不能なものかどうか

            if (IsBlockableByContentsSwitch(sceneType))
            {
                // For scenes that can be blocked, the switch status is refreshed first; if the
                // scene is blocked, the move is redirected home and the history is cleared, and
                // the new sceneType then drives the preload, BGM choice and loading below.
                yield return CoroutineManager.StartCoroutine(PersistentScene.Static.ContentsSwitchStatusManager.RequestUpdateAndWait(), true);

                if (PersistentScene.Static.ContentsSwitchStatusManager.IsSceneBlocked(sceneType))
                {
                    // 制約されているシーンのため、ホームに遷移する
                    sceneType = SceneType.LandscapeBasic;

                    lock (_prevSceneTypeList)
                    {
                        _prevSceneTypeList.Clear();	// 移動履歴をクリアしておく
                    }
                }
                
            }
            else if (IsContentsSwitchUpdateNeeded(sceneType))
            {
                // 機能制約の状態更新のため情報更新
                yield return CoroutineManager.StartCoroutine(PersistentScene.Static.ContentsSwitchStatusManager.RequestUpdateAndWait(), true);
            }

            // 移動先のチュートリアル開始（シーンごとにチュートリアルが存在する、という構造）
            PersistentScene.Static.TutorialProcessor.StartTutorialBySceneType(sceneType);

            // シーン移動
            if (prevSceneType != sceneType)
            {
                // The exit step runs only when the scene actually changes; reloading the same
                // scene skips it.
                _currentProcess = null;
                _prevProcessSuccess = false;

                var exitProcessType = GetSceneExitProcessType(prevSceneType);
                switch (exitProcessType)
                {
                    case SceneExitProcessType.ExitEliteWait:
                        // RequestEliteWaitExit may set _prevProcessSuccess at once, for the
                        // deck-setting case, without a server call.
                        RequestEliteWaitExit(sceneType);
                        break;
                    default:
                        _prevProcessSuccess = true;
                        break;
                }

                // With no exit process, _prevProcessSuccess was already set true above, so no wait
                // is needed.
                if (exitProcessType != SceneExitProcessType.None)
                {
                    while (ServiceRequest.IsProgressing(_currentProcess))
                    {
                        yield return null;
                    }

                    // On failure the panels this move may have shown are hidden and IsSceneMoving
                    // is cleared; CurrentSceneType still names the old scene and nothing is
                    // unloaded.
                    if (_prevProcessSuccess == false)
                    {
                        DebugWrapper.Log("MoveScene Error(Exit) : " + sceneType + "|" + exitProcessType);

                        // 異常終了
                        if (useScreenCaptureEffect)
                        {
                            PersistentScene.Static.HideScreenCapturePanel(0.1f);
                        }

                        if (showLoadingMessage)
                        {
                            PersistentScene.Static.HideLoadingPanel();
                        }

                        IsSceneMoving = false;      //シーン移動を終了
                        yield break;
                    }

                    if (showLoadingMessage)
                    {
                        PersistentScene.Static.ShowLoadingPanel();
                    }
                }
            }

            // The same two fields are reused for the preload step, so they are reset after the
            // exit step.
            _currentProcess = null;
            _prevProcessSuccess = false;

            // Example: last refresh at 23:50 on one day, this move at 00:10 the next day → the
            // dates differ, the timestamp is updated and the flag is set; the server refresh
            // itself happens only on a move to LandscapeBasic, via RequestRefresh.
            if (currentTime.Date != _prevDailyRefreshTime.Date)
            {
                _prevDailyRefreshTime = currentTime;
                UserCardListRefreshRequest = true;
            }

            // Each Request* method stores its call in _currentProcess and sets _prevProcessSuccess
            // from its success callback; types that need no call set it directly.
            var prevProcessType = GetScenePrevProcessType(sceneType);
            switch (prevProcessType)
            {
                case ScenePrevProcessType.UserInfo:
                    RequestUserInfo();
                    break;
                case ScenePrevProcessType.Ranking:
                    RequestRankingInfo();
                    break;
                case ScenePrevProcessType.WorldBoss:
                    RequestWorldBossInfo();
                    break;
                case ScenePrevProcessType.Refresh:
                    RequestRefresh();
                    break;
                case ScenePrevProcessType.Gacha:
                    RequestCheckGachaState();
                    break;
                case ScenePrevProcessType.Recovery:
                    RequestRecovery();
                    break;
                case ScenePrevProcessType.EndlessArea:
                    RequestEndlessArea();
                    break;
                case ScenePrevProcessType.ChallengeArea:
                    RequestChallengeArea();
                    break;
                default:
                    _prevProcessSuccess = true;
                    break;
            }

            // Failure callbacks that leave _prevProcessSuccess false abort the move here;
            // RequestRefresh's failure callback sets it true, so a failed refresh does not block
            // going home.
            if (prevProcessType != ScenePrevProcessType.None)
            {
                while (ServiceRequest.IsProgressing(_currentProcess))
                {
                    yield return null;
                }

                if (_prevProcessSuccess == false)
                {
                    DebugWrapper.Log("MoveScene Error(Prev) : " + sceneType + "|" + prevProcessType);

                    // 異常終了
                    if (useScreenCaptureEffect)
                    {
                        PersistentScene.Static.HideScreenCapturePanel(0.1f);
                    }

                    if (showLoadingMessage)
                    {
                        PersistentScene.Static.HideLoadingPanel();
                    }

                    IsSceneMoving = false;      //シーン移動を終了
                    yield break;
                }

                if (showLoadingMessage)
                {
                    PersistentScene.Static.ShowLoadingPanel();
                }

            }
        }

        // BGMを切り替える必要あり判定
        var prevBgmGroupType = GetBgmGroupTypeBySceneType(prevSceneType);
        // The group is computed for both scenes before teardown, while UserInfoProcessInfo still
        // holds the values set for this move.
        var newBgmGroupType = GetBgmGroupTypeBySceneType(sceneType);

        DebugWrapper.Log("[MoveScene] BGM check : from [" + prevBgmGroupType + "] to [" + newBgmGroupType + "]");

        // Example: Basic (Lobby) → Inventory (Lobby) keeps the track; Basic → Gacha (Card) stops
        // it; a move into a None scene leaves the old music playing.
        bool needStopPrevBgm = (newBgmGroupType != SceneUiBgmGroupType.None) && (newBgmGroupType != prevBgmGroupType);

        // timeTracer logs the milliseconds since its previous call, while startTimeMs is kept for
        // the total logged at the end.
        var startTimeMs = (int)Shared.Helper.Time.ToTimeMs(System.DateTime.Now);
        var prevTimeMs = startTimeMs;
        Action<string> timeTracer = ( string tag ) =>
        {
            var now = (int)Shared.Helper.Time.ToTimeMs(System.DateTime.Now);
            var elapsed = now - prevTimeMs;
            prevTimeMs = now;
            DebugWrapper.Log( "[MoveScene] <" + tag + "> elapsed=" + elapsed + "ms");
        };

        // インジケータ隠す
        if (showLoadingMessage)
        {
            // The loading panel is hidden before the screen capture and shown again after it.
            PersistentScene.Static.HideLoadingPanel();
        }

        if (useScreenCaptureEffect)
        {
            // The capture is taken before the panel showing it is enabled, and the panel then
            // stays up through teardown and loading until HideScreenCapturePanel near the end.
            yield return CoroutineManager.StartCoroutine(PersistentScene.Static.ScreenCapturePanelComponent.CreateScreenCapture(), true);
            UIHelper.EnableGameObject(PersistentScene.Static.ScreenCapturePanel, true);

        }

        yield return null;          // 1F待ちを入れないとスクリーンキャプチャが撮影されない？
        
        timeTracer("SCREEN CAPTURE");

        if (showLoadingMessage)
        {
            PersistentScene.Static.ShowLoadingPanel();
        }
        
        // シーンを変えると消えてしまうのでBGMの停止→シーン削除→ロード
        if (needStopPrevBgm)
        {
            // Stopped before the old scene is destroyed, as the existing comment notes, and only
            // when the group changes to a non-None one.
            PersistentScene.Static.AudioManager.StopBgmClip(0.3f);      
        }
        
        // Scene-bound state held by the persistent scene is cleared here, before the old scene's
        // objects are destroyed.
        PersistentScene.Static.ClearStatObserver();

        PersistentScene.Static.ConvertedAssetContainer.ClearAsset();

        // 破棄するシーン内のAssetCacheをキャッシュする
        SaveCachedAsset(prevSceneType.ToString());
        
        // Effects, common UI and any open general, shop or card-detail popups are closed before
        // the root objects are destroyed.
        FXLoader.ClearFx();

        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
	
        if(PersistentScene.Static.GeneralPopupComponent != null && PersistentScene.Static.GeneralPopupComponent.IsPopupOn())
        {
            PersistentScene.Static.GeneralPopupComponent.Close(true);
        }

        if(PersistentScene.Static.ShopPopupComponent != null && PersistentScene.Static.ShopPopupComponent.IsPopupOn())
        {
            PersistentScene.Static.ShopPopupComponent.Close();
        }
		
        if(PersistentScene.Static.CardDetailComponent != null && PersistentScene.Static.CardDetailComponent.IsPopupOn())
        {
            PersistentScene.Static.CardDetailComponent.Close();
        }
		
        PersistentScene.Static.ScreenMarginPanel.SetActive(false);
        PersistentScene.Static.ScreenMarginPanel.SetActive(true);

        // The web socket is closed on every move, whatever the destination.
        PersistentScene.Static.WebSocketManager.CloseWebSocket();

        // Waits for the non-persistent roots to be destroyed before audio clips and unused assets
        // are released.
        yield return CoroutineManager.StartCoroutine(RemoveNonPersistentGameObject(), true);
        timeTracer("REMOVE NONPERSISTENT ASSETS");

        PersistentScene.Static.AudioClipContainer.ClearAudioClip();
        timeTracer("CLEAR AUDIO CLIP");

        // マテリアルがプリロード済みの状態でAssetBundleアンロードが実行されると
        // 再度呼び直しただけでは復旧されない
        if (sceneType != SceneType.LandscapePartyBattle)
        {
            // The cached material survives only when the destination is the party battle, per the
            // comment above about preloaded materials and bundle unloads.
            PersistentScene.CachedAssetbundleMaterial = null;
        }
        
        // シーンとして配置されていないことが分かりきっているリソースを破棄する
        yield return Resources.UnloadUnusedAssets();
        timeTracer("UNLOAD UNUSED ASSETS");

        // ガベージコレクション
        System.GC.Collect();
        timeTracer("GARGABE COLLECT");

        // シーン追加ロード
        AsyncOperation operation = Application.LoadLevelAdditiveAsync(sceneType.ToString());
        // Loaded additively so the persistent scene stays; the SceneType member name must match a
        // scene name in the build.
        yield return operation;
        timeTracer("LOAD LEVEL ADDITIVE");
	
        // シーン内のAssetCacheがあればロードする
        LoadCachedAsset();
		
        // 遷移先のシーンや画面等に対する、特殊な新事象の適用
        ApplyInGameEvent();

        // メインカメラ以外を停止
        PersistentScene.Static.DisableAllAudioListener();
        // Audio listeners are reset and the UI re-initialised after the new scene exists, so they
        // pick up its objects.
        PersistentScene.Static.AudioManager.ResetSfxVolumeFromUiRoot();

        PersistentScene.Static.InitUi();

        // A second unload frees assets left unreferenced by the newly loaded scene.
        yield return Resources.UnloadUnusedAssets();
        timeTracer("UNLOAD UNUSED ASSETS");

        yield return CoroutineManager.StartCoroutine(LoadSceneAssetBundles(), true);
        timeTracer("LOAD SCENE ASSETBUNDLES");

        // The destination is dropped from the history so it can never be its own back target.
        _prevSceneTypeList.Remove(sceneType); //シーン移動リストから移動先のシーンを削除する

        //シーンの準備完了まで待機
        ClientNormalTimeManager waitSceneReadyTimeManager = new ClientNormalTimeManager(10f);
        // The wait ends when the scene reports ready or the ClientNormalTimeManager built with 10f
        // stops reporting work in progress; with no BaseScene the loop is skipped.
        BaseScene baseScene = UnityEngine.Object.FindObjectOfType(typeof(BaseScene)) as BaseScene;
        while (baseScene != null && !baseScene.IsSceneReady() && waitSceneReadyTimeManager.CheckProcessNotEnd())
        {
            yield return null;
        }
        timeTracer("WAIT FOR BASE SCENE READY");

        //スクリーンキャプチャ
        if (useScreenCaptureEffect)
        {
            PersistentScene.Static.HideScreenCapturePanel(0.1f);
        }

        //ローディングパネル非表示
        if (showLoadingMessage)
        {
            PersistentScene.Static.HideLoadingPanel();
        }

        var endTimeMs = (int)Shared.Helper.Time.ToTimeMs(System.DateTime.Now);

        DebugWrapper.Log("[MoveScene] END!! : total elapsed=" + (endTimeMs - startTimeMs) + "ms / scenename : " + sceneType);

        // シーン情報更新
        CurrentSceneType = sceneType;
        // IsSceneMoving is cleared before onMoved runs, so the callback can request another move;
        // the cutscene wait and scene setup below run after this point.
        IsSceneMoving = false;      //シーン移動終了
        
        if (onMoved != null)
        {
            onMoved();
        }

        // シーンに復帰したことを示唆
        PersistentScene.Static.RegisterStatObserverNew(baseScene);

    	// Scene setup below waits until any cutscene started by the new scene is finished.
    	while (PersistentScene.Static.CutSceneProcessor.IsInProgress())		//カットシーンが終了するまで待機
        {
            yield return null;
        }

        // Screen lock, BGM, skip flag, fog and OnMoved are applied only when a BaseScene exists;
        // without one, _skipRequest stays set for the next move.
        if (baseScene != null)
        {
            ScreenlockByOption();

            // シーンのBgmが変更されるのであれば再生
            if (newBgmGroupType != SceneUiBgmGroupType.None)
            {
                // Only a non-None group changes the music; SetCommonBgm receives the group, not a
                // specific clip.
                PersistentScene.Static.AudioManager.SetCommonBgm(newBgmGroupType);
            }

            baseScene.SkipRequest = _skipRequest;
            _skipRequest = false;

            baseScene.ResetFog();       // シーンのフォグ設定をリセット
            baseScene.OnMoved();
        }
    }

    /// <summary>
    /// 破棄される直前のシーンのアセットキャッシュを保存する.
    /// </summary>
    private void SaveCachedAsset(string destroyingSceneName)
    {
        // Every AssetCacheComponent found, in any loaded scene, is added to the container under
        // the name of the scene being left.
        System.Object[] allComponents = UnityEngine.Object.FindObjectsOfType(typeof(AssetCacheComponent));
        foreach (AssetCacheComponent component in allComponents)
        {
            PersistentScene.Static.AssetCacheContainer.AddToCache(destroyingSceneName, component);
        }
    }

    /// <summary>
    /// Assetのキャッシュがあればキャッシュから復元する.
    /// </summary>
    private void LoadCachedAsset()
    {
        // Runs after the additive load, so components in the new scene are included, and Load is
        // called on each one found.
        System.Object[] allComponents = UnityEngine.Object.FindObjectsOfType(typeof(AssetCacheComponent));
        foreach (AssetCacheComponent component in allComponents)
        {
            component.Load();
        }
    }

    /// <summary>
    /// シーンに配置されるアセットバンドルをロードする
    /// </summary>
    private IEnumerator LoadSceneAssetBundles()
    {
        // On Windows there is no bundle conversion to wait for.
        if (PersistentScene.IsWindows)
        {
            yield break;
        }

        // ロード終了待機
        while (PersistentScene.Static.AssetbundleConverterContainer.IsDone() == false)
        {
            // Polls once per frame until the converter container reports done, then unloads all of
            // its bundles.
            yield return null;
        }
        
        PersistentScene.Static.AssetbundleConverterContainer.UnloadAll();
    }

    /// <summary>
    /// 永続シーン以外のゲームオブジェクトを破棄する
    /// </summary>
    private IEnumerator RemoveNonPersistentGameObject()
    {
        // Only parentless objects outside the persistent scene are collected, since destroying a
        // root also destroys its children; FindObjectsOfType returns active objects only.
        // DestroyImmediate is called with allowDestroyingAssets true.
        System.Object[] gameObjects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
        var rootGameObjectList = new List<GameObject>();        // 親を持たないオブジェクト　※親を持たないオブジェクトを消すと子オブジェクトも連鎖して消える
        foreach (GameObject foundObject in gameObjects)
        {
	        // PersistentSceneに属するオブジェクトは破棄しない
            if (PersistentScene.IsPersistentObject(foundObject))
            {
                continue;
            }
            if (foundObject.transform.parent == null)
            {
                rootGameObjectList.Add(foundObject);
            }
        }
        foreach (GameObject rootObject in rootGameObjectList)
        {
            UnityEngine.Object.DestroyImmediate(rootObject, true);
        }
        yield return null;
    }

    /// <summary>
    /// シーンを文字列から設定する
    /// </summary>
    public void SetCurrentSceneByString(string loadedLevelName)
    {
        // Parses Application.loadedLevelName as a SceneType; if the name is not a member,
        // Enum.Parse throws, the exception is swallowed and CurrentSceneType keeps its value.
        try
        {
            CurrentSceneType = (SceneType)Enum.Parse(typeof(SceneType), Application.loadedLevelName);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Destinations not listed here load without any preload wait.
    /// </summary>
    private ScenePrevProcessType GetScenePrevProcessType(SceneType targetSceneType)
    {
        switch (targetSceneType)
        {
            case SceneType.LandscapeUserInfo:
                return ScenePrevProcessType.UserInfo;

            case SceneType.LandscapeRanking:
                return ScenePrevProcessType.Ranking;

            case SceneType.LandscapeWorldBoss:
                return ScenePrevProcessType.WorldBoss;

            case SceneType.LandscapeBasic:
                return ScenePrevProcessType.Refresh;

            case SceneType.LandscapeGacha:
                return ScenePrevProcessType.Gacha;
			
            case SceneType.LandscapeRecovery:
                return ScenePrevProcessType.Recovery;
                
            case SceneType.LandscapeEndlessArea:
                return ScenePrevProcessType.EndlessArea;
            
            case SceneType.LandscapeChallengeArea:
                return ScenePrevProcessType.ChallengeArea;
			
            default:
                return ScenePrevProcessType.None;
        }
    }

    /// <summary>
    /// Only the party battle has an exit process, and only while BattleDataManager.RequestExitRoom
    /// is true; any other scene returns None.
    /// </summary>
    private SceneExitProcessType GetSceneExitProcessType(SceneType prevSceneType)
    {
        switch (prevSceneType)
        {
            case SceneType.LandscapePartyBattle:
                if (PersistentScene.Static.BattleDataManager.RequestExitRoom)
                {
                    return SceneExitProcessType.ExitEliteWait;
                }
                break;
        }

        return SceneExitProcessType.None;
    }

    /// <summary>
    /// The card list and party battle are never chosen as back targets by MoveToPrevScene; every
    /// other scene is accepted.
    /// </summary>
    private bool IsValidSceneOnBack(SceneType prevSceneType)
    {
        // 戻るボタンで戻ってはいけないシーン
        SceneType[] invalidScenes =
        {
            SceneType.LandscapeCardList,
            SceneType.LandscapePartyBattle,
        };

        if (invalidScenes.Contains(prevSceneType))
        {
            return false;
        }

        return true;
    }
	
    private void ApplyInGameEvent()
    {
        // Nothing particular
    }

    /// <summary>
    /// 機能制約で遷移できないかどうか。常に状態を確認してホームに強制遷移する
    /// </summary>
    private bool IsBlockableByContentsSwitch(SceneType sceneType)
    {
        // Only the endless and challenge areas are checked for blocking; the coroutine redirects
        // them home when they are blocked.
        switch (sceneType)
        {
            case SceneType.LandscapeEndlessArea:
            case SceneType.LandscapeChallengeArea:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// 機能制約の情報更新が必要かどうか
    /// </summary>
    /// <param name="sceneType"></param>
    /// <returns></returns>
    private bool IsContentsSwitchUpdateNeeded(SceneType sceneType)
    {
        // Home and the area list refresh the switch status on arrival but are never redirected.
        switch (sceneType)
        {
            case SceneType.LandscapeAreaList:
            case SceneType.LandscapeBasic:
                return true;

            default:
                return false;
        }
    }

    public SceneUiBgmGroupType GetBgmGroupTypeBySceneType(SceneType sceneType)
    {
        switch (sceneType)
        {
            case SceneType.LandscapeBasic:
            case SceneType.LandscapeInventory:
            case SceneType.LandscapeMission:
            case SceneType.LandscapeSelectAvatar:
                return SceneUiBgmGroupType.Lobby;
            
            case SceneType.LandscapeBattleSummon:   
            case SceneType.LandscapeRaidList:
            case SceneType.LandscapeWorldBoss:
            case SceneType.LandscapeEndlessArea:
            case SceneType.LandscapeChallengeArea:
                return SceneUiBgmGroupType.Engage;

            case SceneType.LandscapeFriend:
            case SceneType.LandscapeMailNew:
            case SceneType.LandscapeRanking:
            case SceneType.LandscapeRankingSummary:
            case SceneType.LandscapeGachaShow:
                return SceneUiBgmGroupType.Community;

            case SceneType.LandscapeUserInfo:
            {
                // Uses the ShowFriendInfo value set for this move, so it must be set before
                // MoveScene is called.
                return UserInfoProcessInfo.ShowFriendInfo ? SceneUiBgmGroupType.Community : SceneUiBgmGroupType.Lobby;
            }
            
            case SceneType.LandscapeCardCollection:
            case SceneType.LandscapeCardDetail:
            case SceneType.LandscapeCardList:
            case SceneType.LandscapeDeckSetting:
            case SceneType.LandscapeEnhance:
            case SceneType.LandscapeEvolve:
            case SceneType.LandscapeGacha:
            case SceneType.LandscapeAuctionGacha:
            case SceneType.LandscapeItemList:
            case SceneType.LandscapeRecovery:
            case SceneType.LandscapeRecoveryList:
            case SceneType.LandscapeSell:
            case SceneType.LandscapeCraftBreak:
            case SceneType.LandscapeCraftCreate:
            case SceneType.LandscapeCardStorage:
            case SceneType.LandscapeSynthesize:
                return SceneUiBgmGroupType.Card;

            default:
                return SceneUiBgmGroupType.None;
        }
    }

    /// <summary>
    /// Leaving for deck setting with DeckSettingOnEliteWait set succeeds without a server call and
    /// leaves _currentProcess null. Otherwise the exit call runs: success clears RequestExitRoom,
    /// while both failure branches leave _prevProcessSuccess false, so the move is aborted.
    /// </summary>
    private void RequestEliteWaitExit(SceneType targetSceneType)
    {
        if (targetSceneType == SceneType.LandscapeDeckSetting && DeckSettingOnEliteWait)
        {
            _prevProcessSuccess = true;
            return;
        }

        _currentProcess = PersistentScene.RequestToBattleServer<Shared.BattleEliteExit.Request, Shared.BattleEliteExit.Response>
        (
            null,
            (response) =>
            {
                _prevProcessSuccess = true;

                // イライトバトル待機部屋を抜けました.
                PersistentScene.Static.BattleDataManager.RequestExitRoom = false;
            },
            (response) =>
            {
                if (response.ErrorCode == Shared.BattleEliteExit.ErrorCode.OtherBattle)
                {
                    // An OtherBattle error hands the returned host info to BattleDataManager with
                    // the current deck number instead of showing a popup.
                    PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true);
                }
                else
                {
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }
    
    /// <summary>
    /// Static variant not tied to a running move: on success it clears RequestExitRoom first, so
    /// GetSceneExitProcessType then returns None and the following MoveToPrevScene neither shows
    /// the confirm popup nor sends the exit request again.
    /// </summary>
    public static void RequestEliteWaitExitForce()
    {
        PersistentScene.RequestToBattleServer<Shared.BattleEliteExit.Request, Shared.BattleEliteExit.Response>
        (
            null,
            (response) =>
            {
                PersistentScene.Static.BattleDataManager.RequestExitRoom = false;
                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
            },
            (response) =>
            {
                if (response.ErrorCode == Shared.BattleEliteExit.ErrorCode.OtherBattle)
                {
                    PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true);
                }
                else
                {
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }
    
    /// <summary>
    /// Friend mode requests details for UserInfoProcessInfo.LoginId and stores them in
    /// FriendInfoDetail; otherwise the player's own info is fetched and only the booster totals are
    /// kept.
    /// </summary>
    private void RequestUserInfo()
    {
        if (UserInfoProcessInfo.ShowFriendInfo)
        {
            var request = new Shared.FriendInfoDetail.Request
            {
                FriendId = UserInfoProcessInfo.LoginId,
            };

            _currentProcess = PersistentScene.RequestToServer<Shared.FriendInfoDetail.Request, Shared.FriendInfoDetail.Response>
            (
                request,
                (response) =>
                {
                    _prevProcessSuccess = true;
                    UserInfoProcessInfo.FriendInfoDetail = response.FriendInfo;
                },
                (response) =>
                {
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message);
                },
                PersistentScene.RequestToServerArgs.HideErrorPanel
            );
        }
        else
        {
            _currentProcess = PersistentScene.RequestToServer<Shared.MyInfoDetail.Request, Shared.MyInfoDetail.Response>
            (
                null,
                (response) =>
                {
                    _prevProcessSuccess = true;
                    PersistentScene.Static.BoosterTotalInfo = new BoosterTotalInfo(response.BoosterInfos);
                },
                (response) =>
                {
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message);
                },
                PersistentScene.RequestToServerArgs.HideErrorPanel
            );
        }
    }

    //!< ランキングキー一覧を取得する
    private void RequestRankingInfo()
    {
        // Only the world-boss ranking needs its key list fetched; any other ranking type succeeds
        // at once.
        var rankingType = PersistentScene.Static.RankSceneContext.RankingType;
        switch (rankingType)
        {
            case RankScene.RankingType.Worldboss:
            {
                _currentProcess = PersistentScene.RequestToServer<Shared.GetWorldBossRankKeyList.Request, Shared.GetWorldBossRankKeyList.Response>
                (
                    null,
                    (response) =>
                    {
                        _prevProcessSuccess = true;
                        
                        RankingProcessInfo.RankKeyDataList.Clear();
                        RankingProcessInfo.RankKeyDataList.AddRange(response.RankKeyDatas);
                    },
                    (response) =>
                    {
                        var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                        PersistentScene.Static.ShowErrorPopup(message);
                    },
                    PersistentScene.RequestToServerArgs.HideErrorPanel
                );
            }
                break;

            default:
                _prevProcessSuccess = true;
                break;
        }
    }

    //!< ワールドボス情報を取得する
    private void RequestWorldBossInfo()
    {
        // During the tutorial DisableServerRequest is cleared so this request is sent, then set
        // back to true once the call is issued, whatever its value was before.
        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = false;
        }

        _currentProcess = PersistentScene.RequestToServer<Shared.BattleWorldBossInfo.Request, Shared.BattleWorldBossInfo.Response>
        (
            null,
            (response) =>
            {
                _prevProcessSuccess = true;
                
                WorldBossProcessInfo.BattleDataWorldBoss.Sync(response.WorldBossData);
                WorldBossProcessInfo.Point = response.Point;
                WorldBossProcessInfo.DailyRank = response.DailyRank;
                WorldBossProcessInfo.SeasonRank = response.SeasonRank;
                WorldBossProcessInfo.CashAttackCount = response.CashAttackCount;
                WorldBossProcessInfo.CashItemCost = response.CashItemCost;
                WorldBossProcessInfo.BuffItems.Clear();
                if (response.BuffItems != null)
                {
                    WorldBossProcessInfo.BuffItems.AddRange(response.BuffItems);
                }
            },
            (response) =>
            {
                var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                // On failure the move is aborted and, once the popup closes, a move home is
                // requested.
                PersistentScene.Static.ShowErrorPopup(message, () =>
                {
                    MoveToHomeScene(false);
                });
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );

        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = true;
        }
    }
    
    //!< カードと所持アイテムおよび特殊クエストとイベントミッションの状態を再取得する
    private void RequestRefresh()
    {
        // Without a pending refresh this step succeeds at once, so most moves home make no server
        // call.
        if (!UserCardListRefreshRequest)
        {
            _prevProcessSuccess = true;
            return;     //!< リフレッシュ不要
        }

        _currentProcess = PersistentScene.RequestToServer<Shared.CardRefresh.Request, Shared.CardRefresh.Response>
        (
            null,
            (response) =>
            {
                // The flag is cleared only here, so a failed refresh is retried on the next move
                // home.
                UserCardListRefreshRequest = false;
                _prevProcessSuccess = true;

                // カードコレクション情報の更新.
                PersistentScene.Static.CardCollectionBitmap.Reset(response.CardCollections);

                // カード一覧情報更新
                PersistentScene.Static.UserCardInfoList.ClearInfoList();
                foreach (UserCardInfo userCardInfo in response.UserCardInfos)
                {
                    PersistentScene.Static.UserCardInfoList.AddInfo(userCardInfo);
                }

                // 装備中のカードスロット情報更新.
                PersistentScene.Static.UserCardDeckManager.Clear();
                // Deck i in the response sets the active and passive slot indices of deck slot i.
                for (var i = 0; i < response.CardDeckInfos.Length; i++)
                {
                    CardDeckInfo cardDeckInfo = response.CardDeckInfos[i];
                    PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(i, cardDeckInfo.ActiveIndices);
                    PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(i, cardDeckInfo.PassiveIndices);
                }

                // トークン数情報更新.
                if (response.TokenItemData != null)
                {
                    PersistentScene.Static.UserItemInfoList.AddInfo(response.TokenItemData);
                    PersistentScene.Static.TokenItemNumber = response.TokenItemData.Number;
                }
                else
                {
                    PersistentScene.Static.TokenItemNumber = 0;
                }

                PersistentScene.Static.UserItemInfoList.ClearInfoList();
                foreach (UserItemData userItemData in response.UserItemDatas)
                {
                    PersistentScene.Static.UserItemInfoList.AddInfo(userItemData);
                }

                // Boost card data is cleared and then filled from the episode, season and point
                // cards of this response.
                PersistentScene.Static.BoostCardManager.Clear();

                PersistentScene.Static.BoostCardManager.SetBoostCardData(response.EpisodeCard);

                PersistentScene.Static.BoostCardManager.SetBoostCardData(response.SeasonCard);

                PersistentScene.Static.BoostCardManager.SetPointCardData(response.PointPlusCard, response.PointCard);

                PersistentScene.Static.AccountInfo.EmblemIndex = response.EmblemIndex;
                PersistentScene.Static.SeasonId = response.SeasonId;
                PersistentScene.Static.MissionEventId = response.MissionEventId;

                // Runs last, after the deck slots have been rebuilt above.
                PersistentScene.Static.UpdateCachingCardFromCurrentDeck();
            },
            response =>
            {
                // Failure still counts as success so going home is never blocked by a refresh
                // error; the cached card data stays as it was.
                _prevProcessSuccess = true;
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }

    /// <summary>
    /// No failure callback is given, so a failed call leaves _prevProcessSuccess false and the move
    /// to the gacha scene is aborted.
    /// </summary>
    private void RequestCheckGachaState()
    {
        _currentProcess = PersistentScene.RequestToServer<Shared.CheckGachaState.Request, Shared.CheckGachaState.Response>
        (
            null,
            (response) =>
            {
                //  成功時.
                _prevProcessSuccess = true;

                PersistentScene.Static.SetStat(StatType.Cash, response.Cash);
                PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);
                PersistentScene.Static.UserItemInfoList.AddInfo(response.TicketItem);

                PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
                PersistentScene.Static.SetStat(StatType.Vp, response.Vp);
            },
            null,
            PersistentScene.RequestToServerArgs.None
        );
    }

    private void RequestRecovery()
    {
        var request = new Shared.GetEggInfo.Request
        {
            TargetId = PersistentScene.Static.AccountInfo.LoginId,
        };

        _currentProcess = PersistentScene.RequestToServer<Shared.GetEggInfo.Request, Shared.GetEggInfo.Response>
        (
            request,
            (response) =>
            {
                //  成功時.
                _prevProcessSuccess = true;

                // The egg list is emptied before refilling; a null EggDatas leaves it empty.
                PersistentScene.Static.UserEggDataList.ClearInfoList();
                
                if (response.EggDatas != null)
                {
                    foreach (var eggData in response.EggDatas)
                    {
                        PersistentScene.Static.UserEggDataList.AddInfo(eggData);
                    }
                }
            },
            null,
            PersistentScene.RequestToServerArgs.None
        );
    }
    
    private void RequestEndlessArea()
    {
        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = false;
        }

        // RequestNextArea is read into the request and reset before the call, so it is consumed
        // even if the call fails.
        var request = new Shared.EndlessArea.Request
        {
            LoginId = PersistentScene.Static.AccountInfo.LoginId,
            Next = PersistentScene.Static.EndlessAreaContext.RequestNextArea,
        };

        PersistentScene.Static.EndlessAreaContext.RequestNextArea = false;

        _currentProcess = PersistentScene.RequestToServer<Shared.EndlessArea.Request, Shared.EndlessArea.Response>
        (
            request,
            (response) =>
            {
                // Both callbacks reset the context first; on success it is then refilled and any
                // messages are appended.
                PersistentScene.Static.EndlessAreaContext.Reset();
                PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo = response.LevelInfo;
                PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo = response.UserInfo;
                PersistentScene.Static.EndlessAreaContext.RecoverCost = response.RecoverCost;

                if (response.Message != null)
                {
                    PersistentScene.Static.EndlessAreaContext.MessageList.AddRange(response.Message);
                }

                _prevProcessSuccess = true;
            },
            (response) =>
            {
                PersistentScene.Static.EndlessAreaContext.Reset();

                var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message);
            },
                PersistentScene.RequestToServerArgs.None
        );

        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = true;
        }
    }
    
    private void RequestChallengeArea()
    {
        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = false;
        }

        // The mission index comes from BattleDataManager, and the returned mission data is stored
        // back there on success.
        var request = new Shared.BattleChallengeInfo.Request
        {
            LoginId = PersistentScene.Static.AccountInfo.LoginId,
            Index = PersistentScene.Static.BattleDataManager.ChallengeMissionIndex,
        };

        _currentProcess = PersistentScene.RequestToServer<Shared.BattleChallengeInfo.Request, Shared.BattleChallengeInfo.Response>
        (
            request,
            response =>
            {
                PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData = response.MissionData;
                _prevProcessSuccess = true;
            },
            (response) =>
            {
                var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message);
            },
                PersistentScene.RequestToServerArgs.None
        );

        if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            PersistentScene.Static.DisableServerRequest = true;
        }
    }


    //シーン状態に関する取得
    public SceneType CurrentSceneType { get; set; }
    public bool IsSceneMoving { get; set; }
    /// <summary>
    /// True only between a request being registered and UpdateSceneMove starting it; during the
    /// move itself this reads false and IsSceneMoving reads true.
    /// </summary>
    public bool IsSceneMovingReserved
    {
        get
        {
            return _requestedSceneType != SceneType.None;
        }
    }


    //オートプロセス状態取得
    //!< 次回ゲーム終了まで保持するためSceneMoveManagerのメンバとして確保しています
    public void SetAutoProcessEnabled(bool enabled)
    {
        // The screen stays awake if either the option or auto processing asks for it: option off
        // and enabled true → NeverSleep; both off → SystemSetting.
        Screen.sleepTimeout = (OptionScene.OptionData.Screenlock || enabled) ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
        _autoProcessEnable = enabled;
    }
    public bool GetAutoProcessEnabled()
    {
        return _autoProcessEnable;
    }
}
