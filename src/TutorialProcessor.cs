/*
 * Runs tutorial sequences, and the idle speech shown on the update screen, through a
 * TutorialComponent. A sequence id carries a group index (TutorialSequence.GetGroupIndex and
 * ToSequenceId). ProcessTutorialCoroutine plays one sequence's dialog, and the component's
 * single-use OnComplete then calls OnComplete(int), which plays the next sequence, moves to
 * another group of the same scene type, or ends the chain and reports the group to the server.
 * While a tutorial panel is shown, server requests are disabled through
 * PersistentScene.Static.DisableServerRequest, and hiding the panel enables them again. The start
 * methods use the component and managers stored by Init. Holding the input blocker during a group
 * other than the opening one offers a skip popup.
 */
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Tutorial.CompleteTutorial;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TutorialProcessor : IClientEventListner
{
    /// <summary>
    /// Group 1 is the opening tutorial: its progress is stored in local options rather than
    /// reported to the server, and it cannot be skipped.
    /// </summary>
    public const int OpeningTutorialGroupId = 1;
    /// <summary>
    /// Snapshot that RefreshClientData clones back into PersistentScene and then clears; null means
    /// there is nothing to restore.
    /// </summary>
    public UserItemInfoList SavedUserItemInfoList;
    public AccountInfo SavedAccountInfo;
    private readonly SpeakDataContainer _speakDataContainer;
    private TutorialSequenceManager _tutorialSequenceManager;
    private UpdateSpeakDataManager _updateSpeakDataManager;
    private TutorialComponent _tutorialComponent;
    /// <summary>
    /// Set by StopUpdateSpeak and read when the current update speech ends, so the loop stops only
    /// after the speech in progress.
    /// </summary>
    private bool _stopUpdateSpeakRequested;
    /// <summary>
    /// Index of the last update speech played, used to avoid picking the same entry twice in a row.
    /// </summary>
    private int _lastUpdateSpeakId;
    /// <summary>
    /// Sequence being played; read by the skip popup and by the OnComplete closure.
    /// </summary>
    private int _currentSequenceId;

    public TutorialProcessor()
    {
        _speakDataContainer = new SpeakDataContainer();
        ClientZoneSpeakDataManager.InitSpeakDataCommand(_speakDataContainer);
    }

    #region values
    public static int TutorialEndSeq = 12001;

    #endregion

    /// <summary>
    /// Yields nothing, so client events do not drive the tutorial through this listener.
    /// </summary>
    IEnumerator IClientEventListner.OnClientEvent(ClientEventType eventType, IClientEventData eventData, AccountInfo accountInfo)
    {
        yield break;
    }

    public bool IsInTutorial { get; private set; }
    public bool IsInOpeningTutorial { get; private set; }
    public bool IsUpdateSpeaking { get; private set; }

    /// <summary>
    /// Must run before the start methods. It also hides the panel, which enables server requests
    /// again and clears the IsIn flags.
    /// </summary>
    public void Init(TutorialComponent tutorialComponent, TutorialSequenceManager tutorialSequenceManager, UpdateSpeakDataManager updateSpeakDataManager)
    {
        _tutorialComponent = tutorialComponent;
        _tutorialSequenceManager = tutorialSequenceManager;
        _updateSpeakDataManager = updateSpeakDataManager;
        ShowTutorialPanel(false);
    }

    private bool IsOpeningTutorial(int tutorialSequenceId)
    {
        return TutorialSequence.GetGroupIndex(tutorialSequenceId) == OpeningTutorialGroupId;
    }

    /// <summary>
    /// Decides whether the opening group runs and where it starts. A forced group of 1 always
    /// starts at its first sequence. Otherwise a stored finished flag returns false, a stored last
    /// sequence of 0 starts from the beginning, and any other value resumes after that sequence.
    /// Returns whether a coroutine was started. Example: with no finished flag and OpeningTutorial
    /// at 0, play starts at ToSequenceId(1).
    /// </summary>
    public bool StartOpeningTutorial()
    {
        HideSpeakPanel();
        if (PersistentScene.Static.ForceTutorialGroup == OpeningTutorialGroupId)
        {
            IsInOpeningTutorial = true;
            CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(TutorialSequence.ToSequenceId(OpeningTutorialGroupId)));
            return true;
        }
        var requestFinished = PersistentScene.Static.Option.GetValueInt("OpeningTutorialCompleted") > 0;
        if (requestFinished)
        {
            IsInOpeningTutorial = false;
            return false;
        }
        var completedSeqId = PersistentScene.Static.Option.GetValueInt("OpeningTutorial");
        if (completedSeqId == 0)
        {
            IsInOpeningTutorial = true;
            CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(TutorialSequence.ToSequenceId(OpeningTutorialGroupId)));
            return true;
        }
        //加载保存的强制函数数据，处理，开始强制新手引导流程
        else
        {
            // Passes true here and false in OnComplete; a result of 0 or less means no later
            // sequence, so the opening counts as done.
            var nextSeqId = _tutorialSequenceManager.GetNextSequenceId(completedSeqId, true);
            if (nextSeqId <= 0)
            {
                IsInOpeningTutorial = false;
                return false;
            }
            else
            {
                IsInOpeningTutorial = true;
                CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(nextSeqId));
                return true;
            }
        }
    }

    /// <summary>
    /// A forced group other than the opening one takes priority and starts at its first sequence if
    /// that sequence exists. Otherwise the first unfinished group of the basic landscape scene is
    /// tried. If a forced group's first sequence is missing, this returns false without trying the
    /// scene-type path.
    /// </summary>
    public bool StartLobbyTutorial()
    {
        var accountInfo = PersistentScene.Static.AccountInfo;

        if (accountInfo == null)
            return false;

        //强制剧情开启关卡
        if (PersistentScene.Static.ForceTutorialGroup > 0 && PersistentScene.Static.ForceTutorialGroup != OpeningTutorialGroupId)
        {
            var nextGroupId = PersistentScene.Static.ForceTutorialGroup;
            var firstSeqId = TutorialSequence.ToSequenceId(nextGroupId);
            var firstSeq = PersistentScene.Static.TutorialSequenceManager.GetSequenceData(firstSeqId);
            // 前置条件判断
            if (firstSeq != null)
            {
                OnSceneChanged();
                CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(firstSeqId));
                return true;
            }

        }
        else if (StartTutorialBySceneType(SceneType.LandscapeBasic))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts the first unfinished group listed for the scene type. The scene is prepared by
    /// OnSceneChanged before the coroutine starts, and only when that group's first sequence is
    /// found.
    /// </summary>
    public bool StartTutorialBySceneType(SceneType sceneType)
    {
        var accountInfo = PersistentScene.Static.AccountInfo;

        if (accountInfo == null)
            return false;
        //根据场景类型找出此场景已完成剧情和没有完成的剧情
        var groupIndexList = PersistentScene.Static.TutorialSequenceManager.GetGroupIndexList(sceneType);
        // Groups are checked in list order and the first one not done is used; if all are done,
        // nextGroupId stays 0 and that id is looked up like any other.
        if (groupIndexList.Count == 0)
        {
            return false;
        }
        var nextGroupId = 0;
        for(var i = 0; i < groupIndexList.Count; i++)
        {
            if (!PersistentScene.Static.TutorialSequenceManager.IsTutorialDone(groupIndexList[i]))
            {
                nextGroupId = groupIndexList[i];
                break;
            }
        }
        var firstSeqId = TutorialSequence.ToSequenceId(nextGroupId);
        var firstSeq = PersistentScene.Static.TutorialSequenceManager.GetSequenceData(firstSeqId);
        // 前置条件判断
        if (firstSeq != null)
        {
            OnSceneChanged();
            CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(firstSeqId));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Prepares whichever scene is loaded. The home scene hides its alert marks. A party battle
    /// scene gets a TutorialBattleComponent, is marked as started, and has a ready processor
    /// queued. Any popup controller found is deactivated in either case.
    /// </summary>
    public void OnSceneChanged()
    {
        var scene = UnityEngine.Object.FindObjectOfType(typeof(BaseScene)) as BaseScene;
        if (scene != null)
        {
            if (scene is HomeScene)
            {
                // Home 화면에 버튼들의 느낌표 숨기기
                var homeScene = scene as HomeScene;
                homeScene.HideAllAlert();
            }
            else if (scene is PartyBattleScene)
            {
                // 전투씬에서는 튜토리얼용 Battle컴포넌트로 대체한다.
                var battleScene = scene as PartyBattleScene;
                battleScene.gameObject.AddComponent<TutorialBattleComponent>();

                PersistentScene.Static.BattleDataManager.Started = true;
                battleScene.AddSequencedProcessor(new BattleShowReadyProcessor
                {
                    Scene = battleScene
                });
            }
        }

        var popupController = UnityEngine.Object.FindObjectOfType(typeof(PopupUIController)) as PopupUIController;
        if (popupController != null)
            UIHelper.EnableGameObject(popupController, false);
    }

    private void HideSpeakPanel()
    {
        _tutorialComponent.SpeakProcessorManager.Hide(true);
    }

    /// <summary>
    /// Reports a finished or skipped group. Returns early without a logged-in account or when the
    /// group is already done. On success or AlreadyCompleted the result is stored in
    /// TutorialClearDatas; a skip stores it for every group of the scene type of the group's first
    /// sequence, not only this one. Reward items in the response are added whatever the error code.
    /// </summary>
    public void RequestTutorialComplete(int sequenceId, TutorialResult result)
    {
        var seqGroupIndex = TutorialSequence.GetGroupIndex(sequenceId);
        if (PersistentScene.Static.AccountInfo == null)
            return;

        if (string.IsNullOrEmpty(PersistentScene.Static.AccountInfo.LoginId))
            return;

        if (PersistentScene.Static.TutorialSequenceManager.IsTutorialDone(seqGroupIndex))
        {
            DebugWrapper.LogWarning("Already completed tutorialGroup : " + seqGroupIndex);
            return;
        }

        var request = new Request
        {
            SeqGroupIndex = seqGroupIndex,
            TutorialResult = (int)result,
        };

        DebugWrapper.Log("Tutorial completed: " + seqGroupIndex);
        DebugWrapper.Log("Request save tutorial progressing : " + seqGroupIndex);

        // Server requests are enabled only around this call, and the previous flag value is put
        // back right after it.
        var temp = PersistentScene.Static.DisableServerRequest;
        PersistentScene.Static.DisableServerRequest = false;

        PersistentScene.RequestToServer<Request, Response>(request,
            response =>
            {
                if (response.ErrorCode == ErrorCode.None || response.ErrorCode == ErrorCode.AlreadyCompleted)
                {
                    //是否跳过
                    if (result == TutorialResult.Skiped)
                    {
                        var seqData = PersistentScene.Static.TutorialSequenceManager.GetSequenceData(TutorialSequence.ToSequenceId(seqGroupIndex));
                        var skipGroupIdList = PersistentScene.Static.TutorialSequenceManager.GetGroupIndexList(seqData.SceneType);

                        foreach(var groupIndex in skipGroupIdList)
                        {
                            AddToDictionary(PersistentScene.Static.TutorialClearDatas, groupIndex, (int)result);
                        }
                    }
                    else
                    {
                        AddToDictionary(PersistentScene.Static.TutorialClearDatas, seqGroupIndex, (int)result);
                    }
                }
                if (response.RewardItemData != null)
                {
                    PersistentScene.Static.UserItemInfoList.AddInfo(response.RewardItemData);
                }
            }, null);

        PersistentScene.Static.DisableServerRequest = temp;
    }

    /// <summary>
    /// Inserts or overwrites, so a later result for the same group replaces the earlier one.
    /// </summary>
    private void AddToDictionary<T1, T2>(Dictionary<T1, T2> dic, T1 key, T2 value)
    {
        if (dic.ContainsKey(key))
        {
            dic[key] = value;
        }
        else
        {
            dic.Add(key, value);
        }
    }

    /// <summary>
    /// Plays one sequence. A lookup that finds no sequence means the chain has ended: the panel
    /// hides and a loaded home scene is started up. Otherwise the coroutine disables server
    /// requests, waits for the UI camera, and sets OnComplete so the end of the dialog advances
    /// from the current sequence.
    /// </summary>
    private IEnumerator ProcessTutorialCoroutine(int sequenceId)
    {
        DebugWrapper.Log("Start tutorial : id=" + sequenceId);

        _currentSequenceId = sequenceId;

        #region 컴포넌트 체크
        if (_tutorialComponent == null || _tutorialSequenceManager == null)
        {
            DebugWrapper.LogError("Component error!!");
            ShowTutorialPanel(false);
            yield break;
        }
        #endregion

        var tutorialSequence = _tutorialSequenceManager.GetSequenceData(_currentSequenceId);

        #region null 체크
        if (tutorialSequence == null)
        {
            DebugWrapper.Log("Tutorial finished : id=" + _currentSequenceId);
            ShowTutorialPanel(false);
            InitSceneIfHomeScene();
            yield break;
        }
        #endregion
        // Set once a sequence is found; it stays set across the chain of sequences until
        // ShowTutorialPanel(false) clears it.
        PersistentScene.Static.DisableServerRequest = true;
        IsInTutorial = true;

        Camera uiCamera = null;
        // Always yields at least one frame before checking, and keeps looping until the SceneUI
        // layer has a camera.
        while (uiCamera == null)
        {
            yield return null;
            uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("SceneUI"));
        }
        // The closure reads _currentSequenceId when it runs, not when it is created, so it
        // completes whichever sequence is current at that moment.
        _tutorialComponent.OnComplete = () => OnComplete(_currentSequenceId);

        #region 튜토리얼 시퀀스 시작
        // A dialog that parses to null starts nothing and leaves OnComplete set, so the chain
        // waits. An empty dialog completes at once; clearing OnComplete after the call is
        // harmless, because a coroutine started from the call only sets its own callback after at
        // least one frame.
        if (!string.IsNullOrEmpty(tutorialSequence.Dialog))
        {
            var speakDataArray = _speakDataContainer.CreateZoneSpeakDataFromString(tutorialSequence.Dialog);

            if (speakDataArray != null)
            {
                ShowTutorialPanel(true);
                _tutorialComponent.SpeakProcessorManager.OnHoldSpeak = OnHoldTutorialSpeak;
                _tutorialComponent.OnHoldFocusArea = OnHoldTutorialSpeak;
                _tutorialComponent.StartSpeak(speakDataArray, false, null);
            }
        }
        else
        {
            DebugWrapper.LogWarning("Empty tutorial contents : " + tutorialSequence);
            _tutorialComponent.OnComplete.Invoke();
            _tutorialComponent.OnComplete = null;
        }
        #endregion
    }

    /// <summary>
    /// Reloads card collections, the card list and the deck slots from the server, then updates the
    /// cached deck cards. onRefreshed runs after success and after failure, and no error panel is
    /// shown.
    /// </summary>
    private static void RequestRefreshUserInfo(Action onRefreshed = null)
    {
        PersistentScene.RequestToServer<Shared.CardRefresh.Request, Shared.CardRefresh.Response>(
            null,
            response =>
            {
                //call back those are related to card list
                PersistentScene.Static.CardCollectionBitmap.Reset(response.CardCollections);
                PersistentScene.Static.UserCardInfoList.ClearInfoList();
                foreach (var userCardInfo in response.UserCardInfos)
                {
                    PersistentScene.Static.UserCardInfoList.AddInfo(userCardInfo);
                }
                PersistentScene.Static.UserCardDeckManager.Clear();
                for (int i = 0; i < response.CardDeckInfos.Length; i++)
                {
                    var cardDeckInfo = response.CardDeckInfos[i];
                    PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(i, cardDeckInfo.ActiveIndices);
                    PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(i, cardDeckInfo.PassiveIndices);
                }
                PersistentScene.Static.UpdateCachingCardFromCurrentDeck();
                if (onRefreshed != null)
                    onRefreshed();
            },
            response =>
            {
                if (onRefreshed != null)
                    onRefreshed();
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Chooses what follows a finished sequence. Within the same group, the next sequence plays. At
    /// a group change the panel hides. The opening group only sets a local option. Any other group
    /// is reported and user data refreshed, then play continues in the next group if its first
    /// sequence has the same non-empty scene type; otherwise in the first higher-indexed group of
    /// this scene type; otherwise the home scene starts.
    /// </summary>
    private void OnComplete(int sequenceId)
    {
        DebugWrapper.Log("Tutorial completed by scene: " + sequenceId);

        var nextSeqId = PersistentScene.Static.TutorialSequenceManager.GetNextSequenceId(sequenceId, false);
        var currentGropIndex = TutorialSequence.GetGroupIndex(sequenceId);
        var nextGroupIndex = TutorialSequence.GetGroupIndex(nextSeqId);
        #region 下一剧情组是否等于当前剧情组
        if (currentGropIndex != nextGroupIndex)
        {
            ShowTutorialPanel(false);
            if (currentGropIndex == OpeningTutorialGroupId)
            {
                // StartOpeningTutorial reads this option and skips the opening from then on.
                PersistentScene.Static.Option.SetValue("OpeningTutorialCompleted", 1);
            }
            else
            {
                RequestTutorialComplete(sequenceId, TutorialResult.Completed);
                RequestRefreshUserInfo();
                
                //重新初始化下一剧情组
                var firstSeq = PersistentScene.Static.TutorialSequenceManager.GetSequenceData(TutorialSequence.ToSequenceId(currentGropIndex));
                var nextSeq = PersistentScene.Static.TutorialSequenceManager.GetSequenceData(TutorialSequence.ToSequenceId(nextGroupIndex));
                #region 当前剧情组和下一剧情组的场景类型相同
                // The scene types are compared through each group's first sequence. An empty scene
                // type matches neither branch, so nothing further starts.
                if (nextSeq != null && firstSeq.SceneType == nextSeq.SceneType && firstSeq.SceneType != string.Empty)
                {
                    _tutorialComponent.OnComplete = null;
                    CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(nextSeqId));
                }
                #endregion
                #region 当前剧情组和下一剧情组的场景类型不同
                else if (firstSeq.SceneType != string.Empty) {
                    //根据剧情组类型从剧情管理器找出属于此类场景的所有剧情组id列表
                    var groupIdList = PersistentScene.Static.TutorialSequenceManager.GetGroupIndexList(firstSeq.SceneType);
                    var newGroupIndex = currentGropIndex;
                    // Takes the first listed group greater than the current one. Example: after
                    // group 3 with groups [2,3,5], play jumps to ToSequenceId(5, 1); if none is
                    // greater, newGroupIndex stays at the current group.
                    for (var i = 0; i < groupIdList.Count; i++)
                    {
                        if (currentGropIndex < groupIdList[i])
                        {
                            newGroupIndex = groupIdList[i];
                            break;
                        }
                    }
                    if (newGroupIndex != currentGropIndex)
                    {
                        _tutorialComponent.OnComplete = null;
                        var firstSequenceSeq = TutorialSequence.ToSequenceId(newGroupIndex, 1);
                        CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(firstSequenceSeq));
                    }
                    else
                    {
                        InitSceneIfHomeScene();
                    }
                }
                #endregion
            }
        }
        #endregion
        #region 否则继续
        else
        {
            // Cleared before the next coroutine starts; that coroutine sets a fresh callback.
            _tutorialComponent.OnComplete = null;
            
            CoroutineManager.StartCoroutine(ProcessTutorialCoroutine(nextSeqId));
        }
        #endregion
    }

    /// <summary>
    /// Puts the saved account and item snapshots back as clones and drops the saved references, so
    /// a second call does nothing.
    /// </summary>
    public void RefreshClientData()
    {
        if (SavedAccountInfo != null)
        {
            PersistentScene.Static.SetAccountInfo(SavedAccountInfo.Clone());
            SavedAccountInfo = null;
        }
        if (SavedUserItemInfoList != null)
        {
            PersistentScene.Static.UserItemInfoList = SavedUserItemInfoList.Clone();
            SavedUserItemInfoList = null;
        }
    }

    /// <summary>
    /// Server requests are enabled first. Then all speech stops, any pending completion callback is
    /// dropped, and the panel hides, which clears the IsIn flags, before saved client data is
    /// restored.
    /// </summary>
    public void QuitTutorial()
    {
        PersistentScene.Static.DisableServerRequest = false;
        //停止发言
        _tutorialComponent.SpeakProcessorManager.StopAllProcessors(true);
        _tutorialComponent.OnComplete = null;
        ShowTutorialPanel(false);
        RefreshClientData();
    }

    /// <summary>
    /// Hold handler for tutorial speech and the focus area; inside a tutorial it opens the skip
    /// popup, and it returns false on both paths.
    /// </summary>
    private bool OnHoldTutorialSpeak()
    {
        if (IsInTutorial)
        {
            //打开教程跳过面板
            ShowSkipTutorialPopup();
            return false;
        }
        return false;
    }

    /// <summary>
    /// Confirming a skip quits the tutorial, reports the current group as skipped, and refreshes
    /// user data before any scene change.
    /// </summary>
    public void ShowSkipTutorialPopup()
    {
        //判断当前点击的剧情是第几剧情组
        var groupIndex = TutorialSequence.GetGroupIndex(_currentSequenceId);
        //为一表示当前剧情组为强制剧情组
        if (groupIndex == OpeningTutorialGroupId)
        {
            return;
        }
        //当前剧情组为可跳过剧情
        var message = UtilityLocalize.GetClientTextMessage(MessageKey.TUTORIAL_SKIP_MESSAGE);
        var confirmMessage = UtilityLocalize.GetClientTextMessage(MessageKey.TUTORIAL_SKIP_CONFIRM_MESSAGE);
        _tutorialComponent.ShowSkipPanel(message, confirmMessage, () =>
        {
            QuitTutorial();
            RequestTutorialComplete(_currentSequenceId, TutorialResult.Skiped);
            RequestRefreshUserInfo(() =>
            {
                //点击幕间剧情的跳过后，应该切换到第一幕，至于点击第一幕的跳过，就应该不换场景
                if (PersistentScene.Static.SceneMoveManager.CurrentSceneType != SceneType.LandscapeBasic)
                {
                    PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false);
                }
                //表示只在第一幕跳过
                else
                {
                    InitSceneIfHomeScene();
                }
            });
        });
    }

    /// <summary>
    /// Does nothing unless a HomeScene is loaded; otherwise it clears SkipRequest, then runs the
    /// enter event and player creation in that order.
    /// </summary>
    private void InitSceneIfHomeScene()
    {
        var scene = UnityEngine.Object.FindObjectOfType(typeof(HomeScene)) as HomeScene;
        if (scene == null)
        {
            return;
        }
        scene.SkipRequest = false;
        scene.RequestHomeEnterEvent();
        scene.CreatePlayerObject();
    }

    public void ShowStartTutorialPopup(string confirmMessage, Action onConfirm)
    {
        _tutorialComponent.ShowStartTutorialPopup(confirmMessage, onConfirm);
    }

    public void StartUpdateSpeak()
    {
        CoroutineManager.StartCoroutine(ProcessUpdateSpeakCoroutine());
    }

    /// <summary>
    /// Plays one random update-screen speech and chains the next one through OnCompleteUpdateSpeak.
    /// It runs only on the Update scene, and it shows the panel without touching the server request
    /// flag.
    /// </summary>
    private IEnumerator ProcessUpdateSpeakCoroutine()
    {
        if (_tutorialComponent == null || _updateSpeakDataManager == null)
        {
            DebugWrapper.LogError("Component error!!");
            ShowTutorialPanel(false);
            yield break;
        }
        if (PersistentScene.Static.SceneMoveManager.CurrentSceneType != SceneType.Update)
        {
            ShowTutorialPanel(false, false);
            yield break;
        }
        var data = _updateSpeakDataManager.GetRandomData();
        if (data == null)
        {
            ShowTutorialPanel(false, false);
            yield break;
        }

        var maxTryCount = 0;
        // A pick equal to the last index is drawn again up to 9 times; on the tenth match the loop
        // gives up and plays the repeat.
        while (data.Index == _lastUpdateSpeakId)
        {
            if (++maxTryCount >= 10)
                break;

            data = _updateSpeakDataManager.GetRandomData();
            // A null redraw ends the coroutine without hiding the panel or changing any flag.
            if (data == null)
                yield break;
        }

        IsUpdateSpeaking = true;
        _lastUpdateSpeakId = data.Index;

        DebugWrapper.Log("Start update speak : " + data.Index);

        #region UI 찾기
        Camera uiCamera = null;
        while (uiCamera == null)
        {
            yield return null;
            uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("SceneUI"));
        }
        #endregion

        _tutorialComponent.OnComplete = OnCompleteUpdateSpeak;

        if (!string.IsNullOrEmpty(data.Dialog))
        {
            var speakData = _speakDataContainer.CreateZoneSpeakDataFromString(data.Dialog);

            if (speakData != null)
            {

                ShowTutorialPanel(true, false);
                _tutorialComponent.SpeakProcessorManager.OnHoldSpeak = null;
                _tutorialComponent.StartSpeak(speakData, false, null);
            }
        }
        else
        {
            DebugWrapper.LogWarning("Empty update speak contents : " + data.Index);

            yield return null;

            _tutorialComponent.OnComplete.Invoke();
            _tutorialComponent.OnComplete = null;
        }
    }

    /// <summary>
    /// Clears the callback first. A pending stop request is consumed and hides the panel; otherwise
    /// the next speech starts.
    /// </summary>
    private void OnCompleteUpdateSpeak()
    {
        _tutorialComponent.OnComplete = null;

        if (_stopUpdateSpeakRequested)
        {
            _stopUpdateSpeakRequested = false;
            ShowTutorialPanel(false, false);
        }
        else
        {
            StartUpdateSpeak();
        }
    }

    /// <summary>
    /// Takes effect only when the current update speech ends.
    /// </summary>
    public void StopUpdateSpeak()
    {
        _stopUpdateSpeakRequested = true;
    }

    /// <summary>
    /// Passing false for controlServerRequest leaves DisableServerRequest as it is, as update
    /// speech does. Hiding clears all three status flags even when no component is set.
    /// </summary>
    public void ShowTutorialPanel(bool show, bool controlServerRequest = true)
    {
        if (_tutorialComponent != null)
        {
            if (show)
            {
                if (controlServerRequest)
                {
                    PersistentScene.Static.DisableServerRequest = true;
                }
                _tutorialComponent.Show();
                _tutorialComponent.EnableInputBlockObject(true);
            }
            else
            {
                if (controlServerRequest)
                {
                    PersistentScene.Static.DisableServerRequest = false;
                }
                _tutorialComponent.Hide();
                _tutorialComponent.EnableInputBlockObject(false);
            }
        }
        //教程结束，各个状态都为fasle
        if (!show)
        {
            IsInTutorial = false;
            IsInOpeningTutorial = false;
            IsUpdateSpeaking = false;
        }
    }

    /// <summary>
    /// Acts as a tap for automatic play. The whole-screen click handler gets Send if its button and
    /// collider are enabled. Otherwise the focus mask rectangle gets it, if it is active in the
    /// hierarchy with its button and collider enabled. At most one Send is made.
    /// </summary>
    public void SimulateAutoTutorialInput()
    {
        // Whole screen click handler 터치
        var wholeScreenClicker = UIHelper.GetWholeScreenClickHandlerObject();
        if (wholeScreenClicker)
        {
            var button = wholeScreenClicker.GetComponent<UIButtonMessage>();
            var collider = wholeScreenClicker.GetComponent<Collider>();

            if (button && button.enabled && collider && collider.enabled)
            {
                button.SendMessage("Send");
                return;
            }
        }

        // Mask 터치
        var focusMask = _tutorialComponent.FocusMask;
        if (focusMask && focusMask.FocusMaskRect)
        {
            var maskRectObject = focusMask.FocusMaskRect;
            if (maskRectObject.activeInHierarchy)
            {
                var maskRectCollider = maskRectObject.GetComponent<Collider>();
                var maskRectButton = maskRectObject.GetComponent<UIButtonMessage>();

                if (maskRectButton && maskRectButton.enabled && maskRectCollider && maskRectCollider.enabled)
                {
                    maskRectButton.SendMessage("Send");
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 动态节点
    /// </summary>
    public void SetTutorialNoticeFocusUI(SceneType sceneType)
    {
        // Runs only outside a tutorial, so notices never mix with sequence speech.
        if (IsInTutorial)
            return;

        var uiNameList = new List<string>();

        PersistentScene.Static.TutorialSequenceManager.GetNoticeUIList(sceneType, ref uiNameList);

        #region 后续运营中添加的动态说明创建
        // Each name's notices are started as their own batch and added without clearing earlier
        // ones. A list that ends up empty is still passed to StartSpeak.
        foreach (string uiName in uiNameList)
        {
            var speakDataArray = _speakDataContainer.CreateZoneSpeakDataFromStringToList(uiName);

            if (speakDataArray != null)
            {
                // Entries whose group is already done are removed, and i steps back so the entry
                // that moves into the freed slot is not skipped.
                for (int i = 0; i < speakDataArray.Count(); i++)
                {
                    int? seqGroupIndex = default(int?);
                    var eleType = speakDataArray[i].GetType();
                    if (eleType == typeof(NoticeUIData))
                    {
                        var elementData = speakDataArray[i] as NoticeUIData;
                        seqGroupIndex = elementData.TutorialNoticeUIHelper.SeqGroupIndex;
                    }
                    else if (eleType == typeof(NoticePosData))
                    {
                        var elementData = speakDataArray[i] as NoticePosData;
                        seqGroupIndex = elementData.TutorialNoticeUIHelper.SeqGroupIndex;
                    }
                    //创建不是被完成过的剧情的动态说明
                    if (PersistentScene.Static.TutorialSequenceManager.IsTutorialDone(seqGroupIndex.Value))
                    {
                        speakDataArray.Remove(speakDataArray[i]);
                        i--;
                    }
                }

                _tutorialComponent.SpeakProcessorManager.OnHoldSpeak = OnHoldTutorialSpeak;
                _tutorialComponent.OnHoldFocusArea = OnHoldTutorialSpeak;
                _tutorialComponent.StartSpeak(speakDataArray.ToArray(), false, null);
                
            }
        }
        #endregion
    }
}
