/*
 * Runs the home lobby: it places the player's avatar, toggles alert badges from the shared alert
 * context, chains the welcome reward popups and drives the egg-acceleration popup. Awake hides
 * alerts, links lobby objects, starts the asynchronous avatar load and wires buttons. OnMoved then
 * sends a daily check whose response feeds RewardPopupCoroutine, which opens each bonus popup in
 * turn and waits for it to close. OnStatModified updates badges when state stats change, and
 * Update re-derives the recovery effects every frame. Acceleration fetches info, opens the popup,
 * checks Fp and remaining tries locally, then requests the result and plays its effect.
 */
using System.Collections;
using Shared.DataClass;
using UnityEngine;

public class HomeScene : BaseScene
{
    /// <summary>
    /// Idle clip started on the avatar's Animation right after CreatePlayerObject builds it, with
    /// automatic playback switched off first.
    /// </summary>
    public const string BaseIdleMotionName = "L_Idle_1";
    /// <summary>
    /// Scene anchors and transform values for the avatar. Position is the default parent.
    /// SitPositions is replaced from the LobbyComponent in ConnectCachedObjects. DummyPosition is
    /// the parent used by SetCharacterParentToDummy.
    /// </summary>
    [System.Serializable]
    public class AvatarGameObjectContainer
    {
        public GameObject Position         = null;
        public GameObject[] SitPositions   = null;
        public GameObject DummyPosition    = null;
        /// <summary>
        /// Uniform scale factor: the avatar's localScale becomes Vector3.one times this integer, so
        /// 2 gives (2, 2, 2) and the default 0 gives a zero scale until it is set in the inspector.
        /// </summary>
        public int Scale                   = 0;
        /// <summary>
        /// Euler angles in degrees, applied as the avatar's local rotation only when
        /// CreatePlayerObject first attaches it.
        /// </summary>
        public Vector3 Rotation            = Vector3.zero;
    }

    /// <summary>
    /// Lobby alert badges and labels. Every GameObject here is toggled through
    /// UIHelper.EnableGameObject, and HideAllAlert turns most of them off before InitAlertState and
    /// the stat callbacks re-evaluate them.
    /// </summary>
    [System.Serializable]
    public class AlertGameObjectContainer
    {
        // 상단 배너 이벤트
        public GameObject TriggerZone = null;
        public UITexture NoticeTexture = null;
        public UITexture NoticeTextureBack = null;

        // 리커버러 관련
        public GameObject RecoveryAlertObject = null;
        /// <summary>
        /// This, RecoveryAlertObject and RecoveryProcessingEffect are overwritten by
        /// ConnectCachedObjects with the lobby's recoverer effects whenever a LobbyComponent is
        /// found, so inspector values only remain when it is absent.
        /// </summary>
        public GameObject RecoveryIdleEffect = null;
        public GameObject RecoveryProcessingEffect = null;
        public GameObject RecoveryCardGrowSprite = null;
        public GameObject RecoveryWornRecoverSprite = null;
        public GameObject RecoveryCompleteSprite = null;

        // 가챠 알림
        public GameObject GachaRoomAlertObject = null;
        public UILabel GachaFriendNameLabel = null;
        /// <summary>
        /// Empty anchors whose localPosition is copied onto the gacha alert in OnStatModified: the
        /// auction anchor when an auction gacha exists, the base anchor otherwise.
        /// </summary>
        public Transform GachaRoomAlertBasePosition = null;
        public Transform GachaRoomAlertAuctionPosition = null;

        // 경매 가챠 알림
        public GameObject AuctionAlertObject = null;
        public UILabel AuctionLeftTimeLabel = null;

        // 월드보스
        public GameObject WorldBossAlertObject = null;

        // 전투 관련
        public GameObject BattleFriendAlertObject = null;
        public UILabel BattleFriendNameLabel = null;

        // 과제 관련
        public GameObject MissionAlertObject = null;

        // 우편함
        public GameObject MailAlertObject = null;
        /// <summary>
        /// While the mail alert is visible, OnStatModified shows exactly one of these two labels
        /// and prefers the reward label.
        /// </summary>
        public UILabel MailRewardLabel = null;
        public UILabel MailMessageLabel = null;
    }

    /// <summary>
    /// Lobby buttons paired with their captions; each SetActive method switches a button and its
    /// caption as one.
    /// </summary>
    [System.Serializable]
    public class LobbyButtonObjectContainer
    {
        // 휴식
        public GameObject RestoreObject = null;
        public GameObject RestoreLabel = null;

        // 상담소
        public GameObject GachaObject = null;
        public GameObject GachaLabel = null;

        public void SetActiveRestore(bool value)
        {
            UIHelper.EnableGameObject(RestoreObject, value);
            UIHelper.EnableGameObject(RestoreLabel, value);
        }

        public void SetActiveGacha(bool value)
        {
            UIHelper.EnableGameObject(GachaObject, value);
            UIHelper.EnableGameObject(GachaLabel, value);
        }
    }

    /// <summary>
    /// Parts of the egg-acceleration popup and its lobby button. EggAccelTimePanel is used by fixed
    /// index: entry 0 is the base panel shown on open and carrying the base effect, and entries 1
    /// to 6 are result panels picked by minute count in MakeEggAccelResultTime, so the array needs
    /// at least seven entries.
    /// </summary>
    [System.Serializable]
    public class EggAccelObjectContainer
    {
        public UnityEngine.GameObject ButtonEggAccel = null;
        public UnityEngine.GameObject Alert = null;
        public UnityEngine.GameObject EggAccelRoot = null;
        public EggAccelTimeComponent[] EggAccelTimePanel = null;
        public UILabel ErrorMessageLabel = null;
        public UILabel CurrentFpLabel = null;
        public UILabel CostFpLabel = null;
        public UnityEngine.GameObject ButtonCancel = null;
        public UnityEngine.GameObject ButtonOk = null;
        public UILabel CurAccelLabel = null;
        public UILabel MaxAccelLabel = null;
        /// <summary>
        /// Colours for CostFpLabel chosen in MakeEggAccelFpLabel: the enough colour when the cost
        /// does not exceed current Fp, the lack colour otherwise.
        /// </summary>
        public UnityEngine.Color FpEnoughColor;
        public UnityEngine.Color FpLackColor;
    }

    /// <summary>
    /// One result panel of the egg-acceleration popup. EffectPosition is the parent for spawned
    /// effects, and BoxPosition is the local position given to the acceleration effect's EtcObject.
    /// </summary>
    [System.Serializable]
    public class EggAccelTimeComponent
    {
        public UnityEngine.GameObject Root = null;
        public UnityEngine.Transform EffectPosition = null;
        public UnityEngine.Vector3 BoxPosition = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
    }

    [System.Serializable]
    public class LoginDailyRewardComponent
    {
        public UnityEngine.GameObject Button = null;
    }

    public AvatarGameObjectContainer AvatarGameObjects = null;
    public Shader ToonBasicShader = null;
    public Shader ToonLightedShader = null;
    public AlertGameObjectContainer AlertGameObjects = null;
    public LoginDailyRewardComponent LoginBonusObjects = null;
    public LobbyButtonObjectContainer LobbyButtonObjects = null;

    /// <summary>
    /// Animation component of the spawned avatar, set in the CreatePlayerObject callback. It stays
    /// null until the asynchronous load finishes, during the tutorial, or when the avatar has no
    /// Animation, and every reparenting method returns early while it is null.
    /// </summary>
    private Animation _playerObject                = null;
    /// <summary>
    /// Resource paths passed to FXLoader: the acceleration effect played on a result panel, and the
    /// base effect attached to panel 0 when the scene wakes.
    /// </summary>
    private const string RecoveryAccelEffectName = "FX/Rz_FAccel";
    private const string RecoveryAccelBaseEffectName = "FX/Rz_FAccelBase";
    public EggAccelObjectContainer EggAccelObjects = null;

    /// <summary>
    /// Popup instances built lazily by their getter methods and cached after the first successful
    /// build.
    /// </summary>
    private ComebackBonusComponent _comebackBonusComponent = null;
    private LoginBonusComponent _loginBonusComponent = null;

    public static bool IsNoticeLaunched = false;

    public GameObject CachedObjectsRoot = null;
    public GameObject CommuntyButton = null;

    /// <summary>
    /// The single live acceleration effect instance; PlayEffectCoroutine destroys it before
    /// spawning the next one, so repeated results do not stack effects.
    /// </summary>
    private GameObject _effectGameObject       = null;
    /// <summary>
    /// Acceleration effect prefab, loaded once and reused for every later result.
    /// </summary>
    private GameObject _effectResource         = null;
    /// <summary>
    /// True while the acceleration prefab is loading. During that time a second PlayEffectCoroutine
    /// exits at once and OnClickEggAccel ignores clicks.
    /// </summary>
    private bool _effectProcessing = false;

    /// <summary>
    /// Ambient loop started in Start and stopped in OnDestroy.
    /// </summary>
    public const string AmbientSoundName = "Sound/ambient_indoors";

    // 상속
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        // Reacts to state stats by reading the shared MainMenuAlertContext rather than the passed
        // value. Stat types other than the four handled here get only the base handling.
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        if (statType == StatType.GachaState)
        {
            // The gacha alert sits at the auction anchor whenever the auction alert is also shown,
            // and at the base anchor otherwise.
            if(PersistentScene.Static.MainMenuAlertContext.AuctionGachaExist)
            {
                AlertGameObjects.GachaRoomAlertObject.transform.localPosition = AlertGameObjects.GachaRoomAlertAuctionPosition.localPosition;
            }
            else
            {
                AlertGameObjects.GachaRoomAlertObject.transform.localPosition = AlertGameObjects.GachaRoomAlertBasePosition.localPosition;
            }

            UIManualButtonOffset offset = AlertGameObjects.GachaRoomAlertObject.GetComponent<UIManualButtonOffset>();
            if(offset != null)
            {
                offset.ResetPosition();
            }

            // The gacha alert needs both an existing room and a non-empty nickname. A room with a
            // null or empty nickname keeps the alert hidden, though the label text is still set.
            UIHelper.EnableGameObject(AlertGameObjects.GachaRoomAlertObject, PersistentScene.Static.MainMenuAlertContext.GachaRoomExist
                && string.IsNullOrEmpty(PersistentScene.Static.MainMenuAlertContext.GachaRoomNickName) == false);
            UIHelper.SetUiLabelText(AlertGameObjects.GachaFriendNameLabel, PersistentScene.Static.MainMenuAlertContext.GachaRoomNickName);
            UIHelper.EnableGameObject(AlertGameObjects.AuctionAlertObject, PersistentScene.Static.MainMenuAlertContext.AuctionGachaExist);
        }
        else if(statType == StatType.BattleState)
        {
            UIHelper.EnableGameObject(AlertGameObjects.WorldBossAlertObject, PersistentScene.Static.MainMenuAlertContext.WorldBossExist);
            // The friend battle alert needs a positive BattleCount and a non-empty nickname, while
            // the world boss alert depends only on WorldBossExist.
            UIHelper.EnableGameObject(AlertGameObjects.BattleFriendAlertObject, PersistentScene.Static.MainMenuAlertContext.BattleCount > 0 && string.IsNullOrEmpty(PersistentScene.Static.MainMenuAlertContext.BattleNickName) == false);
            UIHelper.SetUiLabelText(AlertGameObjects.BattleFriendNameLabel, PersistentScene.Static.MainMenuAlertContext.BattleNickName);
        }
        else if(statType == StatType.RewardState)
        {
            bool bReward = PersistentScene.Static.MainMenuAlertContext.RewardCount > 0;
            bool bMessage = PersistentScene.Static.MainMenuAlertContext.MessageCount > 0;

            // Rewards take priority over messages: with RewardCount 3 and MessageCount 5 the
            // reward label shows and the message label hides. The message label appears only when
            // RewardCount is 0 and MessageCount is positive. When both are zero only the alert
            // root is hidden, and the labels keep their last state.
            if (bReward)
            {
                UIHelper.EnableGameObject(AlertGameObjects.MailAlertObject, true);
                UIHelper.EnableGameObject(AlertGameObjects.MailRewardLabel, true);
                UIHelper.EnableGameObject(AlertGameObjects.MailMessageLabel, false);
            }
            else if (bMessage)
            {
                UIHelper.EnableGameObject(AlertGameObjects.MailAlertObject, true);
                UIHelper.EnableGameObject(AlertGameObjects.MailRewardLabel, false);
                UIHelper.EnableGameObject(AlertGameObjects.MailMessageLabel, true);
            }
            else
            {
                UIHelper.EnableGameObject(AlertGameObjects.MailAlertObject, false);
            }
        }
        else if (statType == StatType.DimensionState)
        {
            // The top banner trigger zone follows DimensionExist.
            UIHelper.EnableGameObject(AlertGameObjects.TriggerZone, PersistentScene.Static.MainMenuAlertContext.DimensionExist);
        }
    }

    private void Awake()
    {
        // Starts with every alert hidden so nothing shows before InitAlertState and the stat
        // callbacks decide. The lobby links are made before the avatar load starts, so sit
        // positions and recovery effects are already in place.
        HideAllAlert();
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        if(BaseMenuTemplateComponent != null)
        {
            BaseMenuTemplateComponent.ShowHomeButton = false;
            BaseMenuTemplateComponent.SetUseBackButton(false);
        }

        ConnectCachedObjects();
        // Avatar loading is asynchronous; _playerObject stays null until the loader callback runs.
        CreatePlayerObject();
        // The acceleration button stays hidden until RewardPopupCoroutine enables it from the
        // daily-check response. ClosePopup below re-shows the badge when the stored remaining
        // count is positive.
        UIHelper.EnableGameObject(EggAccelObjects.ButtonEggAccel, false);
        UIHelper.EnableGameObject(EggAccelObjects.Alert, false);
        ClosePopup();

        UIHelper.RegisterUIButtonHandler(EggAccelObjects.ButtonEggAccel, this.gameObject, OnClickEggAccel);
        UIHelper.RegisterUIButtonHandler(EggAccelObjects.ButtonCancel, this.gameObject, OnClickEggAccelCancel);
        UIHelper.RegisterUIButtonHandler(EggAccelObjects.ButtonOk, this.gameObject, OnClickTryAccel);
        // Attaches the base effect to panel 0 once for the scene; the instance is not tracked or
        // destroyed here.
        StartCoroutine(ShowBaseEffectCoroutine(EggAccelObjects.EggAccelTimePanel[0]));

        // 일일보상
        UIHelper.RegisterUIButtonHandler(LoginBonusObjects.Button, this.gameObject, OnClickLoginBonusOpen);
        // The login bonus button appears only when parsed event data from an earlier daily check
        // is already stored; DailyBonusCoroutine enables it after a fresh one.
        UIHelper.EnableGameObject(LoginBonusObjects.Button, PersistentScene.Static.LoginBonusInfo.EventData != null);

        // 커뮤니티 버튼 클릭
        UIHelper.RegisterUIButtonHandler(CommuntyButton, this.gameObject, OnClickCommunity);

        // 등록 보상 팝업 여부
        if(PersistentScene.Static.IsShowRegisteredRewardPopup)
        {
            // One-time popup: the flag is cleared right away so the next Awake does not show it
            // again.
            PersistentScene.Static.ShowGeneralPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REGISTER_REWARD_SUCCESS, null), null, false);
            PersistentScene.Static.IsShowRegisteredRewardPopup = false;
        }
    }

    public override void OnMoved()
    {
        // Every arrival at home re-runs the daily check, which also drives the reward popups,
        // before the HUD is refreshed.
        RequestHomeEnterEvent();
        BaseMenuTemplateComponent.UpdateHudState();
    }

    public void RequestHomeEnterEvent()
    {
        // SkipRequest comes from the base scene. When it is set, alerts are neither reset nor
        // refreshed and no daily check is sent, but stat label positions are still recalculated.
        if (SkipRequest == false)
        {
            InitAlertState();

            Shared.DailyCheck.Request request = null;
            // The success callback starts the popup chain on this component, so the chain stops if
            // the scene object is destroyed midway.
            PersistentScene.RequestToServer(request, response => StartCoroutine(RewardPopupCoroutine(response)), ShowErrorMessage);
        }

        RefreshConcatedStatLabelsPosition();
    }

    /// <summary>
    /// Failure callback handed to the daily-check request.
    /// </summary>
    public static void ShowErrorMessage(Shared.DailyCheck.Response response)
    {
    }

    private void Start()
    {
        PersistentScene.Static.AudioManager.PlayAmbience(AmbientSoundName);
    }

    private void Update()
    {
        // Recovery effects are re-derived from the egg list every frame rather than on a stat
        // change.
        UpdateRecoveryState();
    }

    private IEnumerator RewardPopupCoroutine(Shared.DailyCheck.Response response)
    {
        // Response values are stored first, so the acceleration button and badge reflect this
        // response before any popup appears. The button shows only when the content switch allows
        // egg acceleration and BasicEggAccelCount is non-zero.
        PersistentScene.Static.VisibleCouponUI = response.VisibleCouponUI;
        PersistentScene.Static.EventEggAccelDataManager.BasicEggAccelCount = response.BasicEggAccelCount;
        PersistentScene.Static.SetStat(StatType.RemainEggAccelCount, response.RemainEggAccelCount);
        if (PersistentScene.Static.EnableContentDataManager.GetData().EggAccel == true)
        {
            UIHelper.EnableGameObject(EggAccelObjects.ButtonEggAccel, response.BasicEggAccelCount != 0);
            UIHelper.EnableGameObject(EggAccelObjects.Alert, response.RemainEggAccelCount > 0);
        }

        // 기간 한정 보상
        if (response.TimeLimitedBonusInfos != null && response.TimeLimitedBonusInfos.Length > 0)
        {
            // The popups run strictly in order: time-limited, new user, comeback, daily, then
            // monthly. Each yield waits until that popup closes, so only one is on screen at a
            // time. A missing section is skipped without delay.
            yield return StartCoroutine(TimeLimitedBonusCoroutine(response.TimeLimitedBonusInfos));
        }

        // 신규유저 보상
        if (response.EventNewUserBonusData != null)
        {
            yield return StartCoroutine(NewUserBonusCoroutine(response.EventNewUserBonusData, response.NewUserBonusCount, response.NewUserStartMs, response.NewUserEndMs));
        }

        // 컴백 보상
        if(response.EventComebackBonusData != null)
        {
            yield return StartCoroutine(ComebackBonusCoroutine(response.EventComebackBonusData, response.ComebackBonusCount));
        }

        // 일일 보상
        {
            // Money and Fp are applied even when no daily bonus data came back.
            PersistentScene.Static.SetStat(StatType.Money, response.Money);
            PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
            if(response.EventDailyBonusData != null)
            {
                yield return StartCoroutine(DailyBonusCoroutine(response.EventDailyBonusData, response.DailyBonusCount, response.DailyBonusReceive));
            }
        }

        // 매달 캐쉬 보상
        if (response.UserMonthlyInfo != null)
        {
            // A negative Cash value leaves the stored cash untouched, while the monthly popup
            // logic still runs.
            if (response.UserMonthlyInfo.Cash >= 0)
            {
                PersistentScene.Static.SetStat(StatType.Cash, response.UserMonthlyInfo.Cash);
            }
            yield return StartCoroutine(MonthlyCashCoroutine(response.UserMonthlyInfo));
        }
    }

    /// <summary>
    /// Uses the same lazily built panel as the comeback bonus, through a different ShowPanel
    /// overload. It polls every 0.2 seconds until the panel and both its card info and card list
    /// sub-panels are inactive. If the panel cannot be built, it returns at once.
    /// </summary>
    private IEnumerator NewUserBonusCoroutine(EventNewUserBonusData eventNewUserBonusData, int receivedCount, long startTimeMs, long endTimeMs)
    {
        var component = GetComebackBonusComponent();
        if (component != null)
        {
            component.ShowPanel(eventNewUserBonusData, receivedCount, startTimeMs, endTimeMs);
            while (true)
            {
                if (component.RootPanel.gameObject.activeInHierarchy ||
                    component.BonusCardInfoComponent.RootPanel.gameObject.activeInHierarchy ||
                    component.BonusCardListComponent.RootPanel.gameObject.activeInHierarchy)
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Polls the comeback panel's root every 0.2 seconds and finishes once it is no longer active
    /// in the hierarchy, which lets RewardPopupCoroutine continue.
    /// </summary>
    private IEnumerator ComebackBonusCoroutine(EventComebackBonusData eventComebackBonusData, int receivedCount)
    {
        var component = GetComebackBonusComponent();
        if (component != null)
        {
            component.ShowPanel(eventComebackBonusData, receivedCount);
            while (true)
            {
                if (component.RootPanel.gameObject.activeInHierarchy)
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same wait pattern for the time-limited bonus popup; the second ShowBonus argument is passed
    /// as false.
    /// </summary>
    private IEnumerator TimeLimitedBonusCoroutine(TimeLimitedBonusInfo[] timeLimitedBonusInfos)
    {
        var component = GetPopupTimeLimitedBonusComponent();
        if (component != null)
        {
            component.ShowBonus(timeLimitedBonusInfos, false);
            while (true)
            {
                if (component.RootPanel.gameObject.activeInHierarchy)
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Parses the daily bonus data and stores it with the day index in LoginBonusInfo, so the lobby
    /// button can reopen the panel later. The panel opens automatically only when bonusReceive is
    /// true; otherwise component stays null and the coroutine ends without waiting.
    /// </summary>
    private IEnumerator DailyBonusCoroutine(EventDailyBonusData bonusData, int bonusCount, bool bonusReceive)
    {
        LoginBonusComponent component = null;
        EventDailyBonusParsedData eventData = new EventDailyBonusParsedData(bonusData);
        eventData.ParseData();
        PersistentScene.Static.LoginBonusInfo.EventData = eventData;
        PersistentScene.Static.LoginBonusInfo.DayIndex = bonusCount;
        UIHelper.EnableGameObject(LoginBonusObjects.Button, true);

        if(bonusReceive == true)
        {
            component = GetLoginBonusComponent();
            if (component != null)
            {
                component.InitLoginBonus(eventData, bonusCount, true);
            }
        }

        if(component != null)
        {
            while (true)
            {
                if (component.RootPanel.gameObject.activeInHierarchy)
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    break;
                }
            }
        }
    }

    private IEnumerator MonthlyCashCoroutine(Shared.DataClass.UserMonthlyInfo userMonthlyInfo)
    {
        // None means no monthly popup at all, and a false SetData also skips it, so the chain
        // never waits on a popup that was not shown.
        if (userMonthlyInfo.Type == MonthlyPopupType.None)
        {
            yield break;
        }
        var component = GetMonthlyCashComponent();
        if(component.SetData(userMonthlyInfo) == false)
        {
            yield break;
        }

        component.ShowPopup();
        while (true)
        {
            if (component.PopupRoot.gameObject.activeInHierarchy)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Reports whether the shared inspect popup is visible.
    /// </summary>
    public static bool IsShowInspect()
    {
        PopupInspectComponent component = BaseScene.GetInspectComponent();
        return component.IsShow();
    }

    public static void ShowInspect()
    {
        PopupInspectComponent component = BaseScene.GetInspectComponent();
        // Returns without changes when there is no popup or it is already open, so a second call
        // does not reset its data.
        if (null == component || component.IsShow())
        {
            return;
        }

        var data = PersistentScene.Static.InspectInfoDataManager.GetData();
        component.SetupInspectPopup(data);
        component.ShowInspect();
    }

    #region PlayerObject
    // 캐시된 게임오브젝트들 연결
    private void ConnectCachedObjects()
    {
        // Looks for the LobbyComponent anywhere under the cached objects root. Without one, the
        // inspector values for sit positions and recovery effects are kept.
        LobbyComponent lobbyComponent = CachedObjectsRoot.GetComponentInChildren<LobbyComponent>();
        if(lobbyComponent == null)
        {
            return;
        }

        AvatarGameObjects.SitPositions                 = lobbyComponent.AvatarPositions;
        AlertGameObjects.RecoveryAlertObject           = lobbyComponent.RecovererFinishedEffect;
        AlertGameObjects.RecoveryIdleEffect            = lobbyComponent.RecovererIdleEffect;
        AlertGameObjects.RecoveryProcessingEffect      = lobbyComponent.RecovererProcessingEffect;
    }

    // 최초에 플레이어 오브젝트 생성
    public void CreatePlayerObject()
    {
        // No avatar is built during the tutorial, which leaves _playerObject null.
        if (PersistentScene.Static.TutorialProcessor.IsInTutorial == true)
        {
            return;
        }

        // An earlier avatar is destroyed first, so repeated calls keep a single one.
        if(_playerObject != null)
        {
            Destroy(_playerObject.gameObject);
            _playerObject = null;
        }

        var avatarSkinData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData(PersistentScene.Static.AccountInfo.AvatarIndex);
        CharacterLoader.CreateCharacter(avatarSkinData, true, CharacterLoaderColorType.Normal, (playerObject) =>
        {
            // A failed load gives a null object, and nothing is attached.
            if (playerObject == null)
            {
                return;
            }

            playerObject.transform.parent = AvatarGameObjects.Position.transform;
            playerObject.transform.localScale = Vector3.one * AvatarGameObjects.Scale;
            playerObject.transform.localPosition = Vector3.zero;
            playerObject.transform.localRotation = Quaternion.Euler(AvatarGameObjects.Rotation);
            // Copies Position's layer onto every descendant, including inactive ones because of
            // the true argument, so the whole avatar shares that layer.
            foreach (var child in playerObject.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = AvatarGameObjects.Position.gameObject.layer;
            }

            // Without an Animation component the object stays in the scene but _playerObject
            // remains null, so later reparenting calls do nothing.
            _playerObject = playerObject.GetComponent<Animation>();
            if (_playerObject == null)
            {
                return;
            }
            // Automatic playback is turned off so the idle clip is the one that runs.
            _playerObject.playAutomatically = false;
            _playerObject.Play(BaseIdleMotionName);

            // Gives the avatar a back reference to this scene and its skin data; each freshly
            // created avatar gets its own CharacterComponent.
            var characterComponent = _playerObject.gameObject.AddComponent<CharacterComponent>();
            if (characterComponent != null)
            {
                characterComponent.HomeScene = this;
                characterComponent.AvatarSkinData = avatarSkinData;
            }
        });
    }
    /// <summary>
    /// Moves the avatar onto a randomly chosen sit position. Without force, it returns if the
    /// avatar is already parented to any non-null sit position, so repeated calls keep it in place.
    /// With force it always picks again, possibly the same seat. Random.Range on ints excludes the
    /// upper bound, so with three seats the index is 0, 1 or 2.
    /// </summary>
    public void SetCharacterParentToSitPosition(bool force = false)
    {
		if (AvatarGameObjects.SitPositions == null)
		{
			return;
		}
        if(_playerObject == null)
        {
            return;
        }

        if (force == false)
        {
            foreach (var pos in AvatarGameObjects.SitPositions)
            {
                if (pos == null)
                {
                    continue;
                }
                if (_playerObject.transform.parent == pos.transform)
                {
                    return;
                }
            }
        }

        int rand = Random.Range(0, AvatarGameObjects.SitPositions.Length);
        _playerObject.transform.parent = AvatarGameObjects.SitPositions[rand].transform;
        _playerObject.transform.localRotation = Quaternion.identity;
        _playerObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Puts the avatar back under Position with zero local offset, identity rotation and the
    /// uniform Scale.
    /// </summary>
    public void ResetCharacterParent()
    {
        if(AvatarGameObjects.Position == null || _playerObject == null)
        {
            return;
        }

        _playerObject.transform.parent = AvatarGameObjects.Position.transform;
        _playerObject.transform.localRotation = Quaternion.identity;
        _playerObject.transform.localPosition = Vector3.zero;
        _playerObject.transform.localScale = AvatarGameObjects.Scale * Vector3.one;

    }

    /// <summary>
    /// Parks the avatar under DummyPosition with the same reset of rotation, position and scale.
    /// </summary>
    public void SetCharacterParentToDummy()
    {
        if (AvatarGameObjects.Position == null || _playerObject == null)
        {
            return;
        }

        _playerObject.transform.parent = AvatarGameObjects.DummyPosition.transform;
        _playerObject.transform.localRotation = Quaternion.identity;
        _playerObject.transform.localPosition = Vector3.zero;
        _playerObject.transform.localScale = AvatarGameObjects.Scale * Vector3.one;
    }

    private void OnDestroy()
    {
        // Destroys the avatar along with the scene and stops the ambience started in Start.
        if(_playerObject != null)
        {
            Destroy(_playerObject.gameObject);
        }

        PersistentScene.Static.AudioManager.StopAmbience(true);
    }

    #endregion // #PlayerObject

    /// <summary>
    /// Builds the bonus panel from the Resources prefab on first use and caches it. A missing
    /// prefab returns null, and the next call tries again. The panel is placed under the shared UI
    /// anchor. Only when it has a ComebackBonusComponent is it pushed to z -15, with its card
    /// selection routed to RequestNewUserBonusCardSelect.
    /// </summary>
    private ComebackBonusComponent GetComebackBonusComponent()
    {
        if(_comebackBonusComponent == null)
        {
            GameObject prefab = Resources.Load("Prefab/ComebackBonusPanel") as GameObject;
            if(prefab == null)
            {
                return null;
            }

            GameObject instance = Instantiate(prefab) as GameObject;
            if(instance == null)
            {
                return null;
            }

            instance.transform.parent = PersistentScene.Static.UIAnchor.transform;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
            _comebackBonusComponent = instance.GetComponent<ComebackBonusComponent>();
            if (_comebackBonusComponent != null)
            {
                instance.transform.localPosition = new Vector3(0, 0, -15);
                _comebackBonusComponent.ActionSelectCard = RequestNewUserBonusCardSelect;
            }
        }

        return _comebackBonusComponent;
    }

    /// <summary>
    /// Sends the chosen card number to the server. On success it shows a confirmation popup whose
    /// close callback calls CloseAll on the bonus panel.
    /// </summary>
    private void RequestNewUserBonusCardSelect(int cardNumber)
    {
        var request = new Shared.ReceiveNewUserCard.Request()
        {
            CardNumber = cardNumber,
        };
        PersistentScene.RequestToServer(request, response =>
        {
            string message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.NEWUSER_BONUS_CARD_RECEIVE);
            PersistentScene.Static.ShowGeneralPopup(message, PostProcessNewUserBonusCard);
        });
    }

    private void PostProcessNewUserBonusCard()
    {
        var component = GetComebackBonusComponent();
        component.CloseAll();
    }

    #region Alert

    /// <summary>
    /// Re-registers the alert click handlers on each home entry and hides all alerts. It then
    /// re-evaluates the mission badge, reloads the event banner and asks the shared alert context
    /// for a full refresh.
    /// </summary>
    private void InitAlertState()
    {
        if(this.gameObject == null)
        {
            return;
        }

        UIHelper.RegisterObjectButtonHandler(AlertGameObjects.NoticeTexture, this.gameObject, OnClickEventAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.GachaRoomAlertObject, this.gameObject, OnClickGachaAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.AuctionAlertObject, this.gameObject, OnClickAuctionGachaAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.WorldBossAlertObject, this.gameObject, OnClickWorldBossAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.BattleFriendAlertObject, this.gameObject, OnClickBattleAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.MissionAlertObject, this.gameObject, OnClickMissionAlert);
        UIHelper.RegisterUIButtonHandler(AlertGameObjects.MailAlertObject, this.gameObject, OnClickMailAlert);

        HideAllAlert();

        InitMissionAlertState();
        InitEventAlert();

        PersistentScene.Static.MainMenuAlertContext.RefreshMainMenuAlertContext(true);
    }

    /// <summary>
    /// Hides the alert roots; the recovery idle and processing effects are left to
    /// UpdateRecoveryState, which sets them every frame.
    /// </summary>
    public void HideAllAlert()
    {
        UIHelper.EnableGameObject(AlertGameObjects.TriggerZone, false);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.GachaRoomAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.AuctionAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.WorldBossAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.BattleFriendAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.MissionAlertObject, false);
        UIHelper.EnableGameObject(AlertGameObjects.MailAlertObject, false);
    }

    private void OnClickCommunity()
    {
        var baseMenu = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
        baseMenu.OnClickCommunity();
    }

    private void OnClickMailAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeMailNew);
    }

    private void OnClickMissionAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeMission);
    }

    /// <summary>
    /// Lazily builds the login bonus panel under the UI anchor at z -15, hidden, so that a click on
    /// its root closes it. With ignoreInitialize true it only returns the cached panel, possibly
    /// null, and never builds one.
    /// </summary>
    public LoginBonusComponent GetLoginBonusComponent(bool ignoreInitialize = false)
    {
        if (_loginBonusComponent == null && ignoreInitialize == false)
        {
            GameObject prefab = Resources.Load("Prefab/LoginBonusPanel") as GameObject;
            if (prefab == null)
            {
                return null;
            }

            GameObject instance = Instantiate(prefab) as GameObject;
            if (instance == null)
            {
                return null;
            }

            instance.transform.parent = PersistentScene.Static.UIAnchor.transform;
            instance.transform.localScale = Vector3.one;
            instance.transform.localPosition = new Vector3(0, 0, -15);
            _loginBonusComponent = instance.GetComponent<LoginBonusComponent>();
            UIHelper.RegisterUIButtonHandler(_loginBonusComponent.RootPanel, this.gameObject, OnClickLoginBonusComponent);
            UIHelper.EnableGameObject(_loginBonusComponent.RootPanel, false);
        }

        return _loginBonusComponent;
    }

    /// <summary>
    /// Closes the panel on a click unless a process is still running; this path never creates the
    /// panel.
    /// </summary>
    public void OnClickLoginBonusComponent()
    {
        var component = GetLoginBonusComponent(true);
        if (component == null)
        {
            return;
        }

        if (component.ProcessExist)
        {
            return;
        }

        UIHelper.EnableGameObject(component.RootPanel, false);
    }

    /// <summary>
    /// Initializes the panel from the stored daily data only when needed. If it is still not
    /// initialized afterwards, the panel stays hidden.
    /// </summary>
    private void OnClickLoginBonusOpen()
    {
        var component = GetLoginBonusComponent();
        if (component == null)
        {
            return;
        }

        if (component.ProcessExist)
        {
            return;
        }

        if (component.Initialized == false)
        {
            component.InitLoginBonus(PersistentScene.Static.LoginBonusInfo.EventData, PersistentScene.Static.LoginBonusInfo.DayIndex, false);
        }

        if (component.Initialized == false)
        {
            return;
        }

        UIHelper.EnableGameObject(component.RootPanel, true);
    }

    /// <summary>
    /// Moves to the scene of the banner recorded by the callback in InitEventAlert.
    /// </summary>
    private void OnClickEventAlert()
    {
        BaseMenuTemplateComponent.MoveSceneByBannerType(PersistentScene.Static.GameNoticeContainer._currentHomeBanner.BannerType);
    }

    private void OnClickBattleAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRaidList);
    }

    private void OnClickWorldBossAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeWorldBoss);
    }

    private void OnClickGachaAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeGacha);
    }

    private void OnClickAuctionGachaAlert()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAuctionGacha);
    }

    private void InitMissionAlertState()
    {
        UIHelper.EnableGameObject(AlertGameObjects.MissionAlertObject, MissionScene.GetAlertState(false));
    }

    private void InitEventAlert()
    {
        // The callback stores the banner being shown, so OnClickEventAlert knows where to go.
        StartCoroutine(BaseMenuTemplateComponent.ShowEventBannerCoroutine(BannerUrlType.All, (x) => PersistentScene.Static.GameNoticeContainer._currentHomeBanner = x, AlertGameObjects.NoticeTexture, AlertGameObjects.NoticeTextureBack));
    }

    /// <summary>
    /// Derives one recovery state, where completion wins over any running process. For example,
    /// isComplete false with CardGrow running gives Process, showing the processing effect and the
    /// card grow sprite. isComplete true shows the alert and the complete sprite whatever
    /// processType is. Exactly one of the idle, processing and alert effects is enabled.
    /// </summary>
    private void UpdateRecoveryState()
    {
        bool isComplete = false;
        RecoveryTimeType processType = RecoveryTimeType.None;
        System.DateTime endTime = new System.DateTime();

        PersistentScene.Static.UserEggDataList.GetState(out isComplete, out processType, out endTime);
        RecoveryStateType recoveryState = RecoveryStateType.None;
        if (isComplete == true)
        {
            recoveryState = RecoveryStateType.Complete;
        }
        else if (processType != RecoveryTimeType.None)
        {
            recoveryState = RecoveryStateType.Process;
        }

        UIHelper.EnableGameObject(AlertGameObjects.RecoveryIdleEffect, recoveryState == RecoveryStateType.None);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryProcessingEffect, recoveryState == RecoveryStateType.Process);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryAlertObject, recoveryState == RecoveryStateType.Complete);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryCardGrowSprite, recoveryState == RecoveryStateType.Process && processType == RecoveryTimeType.CardGrow);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryWornRecoverSprite, recoveryState == RecoveryStateType.Process && processType == RecoveryTimeType.Recover);
        UIHelper.EnableGameObject(AlertGameObjects.RecoveryCompleteSprite, recoveryState == RecoveryStateType.Complete);
    }

    #endregion // #Alert

    #region EggAccelTime
    /// <summary>
    /// Shows an error inside the acceleration popup, hiding all result panels first by default.
    /// </summary>
    private void ShowEggAccelErrorMessage(string errorMessage, bool bCloseTimeSprite = true)
    {
        if (bCloseTimeSprite == true)
        {
            foreach (EggAccelTimeComponent component in EggAccelObjects.EggAccelTimePanel)
            {
                UIHelper.EnableGameObject(component.Root, false);
            }
        }

        UIHelper.SetUiLabelText(EggAccelObjects.ErrorMessageLabel, errorMessage);
        UIHelper.EnableGameObject(EggAccelObjects.ErrorMessageLabel, true);
    }

    /// <summary>
    /// Local check before the acceleration request is sent. The first test compares current Fp with
    /// the cost for the current remaining count. The second reduces to remaining count &lt;= 0:
    /// with a maximum of 5 and 0 remaining, tryable is 5 and 5 &lt;= 5 fails the check; with 2
    /// remaining, tryable is 3 and the request goes ahead.
    /// </summary>
    private bool PreProcessEggAccel()
    {
        int currentFp = PersistentScene.Static.AccountInfo.Fp;
        int remainAccelCount = PersistentScene.Static.AccountInfo.RemainEggAccelCount;
        int needFp = PersistentScene.Static.EventEggAccelDataManager.GetEggAccelFpCostByRemainAccelCount(remainAccelCount);
        if(currentFp < needFp)
        {
            string message = UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOVERY_ACCEL_NOT_ENOUGH_FP);
            ShowEggAccelErrorMessage(message);
            return false;
        }

        int maxTryEggAccelCount = PersistentScene.Static.EventEggAccelDataManager.MaxEggAccelCount;
        int maxTryableEggAccelCount = maxTryEggAccelCount - remainAccelCount;
        if (maxTryEggAccelCount <= maxTryableEggAccelCount)
        {
            string message = UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.RECOVERY_ACCEL_ALL_USE);
            ShowEggAccelErrorMessage(message);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The two subtractions cancel, so the badge shows whenever the stored remaining count is
    /// positive: a maximum of 5 and 2 remaining give 3, then 5 - 3 = 2. Every part of the popup is
    /// then hidden.
    /// </summary>
    private void ClosePopup()
    {
        int maxEggAccelCount = PersistentScene.Static.EventEggAccelDataManager.MaxEggAccelCount;
        int remainEggAccelCount = maxEggAccelCount - PersistentScene.Static.AccountInfo.RemainEggAccelCount;
        int accelableCount = maxEggAccelCount - remainEggAccelCount;
        UIHelper.EnableGameObject(EggAccelObjects.Alert, accelableCount > 0);

        foreach (EggAccelTimeComponent component in EggAccelObjects.EggAccelTimePanel)
        {
            UIHelper.EnableGameObject(component.Root, false);
        }

        UIHelper.EnableGameObject(EggAccelObjects.ErrorMessageLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.CurrentFpLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.CostFpLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.CurAccelLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.MaxAccelLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.EggAccelRoot, false);
    }

    /// <summary>
    /// Clears the result panels and the error label before a new result is shown.
    /// </summary>
    private void InitEggAccelPopupUI()
    {
        foreach (EggAccelTimeComponent component in EggAccelObjects.EggAccelTimePanel)
        {
            UIHelper.EnableGameObject(component.Root, false);
        }

        UIHelper.EnableGameObject(EggAccelObjects.ErrorMessageLabel, false);
    }

    /// <summary>
    /// Current Fp and the cost are formatted with group separators, so 12345 shows as 12,345 under
    /// a comma-separator culture. A negative cost shows "--" and, being below any non-negative Fp,
    /// takes the enough colour.
    /// </summary>
    private void MakeEggAccelFpLabel()
    {
        int currentFp = PersistentScene.Static.AccountInfo.Fp;
        int needFp = PersistentScene.Static.EventEggAccelDataManager.GetEggAccelFpCostByRemainAccelCount(PersistentScene.Static.AccountInfo.RemainEggAccelCount);

        UIHelper.SetUiLabelText(EggAccelObjects.CurrentFpLabel, string.Format("{0:#,##0}", currentFp));
        UIHelper.EnableGameObject(EggAccelObjects.CurrentFpLabel, true);

        if (needFp <= currentFp)
        {
            UIHelper.SetUiWidgetColor(EggAccelObjects.CostFpLabel, EggAccelObjects.FpEnoughColor);
        }
        else
        {
            UIHelper.SetUiWidgetColor(EggAccelObjects.CostFpLabel, EggAccelObjects.FpLackColor);
        }
        if (0 <= needFp)
        {
            UIHelper.SetUiLabelText(EggAccelObjects.CostFpLabel, string.Format("{0:#,##0}", needFp));
        }
        else
        {
            UIHelper.SetUiLabelText(EggAccelObjects.CostFpLabel, "--");
        }
        UIHelper.EnableGameObject(EggAccelObjects.CostFpLabel, true);
    }

    private void MakeEggAccelStatusLabel(int remainAccelCount, int maxAccelCount)
    {
        UIHelper.SetUiLabelText(EggAccelObjects.CurAccelLabel, remainAccelCount.ToString());
        UIHelper.EnableGameObject(EggAccelObjects.CurAccelLabel, true);

        UIHelper.SetUiLabelText(EggAccelObjects.MaxAccelLabel, maxAccelCount.ToString());
        UIHelper.EnableGameObject(EggAccelObjects.MaxAccelLabel, true);
    }

    /// <summary>
    /// Maps the granted minutes to a result panel. The values 30, 60, 180, 360, 720 and 1440 use
    /// panels 1 to 6 and also play the acceleration effect. Any other value, say 45, shows base
    /// panel 0 without an effect. The map is rebuilt on each call.
    /// </summary>
    private void MakeEggAccelResultTime(int timeMin)
    {
        System.Collections.Generic.Dictionary<int, EggAccelTimeComponent> dicEggAccelTimeComponentMap = new System.Collections.Generic.Dictionary<int, EggAccelTimeComponent>() 
        {
            {30, EggAccelObjects.EggAccelTimePanel[1]},
            {60, EggAccelObjects.EggAccelTimePanel[2]},
            {180, EggAccelObjects.EggAccelTimePanel[3]},
            {360, EggAccelObjects.EggAccelTimePanel[4]},
            {720, EggAccelObjects.EggAccelTimePanel[5]},
            {1440, EggAccelObjects.EggAccelTimePanel[6]}
        };

        EggAccelTimeComponent component;
        bool bShowBaseTime = false;
        if (dicEggAccelTimeComponentMap.TryGetValue(timeMin, out component) == false)
        {
            bShowBaseTime = true;
            component = EggAccelObjects.EggAccelTimePanel[0];
        }

        UIHelper.EnableGameObject(component.Root, true);
        if (bShowBaseTime == false)
        {
            StartCoroutine(PlayEffectCoroutine(component));
        }
    }

    /// <summary>
    /// Loads the base effect, waiting a frame at a time until the loader callback fires, and logs
    /// any error text. If a resource came back, it attaches an instance under the given panel's
    /// effect position.
    /// </summary>
    private IEnumerator ShowBaseEffectCoroutine(EggAccelTimeComponent eggAccelTimeComponent)
    {
        GameObject effectResource = null;
        bool bLoadComplete = false;

        FXLoader.LoadFX(RecoveryAccelBaseEffectName, (fxResource, e) =>
        {
            if (string.IsNullOrEmpty(e) == false)
            {
                DebugWrapper.LogError(e);
            }
            effectResource = fxResource;
            bLoadComplete = true;
        });

        while (bLoadComplete == false)
        {
            yield return null;
        }

        if (effectResource == null)
        {
            yield break;
        }

        GameObject effectGameObject = Instantiate(effectResource) as GameObject;
        if (effectGameObject != null)
        {
            effectGameObject.transform.parent = eggAccelTimeComponent.EffectPosition;
            effectGameObject.transform.localPosition = Vector3.zero;
            effectGameObject.transform.localScale = Vector3.one;
            effectGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Loads the acceleration prefab once into _effectResource, guarded by _effectProcessing, then
    /// replaces the single effect instance and parents it to the panel. The flag is cleared only
    /// after the loader callback arrives.
    /// </summary>
    private IEnumerator PlayEffectCoroutine(EggAccelTimeComponent eggAccelTimeComponent)
    {
        if (_effectResource == null)
        {
            if (_effectProcessing == true)
            {
                yield break;
            }
            _effectProcessing = true;

            bool bShowEffect = false;
            FXLoader.LoadFX(RecoveryAccelEffectName, (fxResource, e) =>
            {
                if (string.IsNullOrEmpty(e) == false)
                {
                    DebugWrapper.LogError(e);
                }
                _effectResource = fxResource;
                bShowEffect = true;
            });

            while (bShowEffect == false)
            {
                yield return null;
            }
            _effectProcessing = false;
        }

        if(_effectResource == null)
        {
            yield break;
        }

        Destroy(_effectGameObject);
        _effectGameObject = Instantiate(_effectResource) as GameObject;
        if (_effectGameObject != null)
        {
            _effectGameObject.transform.parent = eggAccelTimeComponent.EffectPosition;
            _effectGameObject.transform.localPosition = Vector3.zero;
            _effectGameObject.transform.localScale = Vector3.one;
            _effectGameObject.SetActive(true);

            // 구조가 바뀌면 수정할 필요가 있음
            BattleEffectComponent fxComp = _effectGameObject.GetComponent<BattleEffectComponent>();
            // When the effect carries a BattleEffectComponent, its sound plays and its EtcObject
            // is moved to the panel's BoxPosition.
            if (fxComp != null)
            {
                fxComp.PlaySound();

                if (fxComp.EtcObject != null)
                {
                    fxComp.EtcObject.transform.localPosition = eggAccelTimeComponent.BoxPosition;
                }
            }
        }
    }

    /// <summary>
    /// Opens the popup on the base panel with the error hidden, then fills the Fp and count labels
    /// from the freshly saved data and the response.
    /// </summary>
    private void PopupEggAccel(Shared.AccelEggInfo.Response response)
    {
        UIHelper.EnableGameObject(EggAccelObjects.EggAccelRoot, true);
        UIHelper.EnableGameObject(EggAccelObjects.ErrorMessageLabel, false);
        UIHelper.EnableGameObject(EggAccelObjects.EggAccelTimePanel[0].Root, true);

        MakeEggAccelFpLabel();
        MakeEggAccelStatusLabel(response.RemainEggAccelCount, response.MaxEggAccelCount);
    }

    /// <summary>
    /// Fetches fresh acceleration info before opening the popup; the cost list and counts are saved
    /// first, so the labels built in PopupEggAccel use them.
    /// </summary>
    private void OnClickEggAccel()
    {
        if (_effectProcessing == true)
        {
            return;
        }

        Shared.AccelEggInfo.Request request = null;
        PersistentScene.RequestToServer(request, response =>
        {
            PersistentScene.Static.EventEggAccelDataManager.SetEggAccelFpCostList(response.EggAccelFpCosts);
            SaveDataByAccelEggResponse(response.BasicEggAccelCount, response.MaxEggAccelCount, response.RemainEggAccelCount, response.CurrFp);
            PopupEggAccel(response);
        });
    }

    private void OnClickEggAccelCancel()
    {
        ClosePopup();
    }

    /// <summary>
    /// Handles both success and popup-type errors from the acceleration request. On success the
    /// data is saved before the labels are built, so the cost and counts reflect the result. Any
    /// other code writes the localized error into the popup's label.
    /// </summary>
    private void ProcessRecvAccelEgg(Shared.AccelEgg.Response response)
    {
        InitEggAccelPopupUI();

        if (response.BaseErrorCode == Shared.BaseSocketItem.BaseErrorCode.Success)
		{
			SaveDataByAccelEggResponse(response.BasicEggAccelCount, response.MaxEggAccelCount, response.RemainEggAccelCount, response.ResultFp);
			MakeEggAccelResultTime(response.AccelTimeMin);
			MakeEggAccelFpLabel();
			MakeEggAccelStatusLabel(response.RemainEggAccelCount, response.MaxEggAccelCount);
		}

		else
		{
			string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			UIHelper.SetUiLabelText(EggAccelObjects.ErrorMessageLabel, message);
			UIHelper.EnableGameObject(EggAccelObjects.ErrorMessageLabel, true);
		}
    }

    /// <summary>
    /// Single place that writes acceleration counts and Fp from a response into shared state.
    /// </summary>
    private void SaveDataByAccelEggResponse(int basicEggAccelCount, int maxEggAccelCount, int remainEggAccelCount, int currFp)
    {
        PersistentScene.Static.EventEggAccelDataManager.BasicEggAccelCount = basicEggAccelCount;
        PersistentScene.Static.EventEggAccelDataManager.MaxEggAccelCount = maxEggAccelCount;
        PersistentScene.Static.SetStat(StatType.RemainEggAccelCount, remainEggAccelCount);
        PersistentScene.Static.SetStat(StatType.Fp, currFp);
    }

    /// <summary>
    /// Validates locally first. The failure callback keeps PopupErrorMsg errors inside the popup
    /// through ProcessRecvAccelEgg and shows other errors in the general error popup.
    /// </summary>
    private void OnClickTryAccel()
    {
        if (PreProcessEggAccel() == false)
        {
            return;
        }

        Shared.AccelEgg.Request request = null;
        PersistentScene.RequestToServer(request, response => ProcessRecvAccelEgg(response), (response) =>
        {
            if (response.ErrorCode == Shared.AccelEgg.ErrorCode.PopupErrorMsg)
            {
                ProcessRecvAccelEgg(response);
                return;
            }

            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(message);
        }, PersistentScene.RequestToServerArgs.HideErrorPanel);
    }
    #endregion //#EggAccelTime

    /// <summary>
    /// Adds or reuses a HeadLookController and configures two eye segments with identical limits,
    /// plus both upper arms as joints left alone. Every bone is searched under the neck transform,
    /// so if the neck is not found all four lookups return null. The segment and joint arrays are
    /// replaced on each call.
    /// </summary>
    public static HeadLookController AddHeadLookController(GameObject avatarObject)
    {
        if (avatarObject == null)
        {
            return null;
        }

        HeadLookController headLook = avatarObject.GetComponent<HeadLookController>();
        if (headLook == null)
        {
            headLook = avatarObject.AddComponent<HeadLookController>();
        }

        headLook.overrideAnimation = true;

        Transform nackTransform = FindTransformByName(avatarObject, "Bip001 Neck");

        headLook.segments = new BendingSegment[2];

        BendingSegment leftEyeSegment = new BendingSegment();
        leftEyeSegment.bendingMultiplier = 0.7f;
        leftEyeSegment.maxAngleDifference = 30;
        leftEyeSegment.maxBendingAngle = 15;
        leftEyeSegment.responsiveness = 4;
        leftEyeSegment.firstTransform = FindTransformByName(nackTransform, "Eye_L");
        leftEyeSegment.lastTransform = leftEyeSegment.firstTransform;
        headLook.segments[0] = leftEyeSegment;

        BendingSegment rightEyeSegment = new BendingSegment();
        rightEyeSegment.bendingMultiplier = 0.7f;
        rightEyeSegment.maxAngleDifference = 30;
        rightEyeSegment.maxBendingAngle = 15;
        rightEyeSegment.responsiveness = 4;
        rightEyeSegment.firstTransform = FindTransformByName(nackTransform, "Eye_R");
        rightEyeSegment.lastTransform = rightEyeSegment.firstTransform;
        headLook.segments[1] = rightEyeSegment;

        headLook.nonAffectedJoints = new NonAffectedJoints[2];

        NonAffectedJoints leftUpperArm = new NonAffectedJoints();
        leftUpperArm.joint = FindTransformByName(nackTransform, "Bip001 L UpperArm");
        headLook.nonAffectedJoints[0] = leftUpperArm;

        NonAffectedJoints rightUpperArm = new NonAffectedJoints();
        rightUpperArm.joint = FindTransformByName(nackTransform, "Bip001 R UpperArm");
        headLook.nonAffectedJoints[1] = rightUpperArm;

        return headLook;
    }

    /// <summary>
    /// Null-safe overload that starts the search from the object's transform.
    /// </summary>
    public static Transform FindTransformByName(GameObject parentObject, string objectName)
    {
        if (parentObject == null)
        {
            return null;
        }

        return FindTransformByName(parentObject.transform, objectName);
    }

    /// <summary>
    /// Returns the first transform whose name matches exactly, in GetComponentsInChildren order.
    /// That order includes the starting transform itself and skips inactive objects. Returns null
    /// when nothing matches.
    /// </summary>
    public static Transform FindTransformByName(Transform parentTransform, string objectName)
    {
        if (parentTransform == null)
        {
            return null;
        }

        Transform[] transforms = parentTransform.GetComponentsInChildren<Transform>();
        foreach (var transform in transforms)
        {
            if (transform.name == objectName)
            {
                return transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Swaps the shader on renderers under the object, excluding inactive ones, only where the
    /// material currently uses currentShader. Other materials are left alone, and nothing happens
    /// if either shader is null.
    /// </summary>
    public static void ChangeShader(GameObject avatarObject, Shader currentShader, Shader targetShader)
    {
        if (avatarObject == null)
        {
            return;
        }

        if (currentShader == null || targetShader == null)
        {
            return;
        }

        Transform[] transforms = avatarObject.GetComponentsInChildren<Transform>();
        foreach (var transform in transforms)
        {
            if (transform.renderer != null)
            {
                if (transform.renderer.material.shader == currentShader)
                {
                    transform.renderer.material.shader = targetShader;
                }
            }
        }
    }
}
