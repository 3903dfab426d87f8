/*
 * Runs the dimension cutscene scene, which plays either an enter sequence or a finish sequence
 * depending on whether the current area map is completed. Awake reads the zone and avatar data and
 * wires the buttons, and Start loads the character and three FX prefabs; IsSceneReady turns true
 * only once those prefabs are in place, and OnMoved then starts the chosen sequence. Each frame,
 * Update reads the state of the active effect's camera animator and maps it to EnterSceneState or
 * FinishSceneState, and each change runs OnSceneStateChanged. That method moves the UI and the
 * character, plays the reward FX, and hands off to a battle or to the finish sequence.
 * RequestDimension asks the server for a move and stores the new map data and reward list that the
 * later Fly and End states consume, with _requestWaiting and _backgroundClickable stopping
 * repeated requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Shared.DataClass;
using Shared.Dimension;
using System.Linq;
using Shared;

/// <summary>
/// 차원 연출씬
/// </summary>
public class DimensionScene : BaseScene
{
#region const

    /// <summary>
    /// Resource path of the looping background music that StartProcess sets when the sequence
    /// starts.
    /// </summary>
    public const string BgmDimensionName = "Sound/bgm_adv_dimension";

    #endregion

    #region etc classes

    /// <summary>
    /// Names of the UI Animator's parameters, editable in the Inspector; SetEnableUiAnimator and
    /// OffUiAnimator write the three condition bools by these names.
    /// </summary>
    [Serializable]
    public class UiAnimationContstantContainer
    {
        public string InCondition = "In";
        public string OutCondition = "Out";
        public string OffCondition = "Off";

        public string InStateName = "Base Layer.In";
        public string OutStateName = "Base Layer.Out";
        public string OffStateName = "Base Layer.Off";
    }

    /// <summary>
    /// Scene references set in the Inspector. EffectRoot becomes the parent of all three loaded FX
    /// and is hidden before a battle hand-off. FakeLevelUp makes both level-up branches run even
    /// when IsLevelUp() returns false.
    /// </summary>
    [Serializable]
    public class BaseGameObjectContainer
    {
        public GameObject BackgroundObject;
        public Animator UiAnimator;
        public GameObject EffectRoot;
        public UIFont FxFont;
        public bool FakeLevelUp;
    }

    /// <summary>
    /// UI widgets of the scene: DeckChangeButton cycles decks, AutoButton toggles auto-progress,
    /// and MoveButton sends the move request.
    /// </summary>
    [Serializable]
    public class UiObjectContainer
    {
        public UILabel NickNameLabel;
        public UILabel LevelLabel;
        public UILabel MapNameLabel;
        public DeckPreviewTemplateComponent DeckChangeButton;
        public UIButtonController AutoButton;
        public UIButtonController MoveButton;
    }
    #endregion

    #region public

    public UiAnimationContstantContainer UiAnimationConstant;
    public BaseGameObjectContainer BaseGameObjects;
    public UiObjectContainer UiObjects;
    public CompletePanel CompleteObjects;

    #endregion

    #region private

    /// <summary>
    /// Selects which effect set is live. ShowEnterEffect and ShowFinishEffect switch it, and
    /// UpdateAnimatorState uses it to decide which camera animator to poll.
    /// </summary>
    private DimensionSceneType _dimensionSceneType = DimensionSceneType.Enter;

    /// <summary>
    /// Last observed camera-animator states; each frame's reading is compared with these so that
    /// OnSceneStateChanged runs once per transition rather than once per frame.
    /// </summary>
    private EnterSceneState _enterSceneState;
    private FinishSceneState _finishSceneState;
    /// <summary>
    /// Clip last requested by PlayCharacterAnimation, used so that a state change that maps to the
    /// same clip does not restart it.
    /// </summary>
    private string _lastAnimationName = string.Empty;
    private bool _animatorIntro;
    private bool _animatorFly;
    private bool _animatorFinish;
    /// <summary>
    /// Set only at the end of LoadResourceCoroutine, after all three effect components exist;
    /// Update and IsSceneReady both wait on it.
    /// </summary>
    private bool _resourceLoaded;
    private bool _checkRingStarted;
    /// <summary>
    /// True when the latest server response marks this move as the last one before finishing;
    /// OnSceneStateChanged reads it when WaitingFinish is reached.
    /// </summary>
    private bool _isWaitingFinish = true;

    /// <summary>
    /// Lets only one background tap through per waiting phase; a tap in WaitingFly or WaitingFinish
    /// clears it, and reaching WaitingFinish on the final move sets it again.
    /// </summary>
    private bool _backgroundClickable = true;

    private SmallZoneData _currentZoneData;

    private Animation _playerObject;

    private DimensionEnterEffectComponent _enterEffectComponent;
    private DimensionFinishEffectComponent _finishEffectComponent;
    private FxDimensionItemGetComponent _fxItemGetComponent;

    /// <summary>
    /// Rewards from the latest move response, shown one by one during Fly. _battleData is the entry
    /// of type MapEventType.End, and when it is present the End state starts a battle instead of
    /// the finish effect.
    /// </summary>
    private List<DimensionRewardData> _rewardDatas;
    private DimensionRewardData _battleData;
    
    /// <summary>
    /// Zero-based position in the enumeration order of the deck dictionary, not a deck key.
    /// </summary>
    private int _currentDeckIndex;
    /// <summary>
    /// Guards RequestDimension against overlapping requests; it is cleared by the error handler or
    /// when WaitingFinish is reached on the final move.
    /// </summary>
    private bool _requestWaiting;

    #endregion
    

    /// <summary>
    /// Only the Level stat is mirrored here, into the level label; all stats still go to the base
    /// handler first.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);
        switch (statType)
        {
            case StatType.Level:
                UIHelper.SetUiLabelText(UiObjects.LevelLabel, PersistentScene.Static.AccountInfo.Level);
                break;
        }
    }

    /// <summary>
    /// The zone data is read first because both the avatar skin lookup and InitUi's map name depend
    /// on it. The UI animator is forced to Off before anything can play, and InitDeck runs last
    /// since it may send a deck change request.
    /// </summary>
    private void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        _currentZoneData =
            PersistentScene.Static.SmallZoneDataManager.GetAreaData(
                PersistentScene.Static.AdventureContext.UserAreaMapData.ZoneNumber);

        PersistentScene.Static.AdventureContext.AvatarSkinData =
            PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData(_currentZoneData,
                PersistentScene.Static.AccountInfo.AvatarIndex);

        OffUiAnimator();

        UIHelper.RegisterUIButtonHandler(UiObjects.DeckChangeButton, gameObject, OnChooseDeck);

        UIHelper.RegisterUIButtonHandler(UiObjects.AutoButton, gameObject, OnClickAutoMoveToggle);

        UIHelper.RegisterUIButtonHandler(UiObjects.MoveButton.ButtonEnable, gameObject, RequestDimension, true, true);

        UIHelper.RegisterUIButtonHandler(CompleteObjects.CompleteButton.ButtonEnable, gameObject, OnClickComplete, true, true);

        InitUi();
        InitDeck();
    }
    
    /// <summary>
    /// OffUiAnimator is repeated here before loading starts; LoadResourceCoroutine first waits on
    /// the character that StartLoadCharacter begins creating.
    /// </summary>
    private void Start()
    {
        OffUiAnimator();

        StartLoadCharacter();

        StartCoroutine(LoadResourceCoroutine());
    }

    #region load resources

    /// <summary>
    /// Polled by the scene-move flow; it stays false for good if any FX prefab failed to produce
    /// its component.
    /// </summary>
    public override bool IsSceneReady()
    {
        return _resourceLoaded;
    }

    /// <summary>
    /// Creation is asynchronous. The callback keeps the Animation component, turns off auto-play so
    /// clips start only when the state logic asks, and hides the model until RefreshCharacter
    /// places it. Without an Animation component _playerObject stays null, and Update then never
    /// advances the scene.
    /// </summary>
    private void StartLoadCharacter()
    {
        CharacterLoader.CreateCharacter(PersistentScene.Static.AdventureContext.AvatarSkinData, false,
            CharacterLoaderColorType.Normal, playerObject =>
            {
                _playerObject = playerObject.GetComponent<Animation>();
                if (_playerObject == null)
                {
                    return;
                }

                // Animation 컴포턴드의 playAutomatically 옵션을 끈다.
                _playerObject.playAutomatically = false;

                UIHelper.EnableGameObject(playerObject, false);
            });
    }

    /// <summary>
    /// Polls once per frame until the character arrives or ten seconds pass; for example, started
    /// at Time.time 3.0 it gives up at 13.0 and lets loading continue without a character.
    /// </summary>
    private IEnumerator WaitForCharacterLoaded()
    {
        var waitMaxTime = Time.time + 10.0f;

        while (_playerObject == null && Time.time < waitMaxTime)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Loads the three FX prefabs one after another, puts each instance under EffectRoot and hides
    /// it. Any prefab that lacks its component leaves its field null. After one more frame, a null
    /// field shows an error popup that returns to the previous scene, and _resourceLoaded is not
    /// set.
    /// </summary>
    private IEnumerator LoadResourceCoroutine()
    {
        yield return StartCoroutine(WaitForCharacterLoaded());

        var ltAfterFxPath = "FX/Rz_LDimAfter";
        yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(ltAfterFxPath, fxResource =>
        {
            var newFxObject = Instantiate(fxResource) as GameObject;
            if (newFxObject == null)
            {
                return;
            }

            var dimensionFxComponent = newFxObject.GetComponent<DimensionFinishEffectComponent>();
            if (dimensionFxComponent == null)
            {
                return;
            }

            newFxObject.transform.parent = BaseGameObjects.EffectRoot.transform;

            _finishEffectComponent = dimensionFxComponent;

            UIHelper.EnableGameObject(_finishEffectComponent, false);
        }));

        var ltItemGetFxPath = "FX/Rz_LDim_Item";
        yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(ltItemGetFxPath, fxResource =>
        {
            var clone = Instantiate(fxResource) as GameObject;

            if (clone == null)
            {
                return;
            }

            var fxComponent = clone.GetComponent<FxDimensionItemGetComponent>();

            if (fxComponent == null)
            {
                return;
            }

            clone.transform.parent = BaseGameObjects.EffectRoot.transform;

            _fxItemGetComponent = fxComponent;

            UIHelper.EnableGameObject(_fxItemGetComponent, false);
        }));

        var ltFxPath = "FX/Rz_LDim_ADV";
        yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(ltFxPath, fxResource =>
        {
            var newFxObject = Instantiate(fxResource) as GameObject;
            if (newFxObject == null)
            {
                return;
            }

            var dimensionFxComponent = newFxObject.GetComponent<DimensionEnterEffectComponent>();
            if (dimensionFxComponent == null)
            {
                return;
            }

            newFxObject.transform.parent = BaseGameObjects.EffectRoot.transform;

            _enterEffectComponent = dimensionFxComponent;

            UIHelper.EnableGameObject(_enterEffectComponent, false);
        }));

        yield return null;

        if (_enterEffectComponent == null || _finishEffectComponent == null || _fxItemGetComponent == null)
        {
            var errorMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);
            PersistentScene.Static.ShowErrorPopup(errorMessage, PersistentScene.Static.SceneMoveManager.MoveToPrevScene);

            yield break;
        }

        _resourceLoaded = true;
    }

    #endregion

    /// <summary>
    /// Entry point after the scene transition completes; the sequence starts only from here, not
    /// from Start.
    /// </summary>
    public override void OnMoved()
    {
        base.OnMoved();

        StartProcess();
    }

    /// <summary>
    /// A completed area map goes straight to the finish effect and any other map plays the enter
    /// sequence; either way the screen fades in from black over two seconds.
    /// </summary>
    private void StartProcess()
    {
        PersistentScene.Static.AudioManager.SetBgmClip(BgmDimensionName, true);

        if (PersistentScene.Static.AdventureContext.UserAreaMapData.Completed)
        {
            ShowFinishEffect();
        }
        else
        {
            ShowEnterEffect();
        }

        PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(2.0f, Color.black, () => { });

        
    }

    /// <summary>
    /// The complete panel stays hidden until PrepareCompletePanel fills and shows it.
    /// </summary>
    private void InitUi()
    {
        UIHelper.EnableGameObject(CompleteObjects.Panel, false);

        UIHelper.SetUiLabelText(UiObjects.NickNameLabel, PersistentScene.Static.AccountInfo.NickName);
        UIHelper.SetUiLabelText(UiObjects.LevelLabel, PersistentScene.Static.AccountInfo.Level);
        UIHelper.SetUiLabelText(UiObjects.MapNameLabel, _currentZoneData.ZoneName);

        UIHelper.SetUiLabelText(UiObjects.NickNameLabel, PersistentScene.Static.AccountInfo.NickName);
    }

    /// <summary>
    /// Reparents the character under the active effect's CharacterPosition and resets its scale and
    /// local position. It copies that anchor's layer onto every descendant, inactive ones included,
    /// so the effect's camera renders the whole model. Enter starts the Fly loop; Finish hands
    /// control to DimensionClearSpeakEndProcessor with this scene.
    /// </summary>
    private void RefreshCharacter(DimensionSceneType dimensionSceneType)
    {
        if (_playerObject == null)
        {
            return;
        }

        var playerRootObject = _playerObject.gameObject;

        UIHelper.EnableGameObject(playerRootObject, true);

        var parentObject = dimensionSceneType == DimensionSceneType.Enter
            ? _enterEffectComponent.CharacterPosition
            : _finishEffectComponent.CharacterPosition;

        playerRootObject.transform.parent = parentObject.transform;
        playerRootObject.transform.localScale = Vector3.one;
        playerRootObject.transform.localPosition = Vector3.zero;

        var childTransforms = playerRootObject.GetComponentsInChildren<Transform>(true);

        foreach (var trans in childTransforms)
        {
            trans.gameObject.layer = parentObject.gameObject.layer;
        }

        if (dimensionSceneType == DimensionSceneType.Enter)
        {
            _playerObject.Play("Fly");
        }
        else
        {
            var processor = new DimensionClearSpeakEndProcessor(this);
            StartCoroutine(processor.Process());
        }
    }

    /// <summary>
    /// Animator state is read before the auto logic so that UpdateAutoState acts on this frame's
    /// state.
    /// </summary>
    private void Update()
    {
        if (!_resourceLoaded || _playerObject == null)
        {
            return;
        }

        UpdateAnimatorState();

        UpdateAutoState();
    }

    /// <summary>
    /// Keeps the Auto button in step with the shared auto flag. In WaitingFly or WaitingFinish with
    /// auto on, it clears the animators' Auto bool and sends one move request; _requestWaiting
    /// blocks repeats on the following frames. In other states the Auto bool simply mirrors the
    /// flag.
    /// </summary>
    private void UpdateAutoState()
    {
        var autoState = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
        UiObjects.AutoButton.SetButtonEnable(autoState);

        if (_enterSceneState == EnterSceneState.WaitingFly || _enterSceneState == EnterSceneState.WaitingFinish)
        {
            if (!autoState)
            {
                return;
            }

            SetEnterEffectAutoState(false);

            if (!_requestWaiting)
            {
                RequestDimension();
            }
        }
        else
        {
            SetEnterEffectAutoState(autoState);
        }
    }

    private void UpdateAnimatorState()
    {
        switch (_dimensionSceneType)
        {
            case DimensionSceneType.Enter:
                UpdateEnterAnimatorState();
                break;
            case DimensionSceneType.Finish:
                UpdateFinishAnimatorState();
                break;
        }
    }

    /// <summary>
    /// Maps the layer-0 state of the enter camera animator to EnterSceneState by state name. A
    /// state matching none of the names, such as during a transition, keeps the previous value, so
    /// only real changes trigger OnSceneStateChanged.
    /// </summary>
    private void UpdateEnterAnimatorState()
    {
        if (_enterEffectComponent == null)
        {
            return;
        }

        var cameraAnimator = _enterEffectComponent.CameraAnimator;

        if (cameraAnimator == null)
        {
            return;
        }

        var currentStateInfo = cameraAnimator.GetCurrentAnimatorStateInfo(0);

        var tempSceneState = _enterSceneState;

        if (currentStateInfo.IsName(_enterEffectComponent.IntroStateName))
        {
            tempSceneState = EnterSceneState.Intro;
        }
        else if (currentStateInfo.IsName(_enterEffectComponent.WaitingFlyStateName))
        {
            tempSceneState = EnterSceneState.WaitingFly;
        }
        else if (currentStateInfo.IsName(_enterEffectComponent.FlyStateName))
        {
            tempSceneState = EnterSceneState.Fly;
        }
        else if (currentStateInfo.IsName(_enterEffectComponent.WaitingFinishStateName))
        {
            tempSceneState = EnterSceneState.WaitingFinish;
        }
        else if (currentStateInfo.IsName(_enterEffectComponent.ToBattleStateName))
        {
            tempSceneState = EnterSceneState.ToBattle;
        }
        else if (currentStateInfo.IsName(_enterEffectComponent.EndStateName))
        {
            tempSceneState = EnterSceneState.End;
        }

        var lastSceneState = _enterSceneState;
        _enterSceneState = tempSceneState;

        if (lastSceneState != tempSceneState)
        {
            DebugWrapper.LogWarning("UpdateEnterAnimatorState : " + lastSceneState + " => " + tempSceneState);
            OnSceneStateChanged();
        }
    }

    /// <summary>
    /// Same polling for the finish camera animator, limited to the Loop, Act and Clear state names.
    /// </summary>
    private void UpdateFinishAnimatorState()
    {
        if (_finishEffectComponent == null)
        {
            return;
        }

        var cameraAnimator = _finishEffectComponent.CameraAnimator;

        if (cameraAnimator == null)
        {
            return;
        }

        var currentStateInfo = cameraAnimator.GetCurrentAnimatorStateInfo(0);

        var tempSceneState = _finishSceneState;

        if (currentStateInfo.IsName(_finishEffectComponent.LoopStateName))
        {
            tempSceneState = FinishSceneState.Loop;
        }
        else if (currentStateInfo.IsName(_finishEffectComponent.ActStateName))
        {
            tempSceneState = FinishSceneState.Act;
        }
        else if (currentStateInfo.IsName(_finishEffectComponent.ClearStateName))
        {
            tempSceneState = FinishSceneState.Clear;
        }

        var lastSceneState = _finishSceneState;
        _finishSceneState = tempSceneState;

        if (lastSceneState != tempSceneState)
        {
            DebugWrapper.LogWarning("UpdateFinishAnimatorState : " + lastSceneState + " => " + tempSceneState);
            OnSceneStateChanged();
        }
    }

    /// <summary>
    /// Sends the move request with the current auto flag. On success _requestWaiting stays set; it
    /// is released later in OnSceneStateChanged or by the error handler.
    /// </summary>
    private void RequestDimension()
    {
        if (_requestWaiting)
        {
            return;
        }

        _requestWaiting = true;

        var request = new Request
        {
            AutoMove = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled()
        };

        PersistentScene.RequestToServer<Request, Response>(request,
            response =>
            {
                PersistentScene.Static.AdventureContext.UserAreaMapData = response.UserAreaMapData;

                // 처리할 요소 수집

                if (response.DimensionRewardDatas != null)
                {
                    // When the response has no reward list, _rewardDatas and _battleData keep the
                    // values from any earlier response.
                    _rewardDatas = response.DimensionRewardDatas.ToList<DimensionRewardData>();
                    _battleData =
                        response.DimensionRewardDatas.FirstOrDefault(
                            d => d.MapEventType == MapEventType.End);
                }

                var currentMoveCount = response.UserAreaMapData.MoveCount;

                // Examples: MoveCount 1 counts as the final move; MoveCount 2 with no End entry
                // also counts; MoveCount 2 with an End entry does not, so the flow continues to
                // the battle.
                _isWaitingFinish = currentMoveCount == 1 || (currentMoveCount == 2 && _battleData == null);

                if (_isWaitingFinish)
                {
                    // The final move keeps intro and fly set but not finish, stops auto-progress
                    // and runs the battle reward processor on the updated map data; any other move
                    // sets all three bools.
                    SetEnterEffectAnimatorState(true, true, false);

                    // 마지막 WaitingFinish 상태
                    // 자동클리어 정지

                    PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

                    var battleRewardProcessor = new AdventureBattleRewardProcessor();
                    battleRewardProcessor.UserAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;
                    
                    StartCoroutine(battleRewardProcessor.Process());
                }
                else
                {
                    // 이동시 둘다 OUT

                    SetEnterEffectAnimatorState(true, true, true);
                }   
            },
            response =>
            {
                // Every failure turns auto-progress off and frees the request guard. Already hands
                // the battle host info over with the current deck, Reload goes to the area list
                // after the popup, Refresh marks the card list for refresh and goes home, and any
                // other code only shows the message.
                PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                _requestWaiting = false;

                if (response.ErrorCode == ErrorCode.Already)
                {
                    PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo,
                        PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true,
                        errorResponse =>
                        {
                            PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                            var message = UtilityLocalize.GetErrorMessage(errorResponse.MessageKey, errorResponse.MessageArg);
                            PersistentScene.Static.ShowErrorPopup(message);
                        },
                        errorResponse =>
                        {
                            PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                            var message = UtilityLocalize.GetErrorMessage(errorResponse.MessageKey, errorResponse.MessageArg);
                            PersistentScene.Static.ShowErrorPopup(message);
                        }
                    );
                }
                else if (response.ErrorCode == ErrorCode.Reload)
                {
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message, () => PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, null, true, true));
                }
                else if (response.ErrorCode == ErrorCode.Refresh)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);

                    PersistentScene.Static.ShowErrorPopup(message, () => PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false));
                }
                else
                {
                    PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                    var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message);
                }
            });
    }

    /// <summary>
    /// Starts a solo boss battle from the End reward's JSON and returns silently if parsing fails.
    /// The encounter fields in AdventureContext are reset and the result is set to None; on return
    /// ShowEnterEffect reads that result. EffectRoot is hidden before the encounter effect runs,
    /// and the processor is told to come back to this scene.
    /// </summary>
    private void HandleBattle(string eventValueJson)
    {
        BattleDataTransfer battleDataTransfer;

        if (!JsonDeserializer.ParseJsonObject(eventValueJson, out battleDataTransfer))
        {
            return;
        }

        PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(battleDataTransfer);
        PersistentScene.Static.BattleDataManager.IsSoloBossBattle = true;

        PersistentScene.Static.AdventureContext.AdventureEncounterAreaId = 0;
        PersistentScene.Static.AdventureContext.AdventureEncounterBattleId = 0L;
        PersistentScene.Static.AdventureContext.AdventureEncounterPostEventValue = 0;
        PersistentScene.Static.AdventureContext.ShowAdventurePostEvent = false;
        PersistentScene.Static.AdventureContext.SoloBattleResultType = BattleResultType.None;

        var encounterEffectProcessor = new AdventureEncounterEffectProcessor()
        {
            BackToCurrentScene = true
        };

        UIHelper.EnableGameObject(BaseGameObjects.EffectRoot, false);

        StartCoroutine(encounterEffectProcessor.Process());
    }

    /// <summary>
    /// Runs once per detected state change, with the character clip updated first. In the enter
    /// flow, WaitingFly and the final WaitingFinish bring the UI in, while Fly and ToBattle take it
    /// out. End branches to a battle or to the finish effect. In the finish flow, Loop starts the
    /// battle reward processor and Act brings the UI in.
    /// </summary>
    private void OnSceneStateChanged()
    {
        PlayCharacterAnimation();

        switch (_dimensionSceneType)
        {
            // Timeline : A-01
            case DimensionSceneType.Enter:
                DebugWrapper.Log("Scene Changed: " + _enterSceneState);
                if (_enterSceneState == EnterSceneState.WaitingFly)
                {
                    SetEnableUiAnimator(true);

                    // Timeline : A-02
                }
                else if (_enterSceneState == EnterSceneState.Fly)
                {
                    // Fly starts the character's take-off clip and the reward FX together, so
                    // items appear while the character flies.
                    StartCoroutine(PlayFlyAndFlyStartAnimation());

                    // Timeline : B-01

                    StartCoroutine(ShowFxItemGetCoroutine());

                    SetEnableUiAnimator(false);
                }
                else if (_enterSceneState == EnterSceneState.WaitingFinish)
                {
                    if (_isWaitingFinish)
                    {
                        // Reaching WaitingFinish on the final move reopens background taps and the
                        // request guard for the next step.
                        _backgroundClickable = true;
                        _requestWaiting = false;

                        // Timeline : C-01

                        SetEnableUiAnimator(true);

                        // The reward popup appears only when cards or items were added.
                        // LevelUpInfo is then cleared, so later checks of it, including the one in
                        // PlayLevelUpAndClearAnimation, find nothing to show.
                        if (PersistentScene.Static.AdventureContext.UserAreaMapData.IsLevelUp() ||
                            BaseGameObjects.FakeLevelUp)
                        {
                            // Timline : Level-Up-FX
                            UIHelper.EnableGameObject(_enterEffectComponent.LavelUpFxObject, true);

                            var levelUpInfo = PersistentScene.Static.AdventureContext.UserAreaMapData.LevelUpInfo;

                            var userRewardInfo = levelUpInfo.UserRewardInfo;

                            if (userRewardInfo != null)
                            {
                                if ((userRewardInfo.AddedCardInfos != null && userRewardInfo.AddedCardInfos.Length > 0) ||
                                    (userRewardInfo.AddedItemDatas != null && userRewardInfo.AddedItemDatas.Length > 0))
                                {
                                    PersistentScene.Static.ShowAccountLevelRewardPopup(levelUpInfo.Level, userRewardInfo,
                                        () =>
                                        {
                                            PersistentScene.Static.AdventureContext.ShowLevelUpContentAnnouncePopup(false);
                                        });
                                }
                            }

                            PersistentScene.Static.AdventureContext.UserAreaMapData.LevelUpInfo = null;    
                        }
                        
                    }
                }
                else if (_enterSceneState == EnterSceneState.ToBattle)
                {
                    SetEnableUiAnimator(false);
                }
                else if (_enterSceneState == EnterSceneState.End)
                {
                    if (_battleData != null)
                    {
                        HandleBattle(_battleData.EventValueJsonString);
                    }
                    else
                    {
                        ShowFinishEffect();
                    }
                }

                break;
            // Timeline : C-01
            case DimensionSceneType.Finish:
                if (_finishSceneState == FinishSceneState.Loop)
                {
                    var battleRewardProcessor = new AdventureBattleRewardProcessor();
                    battleRewardProcessor.UserAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;

                    StartCoroutine(battleRewardProcessor.Process());
                }
                else if (_finishSceneState == FinishSceneState.Act)
                {
                    SetEnableUiAnimator(true);

                    // Timeline: C-02
                }
                else if (_finishSceneState == FinishSceneState.Clear)
                {
                }

                break;
        }
    }

    /// <summary>
    /// Intro, WaitingFly and WaitingFinish map to Fly, and ToBattle maps to Fly_Start. Any other
    /// state yields an empty name, which plays nothing but still resets _lastAnimationName.
    /// Example: WaitingFly to Fly gives an empty name, so a later Fly to WaitingFinish plays Fly
    /// again; Intro to WaitingFly does not restart Fly.
    /// </summary>
    private void PlayCharacterAnimation()
    {
        var nextAnimationName = string.Empty;

        if (_dimensionSceneType == DimensionSceneType.Enter)
        {
            switch (_enterSceneState)
            {
                case EnterSceneState.Intro:
                case EnterSceneState.WaitingFly:
                case EnterSceneState.WaitingFinish:

                    nextAnimationName = "Fly";

                    break;

                case EnterSceneState.ToBattle:

                    nextAnimationName = "Fly_Start";

                    break;
            }
        }
        else if (_dimensionSceneType == DimensionSceneType.Finish)
        {
            switch (_finishSceneState)
            {
            }
        }

        if (_playerObject != null &&
            _lastAnimationName != nextAnimationName &&
            !string.IsNullOrEmpty(nextAnimationName))
        {
            _playerObject.Play(nextAnimationName);
        }

        _lastAnimationName = nextAnimationName;
    }

    /// <summary>
    /// Plays the two clips back to back, each polled until it stops, so Fly only starts after
    /// Fly_Start finishes.
    /// </summary>
    private IEnumerator PlayFlyAndFlyStartAnimation()
    {
        if (_playerObject == null)
        {
            yield break;
        }

        _playerObject.Play("Fly_Start");

        while (_playerObject.IsPlaying("Fly_Start"))
        {
            yield return null;
        }

        _playerObject.Play("Fly");

        while (_playerObject.IsPlaying("Fly"))
        {
            yield return null;
        }
    }

    /// <summary>
    /// Sets every UIWidget under the parent to deltaTimeMs/totalTimeMs; for example 150 of 200
    /// gives alpha 0.75. A non-positive total or a null parent leaves the widgets unchanged.
    /// </summary>
    private void SetAlpha(GameObject parentObject , int deltaTimeMs, int totalTimeMs)
    {
        if (totalTimeMs <= 0)
        {
            return;
        }

        if (parentObject == null)
        {
            return;
        }
        
        var alphaValue = (float)deltaTimeMs / (float)totalTimeMs;

        var widgets = parentObject.GetComponentsInChildren<UIWidget>();

        foreach (var w in widgets)
        {
            if (w == null)
            {
                continue;
            }

            w.alpha = alphaValue;
        }
    }

    /// <summary>
    /// Public coroutine for the clear sequence. On a level-up (real or faked) it shows the reward
    /// popup when cards or items were added, then plays the level-up FX, sound, voice and LevelUp
    /// clip. After the clip it fades the FX out and restores the music. It then plays the clear
    /// voice and Clear clip, ending when the clip stops or the character is gone.
    /// </summary>
    public IEnumerator PlayLevelUpAndClearAnimation()
    {
        if (_playerObject == null)
        {
            yield break;
        }

        if (PersistentScene.Static.AdventureContext.UserAreaMapData.IsLevelUp() || BaseGameObjects.FakeLevelUp)
        {
            var levelUpInfo = PersistentScene.Static.AdventureContext.UserAreaMapData.LevelUpInfo;

            if (levelUpInfo != null)
            {
                var userRewardInfo = levelUpInfo.UserRewardInfo;

                if (userRewardInfo != null)
                {
                    if ((userRewardInfo.AddedCardInfos != null && userRewardInfo.AddedCardInfos.Length > 0) ||
                        (userRewardInfo.AddedItemDatas != null && userRewardInfo.AddedItemDatas.Length > 0))
                    {
                        PersistentScene.Static.ShowAccountLevelRewardPopup(levelUpInfo.Level,
                            userRewardInfo,
                            () => {

                                PersistentScene.Static.AdventureContext.ShowLevelUpContentAnnouncePopup(true);
                            
                            }
                            );
                    } 
                }
            }

            var levelUpFxObject = _finishEffectComponent.LavelUpFxObject;
            UIHelper.EnableGameObject(levelUpFxObject, true);
            _playerObject.Play("LevelUp");

            var sfx = levelUpFxObject.GetComponent<AudioSource>();
            SoundHelper.SetVolume(sfx, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(sfx, 0);

            PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.LevelUp);

            // wait
            while (_playerObject.IsPlaying("LevelUp"))
            {
                yield return null;
            }

            // fade 

            var fadeOutTimeMs = 200;
            var fadeTimer = new ClientNormalTimeManager(fadeOutTimeMs);

            while (fadeTimer.CheckProcessNotEnd())
            {
                // Alpha follows the remaining time: 50 ms elapsed gives SetAlpha(150, 200), which
                // is 0.75, falling toward 0 as the 200 ms run out.
                SetAlpha(levelUpFxObject, fadeOutTimeMs - fadeTimer.GetDeltaTimeMs(), fadeOutTimeMs);
                yield return null;
            }

            PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1f);
        }

        PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.StageClear);

        _playerObject.Play("Clear");

        while (_playerObject != null && _playerObject.IsPlaying("Clear"))
        {
            yield return null;
        }
    }

    /// <summary>
    /// Every reward waits one RingInterval first, including None entries, which then produce no FX,
    /// so each list entry takes one slot on the timeline. Each shown reward clones the hidden
    /// item-get template under the same parent. A failed clone or a missing component stops the
    /// remaining rewards.
    /// </summary>
    private IEnumerator ShowFxItemGetCoroutine()
    {
        if (_rewardDatas == null)
        {
            yield break;
        }

        // show item

        foreach (var rewardData in _rewardDatas)
        {
            // wait ring
            var timeManager = new ClientNormalTimeManager(_enterEffectComponent.RingInterval);

            while (timeManager.CheckProcessNotEnd())
            {
                yield return null;
            }

            if(rewardData.MapEventType == MapEventType.None)
            {
                continue;
            }

            var fxObject = Instantiate(_fxItemGetComponent.gameObject) as GameObject;

            if (fxObject == null)
            {
                break;
            }

            fxObject.transform.parent = _fxItemGetComponent.transform.parent;
            var fxComponent = fxObject.GetComponent<FxDimensionItemGetComponent>();

            if (fxComponent == null)
            {
                break;
            }
            
            fxComponent.SetFont(PersistentScene.Static.LocalFont);

            BuildFxDimensionItemGetData(rewardData, ref fxComponent);
        }
    }

    /// <summary>
    /// Only stat-up and MeetPlayer events fill in values; other types, End included, leave the
    /// clone without an event value.
    /// </summary>
    private void BuildFxDimensionItemGetData(DimensionRewardData rewardData, ref FxDimensionItemGetComponent fxComponent)
    {
        var eventValueJson = rewardData.EventValueJsonString;

        switch (rewardData.MapEventType)
        {
            case MapEventType.RecoverSp:
            case MapEventType.GetMoney:
            case MapEventType.GetExp:
                HandleEventStatUp(rewardData.MapEventType, eventValueJson, ref fxComponent);
                break;
            case MapEventType.MeetPlayer:
                HandleMeetPlayer(eventValueJson, ref fxComponent);
                break;
        }
    }

    /// <summary>
    /// A parse failure or a zero event value returns before anything is displayed. For RecoverSp
    /// the SP stat is set to the final value only while SP is below its maximum; the added and
    /// bonus amounts are shown in every case.
    /// </summary>
    private void HandleEventStatUp(MapEventType eventType, string eventValueJson, ref FxDimensionItemGetComponent fxComponent)
    {
        Adventure.EventStatUp eventStatUp;

        if (!JsonDeserializer.ParseJsonObject(eventValueJson, out eventStatUp))
        {
            return;
        }

        if (eventStatUp.GetEventValue() == 0)
        {
            return;
        }

        switch (eventType)
        {
            case MapEventType.RecoverSp:

                if (PersistentScene.Static.AccountInfo.Sp.Value != PersistentScene.Static.AccountInfo.Sp.MaxValue)
                {
                    PersistentScene.Static.SetStat(StatType.CurrentSp, eventStatUp.FinalValue);
                }

                break;
        }

        fxComponent.HandleEventValue(eventType, eventStatUp.AddedValue, eventStatUp.AddedBonusValue);
    }

    /// <summary>
    /// The Fp stat is set to the friend data's Fp value, and the FX shows AddedFp with no bonus.
    /// </summary>
    private void HandleMeetPlayer(string eventValueJson, ref FxDimensionItemGetComponent fxComponent)
    {
        AdventureFriendData friendData;

        if (!JsonDeserializer.ParseJsonObject(eventValueJson, out friendData))
        {
            return;
        }

        PersistentScene.Static.SetStat(StatType.Fp, friendData.Fp);

        fxComponent.HandleEventValue(MapEventType.MeetPlayer, friendData.AddedFp ,0);
    }

    // Scene State : EnterSceneState.Intro
    private void ShowEnterEffect()
    {
        // Shows only the enter FX and places the character. MoveCount 0 clears all three bools,
        // starting from the intro; 1 or 2 sets intro and fly so the sequence resumes at a waiting
        // point; other counts leave the bools as they are. A lost solo battle shows a popup and
        // stops auto, and the result is reset to None so the popup appears once.
        _dimensionSceneType = DimensionSceneType.Enter;

        UIHelper.EnableGameObject(_finishEffectComponent, false);
        UIHelper.EnableGameObject(_enterEffectComponent, true);

        RefreshCharacter(_dimensionSceneType);

        UiObjects.MoveButton.SetButtonEnable(true);

        var currentUserAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;

        switch (currentUserAreaMapData.MoveCount)
        {
            case 0:
                SetEnterEffectAnimatorState(false, false, false);
                break;
            case 1:
            case 2:
                SetEnterEffectAnimatorState(true, true, false);
                break;
        }

        // client click event

        UIHelper.RegisterUIButtonHandler(BaseGameObjects.BackgroundObject, gameObject, OnClickBackground, true,
            true);
        
        if (PersistentScene.Static.AdventureContext.SoloBattleResultType == BattleResultType.Lose)
        {
            var defeatMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_RESULT_BE_STRONGER);
            PersistentScene.Static.ShowGeneralPopup(defeatMessage ,null, false);
            PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
        }

        PersistentScene.Static.AdventureContext.SoloBattleResultType = BattleResultType.None;
    }

    /// <summary>
    /// Switching to Finish hides the enter FX, takes the UI out and turns auto-progress off, so the
    /// finish sequence is never advanced automatically.
    /// </summary>
    private void ShowFinishEffect()
    {
        _dimensionSceneType = DimensionSceneType.Finish;

        UIHelper.EnableGameObject(_enterEffectComponent, false);
        UIHelper.EnableGameObject(_finishEffectComponent, true);

        RefreshCharacter(_dimensionSceneType);

        SetEnableUiAnimator(false);
        
        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
    }

    /// <summary>
    /// A tap in Intro sets the intro bool to advance the camera; a tap in WaitingFly or
    /// WaitingFinish locks further taps and requests the move. Taps in other states do nothing.
    /// </summary>
    public void OnClickBackground()
    {
        if (!_backgroundClickable)
        {
            return;
        }

        switch (_enterSceneState)
        {
            case EnterSceneState.Intro:
                SetEnterEffectAnimatorState(true, false, false);
                break;
            case EnterSceneState.WaitingFly:
                _backgroundClickable = false;
                RequestDimension();
                break;
            case EnterSceneState.WaitingFinish:
                _backgroundClickable = false;
                RequestDimension();
                break;
        }
    }

    /// <summary>
    /// Writes the same three bools to every animator of the enter effect so the camera and the
    /// other animators change state together.
    /// </summary>
    private void SetEnterEffectAnimatorState(bool intro, bool fly, bool finish)
    {
        if (_enterEffectComponent == null)
        {
            return;
        }

        var animators = _enterEffectComponent.GetAnimators();

        foreach (var animator in animators)
        {
            animator.SetBool(_enterEffectComponent.IntroCondition, intro);
            animator.SetBool(_enterEffectComponent.FlyCondition, fly);
            animator.SetBool(_enterEffectComponent.FinishCondition, finish);
        }
    }

    /// <summary>
    /// Reached only from Update after _resourceLoaded is set, which ensures _enterEffectComponent
    /// exists.
    /// </summary>
    private void SetEnterEffectAutoState(bool autoCondition)
    {
        var animators = _enterEffectComponent.GetAnimators();

        foreach (var animator in animators)
        {
            animator.SetBool(_enterEffectComponent.AutoCondition, autoCondition);
        }
    }

    /// <summary>
    /// In and Out are always opposite here and Off is cleared, while OffUiAnimator sets only Off;
    /// the animator therefore sees one direction at a time.
    /// </summary>
    private void SetEnableUiAnimator(bool enable)
    {
        var animator = BaseGameObjects.UiAnimator;
        
        animator.SetBool(UiAnimationConstant.InCondition, enable);
        animator.SetBool(UiAnimationConstant.OutCondition, !enable);
        animator.SetBool(UiAnimationConstant.OffCondition, false);


        DebugWrapper.LogWarning("SetEnableUiAnimator : " + enable);
    }

    private void OffUiAnimator()
    {
        var animator = BaseGameObjects.UiAnimator;

        animator.SetBool(UiAnimationConstant.InCondition, false);
        animator.SetBool(UiAnimationConstant.OutCondition, false);
        animator.SetBool(UiAnimationConstant.OffCondition, true);

        DebugWrapper.LogWarning("OffUiAnimator");
    }

    /// <summary>
    /// Resets the three flags, hides every sub-panel and button, then fills in only what exists.
    /// That is the first non-null clear item (the loop stops after it), exp when ClearExp is above
    /// zero, and money when ClearMoney is above zero. The out flags tell the caller which parts
    /// were filled before the panel is shown.
    /// </summary>
    public void PrepareCompletePanel(out bool rewardExists, out bool expExsists, out bool pointExists)
    {
        rewardExists = expExsists = pointExists = false;

        var userAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;

        UIHelper.EnableGameObject(CompleteObjects.RewardCardCountPanel, false);
        UIHelper.EnableGameObject(CompleteObjects.RewardPanel, false);
        UIHelper.EnableGameObject(CompleteObjects.ExpObject.RootPanel, false);
        UIHelper.EnableGameObject(CompleteObjects.PointObject.RootPanel, false);

        UIHelper.EnableGameObject(UiObjects.MoveButton, false);
        CompleteObjects.NextZoneButton.SetButtonEnable(false);
        CompleteObjects.CompleteButton.SetButtonEnable(false);

        if (userAreaMapData.ClearItemData != null)
        {
            foreach (var rewardItemData in userAreaMapData.ClearItemData)
            {
                if (rewardItemData == null)
                {
                    continue;
                }

                var itemData = PersistentScene.Static.ItemDataManager.GetItemData(rewardItemData.Number);
                PersistentScene.Static.BuildItemImage(itemData, Vector3.one * CompleteObjects.RewardItemSize, CompleteObjects.RewardThumbPosition.transform);

                UIHelper.SetUiLabelText(CompleteObjects.RewardTitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_ITEM));

                if (CompleteObjects.RewardNameDynamicLabel != null)
                {
                    CompleteObjects.RewardNameDynamicLabel.text = itemData.Name;
                    CompleteObjects.RewardNameDynamicLabel.StartRolling();
                }

                UIHelper.SetUiLabelText(CompleteObjects.RewardItemCountLabel, rewardItemData.Count);

                UIHelper.EnableGameObject(CompleteObjects.RewardThumbPosition, true);
                UIHelper.EnableGameObject(CompleteObjects.RewardItemCountPanel, true);

                rewardExists = true;
                break;
            }
        }

        if (userAreaMapData.ClearExp > 0)
        {
            CompleteObjects.ExpObject.SetUILabel(userAreaMapData.ClearExp, userAreaMapData.ClearBonusExp);
            expExsists = true;
        }

        if (userAreaMapData.ClearMoney > 0)
        {
            UIHelper.SetUiLabelText(CompleteObjects.PointObject.TitleLabel,
                UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_MONEY));
            CompleteObjects.PointObject.SetUILabel(userAreaMapData.ClearMoney, userAreaMapData.ClearBonusMoney);
            pointExists = true;
        }

        UIHelper.EnableGameObject(CompleteObjects.Panel, true);
    }

    /// <summary>
    /// Disabling the collider first blocks a second tap while the client event is being handled.
    /// Only after it is handled does the scene move to the area list and fade in over 0.2 seconds.
    /// </summary>
    private void OnClickComplete()
    {
        UIHelper.EnableUiCollider(CompleteObjects.CompleteButton.ButtonEnable, false);

        // The screen data should be described as landscape area list scene. 
        PersistentScene.Static.HandleClientEvent(ClientEventType.CompletePreviewScreen, new LeaveAreaEventData
            {
                ZoneId = PersistentScene.Static.CurrentAreaNumber
            },
            () =>
            {
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, () =>
                {
                    PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black, null);
                }, false, false);
            }
        );
    }

    /// <summary>
    /// Sets the index to CurrentDeckNo - 1 and lets OnChooseDeck advance from there; for example
    /// CurrentDeckNo 3 gives index 2, so the search starts at position 3 modulo the deck count.
    /// </summary>
    private void InitDeck()
    {
        var userDeckInfos = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();

        if (userDeckInfos.Count == 0)
        {
            return;
        }

        _currentDeckIndex = PersistentScene.Static.UserCardDeckManager.CurrentDeckNo - 1;

        OnChooseDeck();
    }

    /// <summary>
    /// Walks the decks in a circle from the one after _currentDeckIndex and requests the first one
    /// with any active slot. The loop stops on returning to _currentDeckIndex, so the current
    /// position is never chosen again. The index changes only in the success callback.
    /// </summary>
    private void OnChooseDeck()
    {
        var userDeckInfos = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();

        if (userDeckInfos.Count == 0)
        {
            return;
        }

        var nextDeckIndex = _currentDeckIndex + 1;
        // Example with 3 decks and index 2: (2 + 1) % 3 gives 0, so the search starts over at the
        // first deck.
        nextDeckIndex %= userDeckInfos.Count;

        while (_currentDeckIndex != nextDeckIndex)
        {
            var currentDeckInfo = userDeckInfos.ElementAt(nextDeckIndex);

            if (currentDeckInfo.Value.ActiveSlotIndexList.Count > 0)
            {
                DeckSettingScene.RequestChangeDeck(currentDeckInfo.Key,
                    () =>
                    {
                        _currentDeckIndex = nextDeckIndex;

                        if (UiObjects.DeckChangeButton == null)
                        {
                            return;
                        }

                        UiObjects.DeckChangeButton.SetDeckStatus(currentDeckInfo.Value);
                        UiObjects.DeckChangeButton.BeginDeckNameTweening();
                    }
                );
                break;
            }
            else
            {
                // Decks with no active slot are skipped; with 3 decks and index 2, positions 0 and
                // 1 both empty end the loop at 2 without a request.
                nextDeckIndex = (nextDeckIndex + 1) % userDeckInfos.Count;
            }
        }
    }

    /// <summary>
    /// Only flips the shared flag; UpdateAutoState picks it up on the next frame and updates the
    /// button and animators.
    /// </summary>
    private void OnClickAutoMoveToggle()
    {
        var lastAutoState = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
        var nextAutoState = !lastAutoState;

        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(nextAutoState);
    }

    #region enum

    public enum DimensionSceneType
    {
        None,
        Enter,
        Finish
    }

    /// <summary>
    /// Each value besides None matches a state name of the enter camera animator checked in
    /// UpdateEnterAnimatorState; None is only the initial value.
    /// </summary>
    public enum EnterSceneState
    {
        None,
        Intro,
        WaitingFly,
        Fly,
        WaitingFinish,
        ToBattle,
        End
    }

    /// <summary>
    /// Loop, Act and Clear match state names of the finish camera animator; None is only the
    /// initial value.
    /// </summary>
    public enum FinishSceneState
    {
        None,
        Loop,
        Act,
        Clear
    }

    #endregion
}
