/*
 * Boots the client and keeps global game state, UI and server access on one long-lived object.
 * Awake locks the screen to landscape. Start calls Init, which sets the static instance, reads the
 * bundled config, builds the persistent UI camera, popups and panels, creates the managers and
 * starts the first table-loading coroutine. Off the Windows editor, a remote config download then
 * sets the server and asset URLs before the Title scene is loaded. Update drives per-frame work
 * such as stat recovery, queued cross-thread invokes, asset bundle updates and scene moves. The
 * RequestToServer overloads build, encode and send every server call, and responses update the
 * server clock offset that the stat timers depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using UnityEngine;

public partial class PersistentScene : MonoBehaviour
{
	public const string PersistentGameObjectName = "Persistent";

	public const string PersistentSceneName = "Persistent";

	/// <summary>
	/// Init turns this name and the two after it into layer indices with LayerMask.NameToLayer and
	/// builds one-bit masks from them, so each name must exist as a layer in the project.
	/// </summary>
	public const string UILayerName = "SceneUI";

	public const string PersistentUILayerName = "PersistentUI";

	public const string CharacterUiLayerName = "3DObjects";

	public const string Ui3DStatLayerName = "3DStatUI";

	public const string ScreenMarginLayerName = "ScreenMargin";

	public const float DefaultHoldTouchTime = 0.7f;

	/// <summary>
	/// There is no extension because Resources.Load takes paths without one. InitLocalizeText puts
	/// "DefaultLocalization/" and a table root in front of this name.
	/// </summary>
	private const string DefaultLocalizeTextFilePath = "LocalizeText";

	/// <summary>
	/// InitDataManager hands this name to LocalizationDataManager, and the loaded text reaches
	/// Localization through the InitLocalization callback.
	/// </summary>
	private const string LocalizeTextFilePath = "LocalizeText.txt";

	/// <summary>
	/// Each table file name from here down is passed unchanged to its manager's LoadDataFromFile in
	/// InitStreamingDataManager or InitDataManager.
	/// </summary>
	private const string AvatarInfoScriptFilePath = "AvatarSkinInfoScript.txt";

	private const string AvatarAdventurePortraitInfoFilePath = "AvatarAdventurePortraitInfoScript.txt";

	private const string EmblemInfoScriptFilePath = "EmblemInfoScript.txt";

	private const string CardInfoScriptFilePath = "CardInfoScript.txt";

	private const string BuffInfoScriptFilePath = "BuffInfoScript.txt";

	private const string SkillInfoScriptFilePath = "SkillInfoScript.txt";

	private const string SkillDescInfoScriptFilePath = "SkillDescInfoScript.txt";

	/// <summary>
	/// InitDataManager loads this table only when includeManualUpdate is true. UpdateStat does
	/// nothing until its CommonTableData is present.
	/// </summary>
	private const string CommonInfoScriptFilePath = "CommonInfoScript.txt";

	private const string MonsterInfoScriptFilePath = "MonsterInfoScript.txt";

	private const string MiddleZoneInfoScriptFilePath = "MiddlezoneInfoScript.txt";

	private const string SmallZoneInfoScriptFilePath = "SmallzoneInfoScript.txt";

	private const string ZoneOpenInfoScriptFilePath = "ZoneOpenInfoScript.txt";

	/// <summary>
	/// This file feeds LevelUpDataManager, even though the file name differs from the constant
	/// name.
	/// </summary>
	private const string LevelUpInfoScriptFilePath = "UserExpInfoScript.txt";

	private const string CardExpInfoScriptFilePath = "CardExpInfoScript.txt";

	/// <summary>
	/// This file is loaded into ZoneSpeakDataManager.
	/// </summary>
	private const string SpeakEventInfoScriptFilePath = "ZoneSpeakInfoScript.txt";

	private const string ItemInfoScriptFilePath = "ItemInfoScript.txt";

	private const string EmotionTextScriptFilePath = "EmotionInfoScript.txt";

	private const string PopupInfoScriptFilePath = "PopupInfoScript.txt";
	
	private const string CharacterInfoScriptFilePath = "CharacterInfoScript.txt";

	private const string PieceInfoScriptFilePath = "PieceInfoScript.txt";

	private const string MissionInfoScriptFilePath = "MissionInfoScript.txt";

	/// <summary>
	/// This file is loaded in both the streaming pass, with the extra true argument, and the full
	/// pass.
	/// </summary>
	private const string TutorialInfoScriptFilePath = "TutorialInfoScript.txt";

	private const string CutSceneInfoScriptFilePath = "CutSceneInfoScript.txt";

	private const string BattleSpeakInfoScriptFilePath = "BattleSpeakInfoScript.txt";

	private const string UpdateSpeakInfoScriptFilePath = "UpdateSpeakInfoScript.txt";

	private const string BackgroundCustomInfoScriptFilePath = "BackgroundCustomInfoScript.txt";

	private const string SelectVoiceInfoScriptFilePath = "SelectVoiceInfoScript.txt";

	private const string LoadingTipsInfoScriptFilePath = "LoadingTipInfoScript.txt";

	private const string CraftRecipeInfoScriptFilePath = "CraftRecipeInfoScript.txt";

	private const string CraftBreakRateInfoScriptFilePath = "CraftBreakRateInfoScript.txt";

	/// <summary>
	/// This file feeds CraftQRareDataManager.
	/// </summary>
	private const string CraftUniqueInfoScriptFilePath = "CraftUniqueInfoScript.txt";

	/// <summary>
	/// ConstructDataManager loads this file as soon as the manager exists, and InitDataManager
	/// loads it again.
	/// </summary>
	private const string UpdateImageInfoScriptFilePath = "UpdateImageInfoScript.txt";

	private const string CutSceneFxInfoScriptFilePath = "CutSceneFxInfoScript.txt";

	/// <summary>
	/// This file is loaded only in the streaming pass.
	/// </summary>
	private const string InspectInfoScriptFilePath = "InspectInfoScript.txt";

	/// <summary>
	/// This file is loaded only in the streaming pass.
	/// </summary>
	private const string EnableContentScriptFilePath = "EnableContentScript.txt";

	private const float MaxReqesutWaitSec = 20f;

	private const short MaxSerialRequestFailureCount = 3;

	/// <summary>
	/// This is the virtual UI height. Every UIRoot found, and the persistent root, is forced to
	/// this manual height, so UI units match on every device.
	/// </summary>
	public const int ScreenHeight = 640;

	/// <summary>
	/// This is the virtual width used at aspect ratios up to 1.5. 960 / 640 equals
	/// MinScreenWidthPerHeight.
	/// </summary>
	public const int ScreenWidth = 960;

	/// <summary>
	/// This ratio is the dividing line. Wider screens widen UiRootScreenWidth, and narrower screens
	/// are letterboxed in UpdateCameraSizeByScreenRatio.
	/// </summary>
	public const float MinScreenWidthPerHeight = 1.5f;

	private const ScreenOrientation BaseScreenRotation = ScreenOrientation.AutoRotation;

	/// <summary>
	/// Both orientation constants hold AutoRotation, so the FixScreenRotation setter writes the
	/// same value in both branches. Landscape is kept by the autorotate flags set in Awake.
	/// </summary>
	private const ScreenOrientation FixedScreenRotation = ScreenOrientation.AutoRotation;

	/// <summary>
	/// StopRequest searches and disposes entries here, and OnApplicationQuit disposes everything
	/// still listed.
	/// </summary>
	private readonly List<WWW> _currentWwwList = new List<WWW>();

	/// <summary>
	/// Init and FailureSerialRequest set this counter back to 0.
	/// </summary>
	public int SerialRequestFailureCount;


	/// <summary>
	/// When this is non-empty, RequestToServer sends it as the Cookie header. GetCookie extracts
	/// such a value from a response.
	/// </summary>
	private string _cookie;

	/// <summary>
	/// Set and read only through SetCardEnhanceInfo and GetCardEnhanceInfo.
	/// </summary>
	private Shared.DataClass.CardEnhanceInfo _cardEnhanceInfo;

	public GameDebugManager GameDebugManager = new GameDebugManager();

	public SceneMoveManager SceneMoveManager = new SceneMoveManager();

	public CardCollectionBitmapInfo CardCollectionBitmap = new CardCollectionBitmapInfo();

	private readonly CardListSetupData _cardListSetupData = new CardListSetupData();

	private readonly CardStorageListSetupData _cardStorageListSetupData = new CardStorageListSetupData();

	private readonly ItemListSetupData _itemListSetupData = new ItemListSetupData();

	private readonly BattleDataManager _battleDataManager = new BattleDataManager();

	private readonly GachaDataManager _gachaDataManager = new GachaDataManager();

	/// <summary>
	/// AnnounceStatModified notifies these observers. RegisterStatObserverNew refuses an observer
	/// that is already in the list.
	/// </summary>
	private readonly List<IStatObserver> _statObserverList = new List<IStatObserver>();

	/// <summary>
	/// This holds local time minus server time, in milliseconds. It starts at 0, so before the
	/// first time sync GetServerTimeMs returns the local clock.
	/// </summary>
	private long _serverTimeOffsetMs;

	/// <summary>
	/// This is the reference time for SP recovery in UpdateStat. SetTimeStat overwrites it with
	/// server timestamps converted to local time.
	/// </summary>
	private DateTime _lastUpdateSpTime = DateTime.Now;

	/// <summary>
	/// This is the reference time for BP recovery, handled the same way as the SP time above.
	/// </summary>
	private DateTime _lastUpdateBpTime = DateTime.Now;

	public readonly PersistentLog PersistentLog = new PersistentLog();

	/// <summary>
	/// The three FPS fields are updated by UpdateFps. Frames are counted since the last check time,
	/// and _fps holds the last computed rate.
	/// </summary>
	private float _lastFpsCheckTime;

	private int _totalFrameCount;

	private int _fps;

	/// <summary>
	/// RequestToServer encodes every request body with this cipher, passing the current server time
	/// as the second argument.
	/// </summary>
	private XorCipher _cipher = new XorCipher();

	/// <summary>
	/// Worker threads and the main thread share this list through Invoke and UpdateReservedInvoke.
	/// Every access locks on the list itself.
	/// </summary>
	private List<ReservedInvoke> _reservedInvokeList = new List<ReservedInvoke>();

	/// <summary>
	/// A callback that Invoke queued from a non-main thread, together with the delay to apply once
	/// the main thread picks it up.
	/// </summary>
	public class ReservedInvoke
	{
		public float DelayTime { get; set; }

		public OnInvoke OnInvoke { get; set; }
	}

	/// <summary>
	/// CreateTutorialPanel takes this from TutorialPanel and gives it to both TutorialProcessor and
	/// CutSceneProcessor.
	/// </summary>
	private TutorialComponent _tutorialComponent;

	/// <summary>
	/// The loading and latency panels both use ErrorPanelComponent. This one drives the loading
	/// effect in ShowLoadingPanel and HideLoadingPanel.
	/// </summary>
	private ErrorPanelComponent _loadingPanelComponent;

	private ErrorPanelComponent _latencyPanelComponent;

	/// <summary>
	/// This is the current latency panel visibility. ToggleLatencyPanel flips it or forces it off.
	/// </summary>
	private bool _showLatencyWindow;

	/// <summary>
	/// This is the parent of all cached cards. Its direct children are the cache that IsCachingCard
	/// and the related methods scan.
	/// </summary>
	public GameObject CardCachingObject;

	/// <summary>
	/// SetAccountInfo resets this from the account's leader card bitmap, or to empty when no
	/// account is given.
	/// </summary>
	public Bitmap LeaderCardBitMap = new Bitmap(string.Empty);

	public List<EventMonsterData> EventMonsterDataList = new List<EventMonsterData>();

	public HashSet<int> AvatarSkins = new HashSet<int>();

	public BoostCardManager BoostCardManager = new BoostCardManager();

	public BoosterTotalInfo BoosterTotalInfo = new BoosterTotalInfo();

	public EndlessAreaContext EndlessAreaContext = new EndlessAreaContext();

	/// <summary>
	/// InitUi sets this to the first UICamera under the scene UIRoot that is neither the persistent
	/// camera nor ZCamera.
	/// </summary>
	public UICamera UiCamera;

	public UIRoot UIRoot;

	public UIAnchor UIAnchor;

	/// <summary>
	/// UpdateCameraSizeByScreenRatio skips this camera, so it keeps a full-screen rect.
	/// InitScreenMarginUi adds a UICamera to it.
	/// </summary>
	public Camera ZCamera;

	/// <summary>
	/// The flag is static, so it applies process-wide. ToggleDeviceQuality flips it and
	/// GetDeviceQuality reads it.
	/// </summary>
	private static bool _toggleDeviceQuality;

	private bool _fixScreenRotation;
	
	/// <summary>
	/// When set, IsWindows returns false, and the common and comic paths use bundle locations even
	/// in the Windows editor.
	/// </summary>
	public bool ForceBundleLoad;

	public int ForceTutorialGroup;

	/// <summary>
	/// While a tutorial is running, UpdateAutoToturialInput uses this to simulate input once per
	/// second.
	/// </summary>
	public bool AutoTutorial;

	public bool ForceUpdateAsset;

	public LoginBonusInfo LoginBonusInfo = new LoginBonusInfo();

	public UIFont LocalFont;

	public UIFont LocalFontSub;

	/// <summary>
	/// Low makes GetLoadingImageAssetbundlePath pick the "_low" loading images.
	/// </summary>
	public enum DeviceQuality
	{
		High,
		Low
	}

	public enum EventCategory
	{
		UI,
		Action
	}

	public enum EventAction
	{
		MoveScene,
		Cash,
		Summon,
		Adventure,
		WorldBoss,
		RecoveryGrowCard,
		RecoveryWornCard,
		HelpRecovery,
		JoinBattle,
		CardEnhance,
		CardEvolve,
		CraftBreak,
		CraftCreate,
		Gacha,
		TriggerZone,
		QRareSynthesize
	}

	/// <summary>
	/// TrackFunnelEvent reports each of these steps at most once per process.
	/// </summary>
	public enum FunnelEvent
	{
		APP_START,
		VERSION_REQUEST,
		VERSION_REPLY,
		VERSION_OK,
		LOGIN_REQUEST,
		LOGIN_REPLY,
		LOGIN_SUCCESS,
		DOWNLOAD_BEGIN,
		DOWNLOAD_END,
		GAME_REQUEST,
		GAME_REPLY,
		GAME_START
	}

	/// <summary>
	/// SetConfigFromS3 fills this list with a single host. GetServerIndex and SetNextServerIndex
	/// walk through it.
	/// </summary>
	public static List<string> WebServerRequestUrls = new List<string>();

	public static string CardAssetRequestUrl = string.Empty;
	
	/// <summary>
	/// SetConfigFromS3 builds this from the asset host plus the platform folder name. The
	/// forced-CDN branch in Init also appends the version.
	/// </summary>
	public static string AssetbundleRequestUrl = string.Empty;
	
	/// <summary>
	/// The SSL and plain URLs below are always assigned together from the same list entry in the
	/// code shown.
	/// </summary>
	public static string CurrentServerRequestUrl = string.Empty;
	
	public static string CurrentSslRequestUrl = string.Empty;

	/// <summary>
	/// When this is empty, RequestToWebSocketServer returns null without sending anything.
	/// </summary>
	public static string WebSocketServerRequestUrl = string.Empty;

	public static string MarketReviewUrl = string.Empty;

	private UnityEngine.GameObject _needUpdateAssetObject;
	
	private float _needUpdateAssetEndTime;

	private float _lastAutoTutorialInputTime;
	
	public static int WebSocketServerPort = 6649;

	/// <summary>
	/// When this is non-empty, RequestToServer writes it into every request as "SessionId".
	/// </summary>
	public static string SessionId = string.Empty;

	/// <summary>
	/// These are z positions for the persistent panels: tutorial -30, loading tips -34, screen
	/// capture -35 and loading -40. Other prefabs use PersistentPrefabPosition at -20.
	/// </summary>
	public static float TutorialPanelDepth = -30f;

	public static UnityEngine.Vector3 PersistentPrefabPosition = new UnityEngine.Vector3(0f, 0f, -20f);

	public static UnityEngine.Vector3 LoadingTipsPanelPosition = new UnityEngine.Vector3(0f, 0f, -34f);

	public static UnityEngine.Vector3 ScreenCapturePanelPosition = new UnityEngine.Vector3(0f, 0f, -35f);

	public static UnityEngine.Vector3 LoadingPanelPosition = new UnityEngine.Vector3(0f, 0f, -40f);

	/// <summary>
	/// -1 marks that no enhance base card is chosen. RemoveUserCard puts it back to -1 when that
	/// card is removed.
	/// </summary>
	public PersistentScene()
	{
		this.EnhanceBaseCardSlotIndex = -1;
	}

	public int EnhanceBaseCardSlotIndex { get; set; }

	public int TokenItemNumber { get; set; }
	
	public int SeasonId { get; set; }

	public int MissionEventId { get; set; }
	
	/// <summary>
	/// The first Init assigns this singleton, and the static helpers and request methods reach all
	/// state through it.
	/// </summary>
	public static PersistentScene Static = null;

	public static string FriendCode { get; set; }

	public static Material CachedAssetbundleMaterial = null;

	/// <summary>
	/// Init records this, and Invoke compares the calling thread against it to decide between
	/// running now and queuing.
	/// </summary>
	public static System.Threading.Thread MainThread = null;

	/// <summary>
	/// Holds the funnel steps already reported, so TrackFunnelEvent can skip repeats.
	/// </summary>
	private static List<FunnelEvent> funnelEvent = new List<FunnelEvent>();

	private readonly CommonPrefabUIManager _commonPrefabUiManager = new CommonPrefabUIManager();

	public List<string> NoticeIngames = new List<string>();

	public string PrefixConfigEditorOnly = string.Empty;

	/// <summary>
	/// When true, RequestToServer returns null at once, and ShowShopPopup fills the shop with dummy
	/// tutorial data instead of asking the server.
	/// </summary>
	public bool DisableServerRequest { get; set; }

	public int CurrentHp { get; set; }

	public int MaxHp { get; set; }

	/// <summary>
	/// Awake captures the resolution once and swaps it if needed so width is the larger side. Later
	/// changes to the screen size are not picked up.
	/// </summary>
	public int ScreenResolutionHeight { get; private set; }

	public int ScreenResolutionWidth { get; private set; }

	public GameObject TutorialPanel { get; set; }

	public GameObject GeneralPopup { get; set; }

	public PopupMessageComponent GeneralPopupComponent { get; private set; }

	public GameObject ShopPopup { get; set; }

	public ShopPopupComponent ShopPopupComponent { get; private set; }

	public GameObject CardDetailPopup { get; set; }

	public CardDetailPopupComponent CardDetailComponent { get; private set; }

	public GameObject AccountLevelRewardPopup { get; set; }

	public AccountLevelRewardPopupComponent AccountLevelRewardComponent { get; private set; }

	public GameObject LoadingPanel { get; set; }

	public GameObject ScreenCapturePanel { get; set; }

	public ScreenCapturePanelComponent ScreenCapturePanelComponent { get; private set; }

	public GameObject ScreenMarginPanel { get; set; }

	public ScreenMarginComponent ScreenMarginComponent { get; private set; }

	public GameObject LoadingTipsPanel { get; set; }

	public GameObject LatencyPanel { get; set; }

	public MemoryProfilerComponent MemoryProfiler { get; private set; }

	public AccountInfo AccountInfo { get; set; }

	public NortatorManager NortatorManager { get; set; }

	public string DeviceToken { get; private set; }

	public string DeviceType { get; private set; }

	/// <summary>
	/// RequestToServer sends how long it has been since this time, and ShowNeedUpdateAssetMessage
	/// does nothing while it is 0.
	/// </summary>
	public long VersionTimeMs { get; set; }

	public VersionManager VersionManager { get; private set; }

	public Option Option { get; private set; }

	public CoroutineManager CoroutineManager { get; private set; }

	public AssetbundleManager AssetbundleManager { get; private set; }

	public AssetCacheContainer AssetCacheContainer { get; private set; }

	public AssetbundleConverterContainer AssetbundleConverterContainer { get; private set; }

	public ConvertedAssetContainer ConvertedAssetContainer { get; private set; }

	public RandomClass Random { get; set; }

	public UserCardInfoList UserCardInfoList { get; set; }

	public UserCardStorageInfoList UserCardStorageInfoList { get; set; }
	
	public UserItemInfoList UserItemInfoList { get; set; }

	public UserCardDeckManager UserCardDeckManager { get; set; }

	public FriendInfoList FriendInfoList { get; set; }

	public UserEggDataList UserEggDataList { get; set; }

	public UserMissionInfoList UserMissionInfoList { get; set; }

	public EventBuffInfoList EventBuffInfoList { get; set; }

	public Dictionary<int, int> TutorialClearDatas { get; set; }

	public EventImageBannerData EventImageBannerInfo { get; set; }

	public float CardListScrollPositionY { get; set; }

	public int CurrentAreaNumber { get; set; }

	public Shared.AreaEnter.AdventureAreaType AreaType { get; set; }

	public AdventureContext AdventureContext { get; private set; }

	public RecoveryScene.Context RecoverySceneContext { get; private set; }

	public RankScene.Context RankSceneContext { get; private set; }

	public MainMenuAlertContext MainMenuAlertContext { get; private set; }

	public LocalizeOptionManager LocalizeOptionManager { get; private set; }

	public CardTemplateCounterManager CardTemplateCounterManager { get; private set; }

	public NotificationContainer NotificationContainer { get; set; }

	public WebSocketManager WebSocketManager { get; set; }

	public GameNoticeContainer GameNoticeContainer { get; set; }

	public ContentsSwitchStatusManager ContentsSwitchStatusManager { get; private set; }

	public int UILayer { get; set; }

	public int UILayerMask { get; set; }

	public int PersistentUILayer { get; set; }

	public int PersistentUILayerMask { get; set; }

	public int CharacterUILayer { get; set; }

	public int CharacterUILayerMask { get; set; }

	public TouchScreenKeyboard TouchScreenKeyboard { get; private set; }

	public UIInput UpdatingKeyboardUIInput { get; private set; }

	public UIInputCompleteDelegate OnUIInputComplete { get; private set; }

	public UICamera PersistentUiCamera { get; set; }

	public UIAnchor PersistentUiAnchor { get; set; }

	public UIRoot PersistentUiRoot { get; set; }

	public bool ForceDownloadAssets { get; set; }

	public bool UseConsoleButtons { get; set; }

	public bool ShowAllMap { get; set; }

	public bool VisibleCouponUI { get; set; }
	
	public bool IsShowRegisteredRewardPopup { get; set; }

	/// <summary>
	/// None always uses table root 1. LocalizeNormal gives an empty path when the current index is
	/// 1. LocalizeForce builds the path for any index.
	/// </summary>
	public enum TableLocalizeType
	{
		None,
		LocalizeNormal,
		LocalizeForce
	}

	public delegate void OnMaterialAssignedDelegate(AssetBundle assetbundle, Material material);

	public delegate void OnTextureAssignedDelegate(Texture material);

	public delegate void OnInvoke();

	public delegate void OnResponseSuccess<in T>(T response) where T : BaseSocketItem.BaseResponse;

	public delegate void OnResponseFail<in T>(T response) where T : BaseSocketItem.BaseResponse;

	public delegate void UIInputCompleteDelegate(UIInput uiInput);

	/// <summary>
	/// These are bit flags and can be combined with '|'. SslRequest and IgnoreVersionTimeCheck are
	/// read by the request methods here.
	/// </summary>
	[Flags]
	public enum RequestToServerArgs
	{
		None = 0,
		HideLoadingPanel = 1,
		IgnoreVersionTimeCheck = 2,
		HideErrorPanel = 4,
		SslRequest = 8,
		HandleMissionManually = 16
	}

	/// <summary>
	/// RequestTime is the send time that ProcessBaseResponseLatency measures the round trip
	/// against.
	/// </summary>
	public class ClientSideResponse
	{
		public DateTime RequestTime { get; set; }
	}

	public delegate void OnServerResponse(ClientSideResponse clientResponse, string response, string error);
	
	public CommonPrefabUIManager CommonPrefabUIManager
	{
		get
		{
			return this._commonPrefabUiManager;
		}
	}

	public AudioManager AudioManager { get; private set; }

	public AudioClipContainer AudioClipContainer { get; private set; }

	public System.DateTime RecentResponseSuccess { get; private set; }

	/// <summary>
	/// Built in InitClientEventListeners with the tutorial processor first and then the cut-scene
	/// processor, and HandleClientEventCoroutine runs them in that order.
	/// </summary>
	public List<IClientEventListner> ClientEventListenerList { get; private set; }

	public TutorialProcessor TutorialProcessor { get; private set; }

	public CutSceneProcessor CutSceneProcessor { get; private set; }

	public AvatarSkinDataManager AvatarSkinDataManager { get; private set; }

	public AdventurePortraitDataManager AdventurePortraitDataManager { get; private set; }

	public EmblemDataManager EmblemDataManager { get; private set; }

	public CardDataManager CardDataManager { get; private set; }

	public SkillDataManager SkillDataManager { get; private set; }

	public SkillDescDataManager SkillDescDataManager { get; private set; }

	public BuffDataManager BuffDataManager { get; private set; }

	public CommonDataManager CommonDataManager { get; private set; }

	public MonsterDataManager MonsterDataManager { get; private set; }

	public MiddleZoneDataManager MiddleZoneDataManager { get; private set; }

	public SmallZoneDataManager SmallZoneDataManager { get; private set; }

	public ZoneOpenDataManager ZoneOpenDataManager { get; private set; }

	public LevelUpDataManager LevelUpDataManager { get; private set; }

	public CardExpDataManager CardExpDataManager { get; private set; }

	public ClientZoneSpeakDataManager ZoneSpeakDataManager { get; private set; }

	public EmotionTextManager EmotionTextManager { get; private set; }

	public ItemDataManager ItemDataManager { get; private set; }

	public PopupDataManager PopupDataManager { get; private set; }

	public CharacterDataManager CharacterDataManager { get; private set; }

	public PieceDataManager PieceDataManager { get; private set; }

	public MissionDataManager MissionDataManager { get; private set; }

	public TutorialSequenceManager TutorialSequenceManager { get; private set; }

	public CutSceneDataManager CutSceneDataManager { get; private set; }

	public BattleSpeakDataManager BattleSpeakDataManager { get; private set; }

	public UpdateSpeakDataManager UpdateSpeakDataManager { get; private set; }

	public BackgroundCustomDataManager BackgroundCustomDataManager { get; private set; }

	public LoadingTipsDataManager LoadingTipsDataManager { get; private set; }

	public EventEggAccelDataManager EventEggAccelDataManager { get; private set; }

	public CraftRecipeDataManager CraftRecipeDataManager { get; private set; }

	public CraftBreakRateDataManager CraftBreakRateDataManager { get; private set; }

	public CraftQRareDataManager CraftQRareDataManager { get; private set; }

	public CardListSetupData CardListSetupData { get { return this._cardListSetupData; } }

	public CardStorageListSetupData CardStorageListSetupData { get { return this._cardStorageListSetupData; } }

	public ItemListSetupData ItemListSetupData { get { return this._itemListSetupData; } }

	public BattleDataManager BattleDataManager { get { return this._battleDataManager; } }

	public GachaDataManager GachaDataManager { get { return this._gachaDataManager; } }

	public IconAssetManager ItemIconAssetManager { get; private set; }

	public IconAssetManager SkinIconAssetManager { get; private set; }
	
	public IconAssetManager BuffIconAssetManager { get; private set; }
	
	public IconAssetManager EmblemIconAssetManager { get; private set; }

	public SelectVoiceDataManager SelectVoiceDataManager { get; private set; }

	public VoiceEffectDataManager VoiceEffectDataManager { get; private set; }

	public BgmInfoManager BgmInfoManager { get; private set; }

	public UpdateImageDataManager UpdateImageDataManager { get; private set; }

	public CutSceneFxDataManager CutSceneFxDataManager { get; private set; }

	public LocalizationDataManager LocalizationDataManager { get; private set; }
	
	public InspectInfoDataManager InspectInfoDataManager { get; private set; }
	public EnableContentDataManager EnableContentDataManager { get; private set; }

	public Shared.SwapNumber.SwapNumberManager SwapNumberManager { get; set; }

	public Config Config { get; set; }

	public GameConfig GameConfig { get; set; }
	public Shared.Login.ShopFlag ShopFlag { get; set; }
	/// <summary>
	/// The product is computed in int before dividing, so the result is cut down to a whole number
	/// rather than rounded.
	/// </summary>
	public int UiRootScreenWidth
	{
		get
		{
			// Above the minimum ratio, the virtual width grows with the screen while the height
			// stays at 640. Example: 2436x1125 gives 640*2436/1125 = 1385. At 1.5 or narrower the
			// width stays fixed at 960.
			return (((float)this.ScreenResolutionWidth > (float)this.ScreenResolutionHeight * PersistentScene.MinScreenWidthPerHeight) ? (PersistentScene.ScreenHeight * this.ScreenResolutionWidth / this.ScreenResolutionHeight) : PersistentScene.ScreenWidth);
		}
	}

	public int UiRootScreenHeight
	{
		get
		{
			return PersistentScene.ScreenHeight;
		}
	}

	/// <summary>
	/// Screen.orientation is written only when the value actually changes.
	/// </summary>
	public bool FixScreenRotation
	{
		get
		{
			return this._fixScreenRotation;
		}
		set
		{
			if (this._fixScreenRotation != value)
			{
				this._fixScreenRotation = value;
				if (this._fixScreenRotation)
				{
					Screen.orientation = PersistentScene.FixedScreenRotation;
				}
				else
				{
					Screen.orientation = PersistentScene.BaseScreenRotation;
				}
			}
		}
	}
	
	/// <summary>
	/// This selects the editor branches that load textures straight from "Assets/AssetbundleSource"
	/// paths instead of bundles. It is false on every other platform, and also false in the editor
	/// when ForceBundleLoad is set on a live Static.
	/// </summary>
	public static bool IsWindows
	{
		get
		{
			if (PersistentScene.Static != null && PersistentScene.Static.ForceBundleLoad)
			{
				return false;
			}

			return Application.platform == RuntimePlatform.WindowsEditor;
		}
	}

	/// <summary>
	/// Awake runs before Start and Init, so the stored resolution is ready before any camera rect
	/// or UI width is computed.
	/// </summary>
	void Awake()
	{
		this.ScreenResolutionWidth = Screen.width;
		this.ScreenResolutionHeight = Screen.height;
		// The width is stored as the larger side even if the device reports portrait at startup,
		// because all layout math assumes landscape.
		if (this.ScreenResolutionWidth < this.ScreenResolutionHeight)
		{
			int tempResolution = this.ScreenResolutionWidth;
			this.ScreenResolutionWidth = this.ScreenResolutionHeight;
			this.ScreenResolutionHeight = tempResolution;
		}
		// Only the two landscape orientations may autorotate, so the device can flip between them
		// but never turn to portrait.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = PersistentScene.BaseScreenRotation;
	}

	// Use this for initialization
	void Start()
	{
		this.Init();

		RegisterForRemoteNotificationHandler();

		// In the editor, the scene moves to Title right away. On other platforms the move waits
		// for the remote config to download and parse.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			this.SceneMoveManager.MoveScene(SceneType.Title);
		}
		else
		{
			StartCoroutine(this.SetConfigFromS3(() => {
				// The Windows editor skips the remote config and uses the URLs already set.
				DebugWrapper.Log("Move to title scene");
				this.SceneMoveManager.MoveScene(SceneType.Title);
			}));
		}
	}

	public void Init()
	{
		// Only the first instance initializes, and later instances return without doing anything.
		// Static is set first because the setup code below reads it.
		if (PersistentScene.Static == null)
		{
			PersistentScene.Static = this;
			PersistentScene.MainThread = System.Threading.Thread.CurrentThread;
			// The log callback is registered before the config loads, so it is in place for
			// everything after it.
			this.RegisterLogCallback();
			// The config must load before anything that reads Config runs. That includes
			// SendLastCrashReportIfExist, LocalizeOptionManager, the CDN branch below and
			// SetConfigFromS3.
			this.InitConfig();
			this.SendLastCrashReportIfExist();

			// Layer indices are resolved first because CreatePersistentCamera uses
			// PersistentUILayerMask and InitUi compares against UILayer.
			this.UILayer = LayerMask.NameToLayer(UILayerName);
			this.UILayerMask = 1 << this.UILayer;
			this.PersistentUILayer = LayerMask.NameToLayer(PersistentUILayerName);
			this.PersistentUILayerMask = 1 << this.PersistentUILayer;
			this.CharacterUILayer = LayerMask.NameToLayer(CharacterUiLayerName);
			this.CharacterUILayerMask = 1 << this.CharacterUILayer;

			// The persistent camera must exist before InitUi points the scene anchors at it and
			// InitScreenMarginUi parents its panel to the persistent anchor.
			this.CreatePersistentCamera();
			this.InitUi();
			this.InitScreenMarginUi();

			// The default option data is assigned before Option is built and read by InitOption.
			OptionScene.OptionData = Shared.DataClass.OptionData.DefaultOptionData();
			OptionScene.ClientOptionData = OptionScene.ClientOptionDataClass.DefaultOptionData();
			this.Option = new Option();
			this.InitOption();

			// LocalizeOptionManager must exist before InitLocalizeText, because GetTableFullPath
			// reads its LocalizeIndex.
			this.LocalizeOptionManager = new LocalizeOptionManager(this.Option, this.Config);
			this.LocalizeOptionManager.CheckLocalizeIndex();
			this.InitLocalizeText();

			this.VersionManager = new VersionManager();
			this.CoroutineManager = new CoroutineManager();
			this.AssetbundleManager = new AssetbundleManager();
			this.AssetCacheContainer = new AssetCacheContainer();
			// The cache container is tied to this game object.
			this.AssetCacheContainer.Init(this.gameObject);
			this.AssetbundleConverterContainer = new AssetbundleConverterContainer();
			this.ConvertedAssetContainer = new ConvertedAssetContainer();

			Random = new RandomClass();

			// Starting with an empty AccountInfo means Update calls UpdateStat right away.
			// UpdateStat then returns early until the common table has loaded.
			this.SetAccountInfo(new AccountInfo());

			this.UserCardDeckManager = new UserCardDeckManager();
			this.UserCardInfoList = new UserCardInfoList();
			this.UserCardStorageInfoList = new UserCardStorageInfoList();
			this.UserItemInfoList = new UserItemInfoList();
			this.FriendInfoList = new FriendInfoList();
			this.UserEggDataList = new UserEggDataList();
			this.UserMissionInfoList = new UserMissionInfoList();
			this.EventBuffInfoList = new EventBuffInfoList();
			this.CardTemplateCounterManager = new CardTemplateCounterManager();
			this.NotificationContainer = new NotificationContainer();
			this.WebSocketManager = new WebSocketManager();
			this.GameNoticeContainer = new GameNoticeContainer();
			this.WebSocketManager.Init();

			this.ContentsSwitchStatusManager = new ContentsSwitchStatusManager();

			this.AudioManager = new AudioManager();
			this.AudioClipContainer = new AudioClipContainer();
			// An existing AudioSource or AudioListener on the object is reused, and one is added
			// only when missing.
			AudioSource audioSource = this.GetComponent<AudioSource>();
			AudioListener audioListener = this.GetComponent<AudioListener>();
			if (audioSource == null)
			{
				audioSource = this.gameObject.AddComponent<AudioSource>();
			}
			if (audioListener == null)
			{
				audioListener = this.gameObject.AddComponent<AudioListener>();
			}

			this.AudioManager.Init(audioSource);
			// Two more AudioSources are added here, one for NGUI and one for ambience, separate
			// from the main source.
			this.AudioManager.InitNGUIAudioSource(this.gameObject.AddComponent<AudioSource>());
			this.AudioManager.InitAmbienceAudioSource(this.gameObject.AddComponent<AudioSource>());

			this.AdventureContext = new AdventureContext();
			this.RecoverySceneContext = new RecoveryScene.Context();
			this.RankSceneContext = new RankScene.Context();
			this.TutorialClearDatas = new Dictionary<int, int>();

			this.MainMenuAlertContext = new MainMenuAlertContext();

			// The managers and icon managers must exist before any loading pass. The full pass
			// calls Load on the icon managers.
			this.ConstructDataManager();
			this.InitIconManager();
			// StartCoroutine runs the coroutine body up to its first yield at once, so the
			// streaming table loads begin during this call.
			StartCoroutine(this.WaitForAllDataLoadedCoroutine(true));
			
			this.GameDebugManager.Init();

			// Each popup is created and then hidden right away, so it exists in the scene without
			// showing.
			this.CreateGeneralPopup();
			this.HideGeneralPopup();

			this.CreateShopPopup();
			this.HideShopPopup();

			this.CreateCardDetailPopup();
			this.HideCardDetailPopup();
			
			this.CreateAccountLevelRewardPopup();
			this.HideAccountLevelRewardPopup();

			this.CreateTutorialPanel();
			this.CreateLoadingPanel();
			this.HideLoadingPanel();
			this.CreateScreenCapturePanel();
			// A duration of 0 removes the capture at once instead of fading it out.
			this.HideScreenCapturePanel(0.0f);
			this.InitCardCachingObject();
			this.InitClientEventListeners();

			this.CreateLatencyPanel();
			// Passing true forces the latency panel hidden at startup.
			this.ToggleLatencyPanel(true);
			this.CreateLoadingTipsPanel();
			this.HideLoadingTipsPanel();
			this.CreateMemoryProfiler();
			// NortatorManager exists only on Android and iOS. OnApplicationPause and
			// OnApplicationQuit check IsMobile before they touch it.
			if (PersistentScene.IsMobile() == true)
			{ 
				this.NortatorManager = new NortatorManager();
				this.NortatorManager.Initialize();
			}
			else
			{
				// Off mobile, a config flag can point asset bundles at the CDN path, which is
				// host, platform folder and version.
				Shared.Classes.ConfigData config = PersistentScene.Static.Config.configData;
				if (config.ForceNortatorCDN == true)
				{
					string commonPath = AssetVersionInfo.GetPlatformPathName();
					PersistentScene.AssetbundleRequestUrl = string.Format("{0}{1}/{2}", config.AssetHost, commonPath, config.Version);
				}
			}
			this.SerialRequestFailureCount = 0;
			this.ShowAllMap = true;

			DebugWrapper.Log("PersistentScene started");
		}
	}

	/// <summary>
	/// Passing null is allowed. It leaves AccountInfo null and clears the leader card bitmap.
	/// </summary>
	public void SetAccountInfo(AccountInfo accountInfo)
	{
		this.AccountInfo = accountInfo;
		if (this.AccountInfo != null)
		{
			this.LeaderCardBitMap.Reset(this.AccountInfo.LeaderCardBitMap);
		}
		else
		{
			this.LeaderCardBitMap.Reset(string.Empty);
		}
	}

	void SendLastCrashReportIfExist()
	{
		if (this.Config == null || this.Config.configData == null)
		{
			return;
		}

		if (this.Config.configData.Debug == false)
		{
			return;
		}

	}

	/// <summary>
	/// Downloads the mode's JSON config file from a fixed host and fills the server, asset and card
	/// asset URLs from it. The file name comes from the mode: Staging gives
	/// "staging.s3.config.json", requested under the bundle identifier and version folders. A mode
	/// with no case leaves the prefix empty. nextAction runs only after a successful parse. When it
	/// gives up, this coroutine moves to Title itself.
	/// </summary>
	IEnumerator SetConfigFromS3(System.Action nextAction)
	{
		DebugWrapper.Log("S3Config", "SetConfigFromS3() BEG =========================", "dev01");

		string prefixFileName = string.Empty;
		switch (Static.Config.configData.Mode)
		{
			case Shared.Classes.ConfigData.ConfigMode.Development:
			{
				prefixFileName = "dev";
			}
			break;
			case Shared.Classes.ConfigData.ConfigMode.Staging:
			{
				prefixFileName = "staging";
			}
			break;
			case Shared.Classes.ConfigData.ConfigMode.Production:
			{
				prefixFileName = "live";
			}
			break;
		}

		string bundleIdentifier = Static.Config.configData.BundleIdentifier;
		string version = Static.Config.configData.Version;
		string s3ConfigFileName = prefixFileName + ".s3.config.json";

		DebugWrapper.Log("S3Config", "SetConfigFromS3() s3Host: s3.config.example", "dev01");
		DebugWrapper.Log("S3Config", "SetConfigFromS3() bundleIdentifier: " + bundleIdentifier, "dev01");
		DebugWrapper.Log("S3Config", "SetConfigFromS3() version: " + version, "dev01");
		DebugWrapper.Log("S3Config", "SetConfigFromS3() s3ConfigFileName: " + s3ConfigFileName, "dev01");

		string s3ConfigUrl = string.Format("https://{0}/{1}/{2}/{3}", "s3.config.example", bundleIdentifier, version, s3ConfigFileName);

		DebugWrapper.Log("S3Config", "SetConfigFromS3() s3ConfigUrl: " + s3ConfigUrl, "dev01");

		// The no-cache header asks caches along the way not to return a stale copy of the config.
		Dictionary<string, string> headerDic = new Dictionary<string, string>() { { "Cache-Control", "no-cache" } };
		WWW s3ConfigWww = new WWW(s3ConfigUrl, null, headerDic);
		yield return s3ConfigWww;

		// In Production the config download is retried forever with no delay until it succeeds.
		// Other modes try the "default" directory once, then continue to Title without applying a
		// config.
		if (Static.Config.configData.Mode == Shared.Classes.ConfigData.ConfigMode.Production)
		{
			while (!StringExtensions.IsNullOrEmpty(s3ConfigWww.error))
			{
				s3ConfigWww = new WWW(s3ConfigUrl, null, headerDic);
				yield return s3ConfigWww;
			}
		}
		else
		{
			if (!StringExtensions.IsNullOrEmpty(s3ConfigWww.error))
			{
				DebugWrapper.Log("S3Config", "SetConfigFromS3() Www Error: " + s3ConfigWww.error, "dev01");

				s3ConfigUrl = string.Format("https://{0}/{1}/{2}/{3}", "s3.config.example", bundleIdentifier, "default", s3ConfigFileName);
				DebugWrapper.Log("S3Config", "SetConfigFromS3() retry default directory: " + s3ConfigUrl, "dev01");

				s3ConfigWww = new WWW(s3ConfigUrl, null, headerDic);
				yield return s3ConfigWww;
			}

			if (!StringExtensions.IsNullOrEmpty(s3ConfigWww.error))
			{
				DebugWrapper.Log("S3Config", "SetConfigFromS3() retry Www Error: " + s3ConfigWww.error, "dev01");
				// In this path nextAction is not called, and the URL fields keep whatever values
				// they had.
				this.SceneMoveManager.MoveScene(SceneType.Title);
				yield break;
			}
		}

		Shared.Classes.ConfigData configData = null;
		try
		{
			// A parse failure moves to Title the same way a download failure does.
			JsonDeserializer.ParseJsonObject(s3ConfigWww.text, out configData);
		}
		catch(Exception e)
		{
			DebugWrapper.Log("S3Config", "SetConfigFromS3() ParseJsonObject Exception: " + e.Message, "dev01");
			this.SceneMoveManager.MoveScene(SceneType.Title);
			yield break;
		}
			

		DebugWrapper.Log("S3Config", "SetConfigFromS3() Success Parse.", "dev01");

		// Any earlier server list is replaced by the single host from the config.
		WebServerRequestUrls.Clear();
		WebServerRequestUrls.Add(configData.ServerHost);
		// Unlike the forced-CDN branch in Init, this URL does not include the version.
		AssetbundleRequestUrl = string.Format("{0}{1}", configData.AssetHost, AssetVersionInfo.GetPlatformPathName());
		CardAssetRequestUrl = configData.CardAssetHost;

		// After the config loads there is only one server URL, so both the SSL and plain URLs
		// point to it.
		CurrentSslRequestUrl = CurrentServerRequestUrl = PersistentScene.WebServerRequestUrls[0];
		DebugWrapper.Log("S3Config", "SetConfigFromS3() CurrentServerRequestUrl: " + CurrentServerRequestUrl, "dev01");
		DebugWrapper.Log("S3Config", "SetConfigFromS3() AssetbundleRequestUrl: " + PersistentScene.AssetbundleRequestUrl, "dev01");
		DebugWrapper.Log("S3Config", "SetConfigFromS3() CardAssetRequestUrl: " + CardAssetRequestUrl, "dev01");

		DebugWrapper.Log("S3Config", "SetConfigFromS3() nextAction(Move to Title Scene)", "dev01");

		DebugWrapper.Log("S3Config", "SetConfigFromS3() END. =========================", "dev01");
		nextAction();
	}

	/// <summary>
	/// If the Config resource is missing, Config is still constructed but never initialized. Update
	/// checks Config.isInit and returns at once every frame.
	/// </summary>
	void InitConfig()
	{
		var configText = Resources.Load("Config") as TextAsset;

		this.Config = new Config();

		if (configText)
		{
            this.Config.Init(configText.text);
            // The debug logging switch follows the config's Debug flag.
            DebugWrapper.DebugBuild = this.Config.configData.Debug;
		}
		else
		{
			DebugWrapper.LogError("Config not found");
		}

		var gameConfigText = Resources.Load("GameConfig") as TextAsset;

		this.GameConfig = new GameConfig();
		if (gameConfigText)
		{
			this.GameConfig.Init(gameConfigText.text);
		}
		else
		{
			DebugWrapper.LogError("GameConfig not found");
		}
	}

	public static bool IsMobile()
	{
		return (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
	}

	/// <summary>
	/// Returns true when either the plain or the SSL URL is unset.
	/// </summary>
	public bool IsRequestUrlEmpty()
	{
		return string.IsNullOrEmpty(PersistentScene.CurrentServerRequestUrl) || string.IsNullOrEmpty(PersistentScene.CurrentSslRequestUrl);
	}

	/// <summary>
	/// Polls the table managers once per frame and keeps the loading panel up until all of them
	/// report Loaded. There is no timeout, so a manager that never finishes blocks onEnd forever. A
	/// progress line is logged at most once per second.
	/// </summary>
	public IEnumerator WaitForAllDataLoadedCoroutine(bool isStreamingAsset, Action onEnd = null)
	{
		// The streaming pass loads only a small subset of tables. The full pass leaves out
		// CommonDataManager, which is loaded only when includeManualUpdate is true.
		List<IAsyncTableManager> asyncTableManagerList = isStreamingAsset ? this.InitStreamingDataManager() : this.InitDataManager(false);
		// This is the start time of the once-per-second progress log.
		DateTime loadCheckTime = DateTime.Now;
		this.ShowLoadingPanel();
		while (true)
		{
			bool allLoaded = true;
			foreach (IAsyncTableManager manager in asyncTableManagerList)
			{
				if (manager.Loaded == false)
				{
					allLoaded = false;
					break;
				}
			}
			if (allLoaded)
			{
				DebugWrapper.Log("All tables were loaded");
				// The post-processing that links tables runs only after every manager in the list
				// reports Loaded.
				this.PostInitDataManager(isStreamingAsset);
				DebugWrapper.Log("Post Process Completed");
				break;
			}
			// Logged at most once per second.
			if (DateTime.Now > loadCheckTime.AddSeconds(1.0))
			{
				DebugWrapper.Log("Loading table..");
				loadCheckTime = DateTime.Now;
			}
			yield return null;
		}
		this.HideLoadingPanel();

		if (onEnd != null)
		{
			onEnd();
		}
	}

	/// <summary>
	/// Gives the path of a table file under a language root. With LocalizeIndex 2 and
	/// LocalizeNormal, the result is GetTableRoot(2) plus fileName. An empty root for that index,
	/// or an unknown type, gives an empty string, and callers treat that as no localized file.
	/// </summary>
	public string GetTableFullPath(string fileName, TableLocalizeType type = TableLocalizeType.None)
	{
		switch (type)
		{
			case TableLocalizeType.None:
			{
				return LocalizeDefine.GetTableRoot(1) + fileName;
			}
			case TableLocalizeType.LocalizeNormal:
			case TableLocalizeType.LocalizeForce:
			{
				int index = PersistentScene.Static.LocalizeOptionManager.LocalizeIndex;
				// In LocalizeNormal mode, index 1 is the base table root, so no extra localized
				// file is needed and an empty path is returned. LocalizeForce still builds the
				// path.
				if (index == 1 && type == TableLocalizeType.LocalizeNormal)
				{
					return string.Empty;
				}

				string localizeRootPath = LocalizeDefine.GetTableRoot(index);
				if (string.IsNullOrEmpty(localizeRootPath) == false)
				{
					return localizeRootPath + fileName;
				}
			}
			break;
		}

		return string.Empty;
	}

	/// <summary>
	/// Only creates the managers. The actual loads happen in the init passes, except
	/// UpdateImageDataManager, which loads here at once. SwapNumberManager must exist before
	/// CreateCardMaterial runs.
	/// </summary>
	public void ConstructDataManager()
	{
		this.AvatarSkinDataManager = new AvatarSkinDataManager();
		this.AdventurePortraitDataManager = new AdventurePortraitDataManager();
		this.EmblemDataManager = new EmblemDataManager();
		this.CardDataManager = new CardDataManager();
		this.SkillDataManager = new SkillDataManager();
		this.SkillDescDataManager = new SkillDescDataManager();
		this.BuffDataManager = new BuffDataManager();
		this.MonsterDataManager = new MonsterDataManager();
		this.MiddleZoneDataManager = new MiddleZoneDataManager();
		this.SmallZoneDataManager = new SmallZoneDataManager();
		this.ZoneOpenDataManager = new ZoneOpenDataManager();
		this.LevelUpDataManager = new LevelUpDataManager();
		this.CardExpDataManager = new CardExpDataManager();
		this.ZoneSpeakDataManager = new ClientZoneSpeakDataManager();
		this.EmotionTextManager = new EmotionTextManager();
		this.ItemDataManager = new ItemDataManager();
		this.PopupDataManager = new PopupDataManager();
		this.CharacterDataManager = new CharacterDataManager();
		this.PieceDataManager = new PieceDataManager();
		this.MissionDataManager = new MissionDataManager();
		this.TutorialSequenceManager = new TutorialSequenceManager();
		this.UpdateSpeakDataManager = new UpdateSpeakDataManager();
		this.BackgroundCustomDataManager = new BackgroundCustomDataManager();
		this.LoadingTipsDataManager = new LoadingTipsDataManager();
		this.CutSceneDataManager = new CutSceneDataManager();
		this.BattleSpeakDataManager = new BattleSpeakDataManager();
		this.SelectVoiceDataManager = new SelectVoiceDataManager();
		this.VoiceEffectDataManager = new VoiceEffectDataManager();
		this.CommonDataManager = new CommonDataManager();
		this.BgmInfoManager = new BgmInfoManager();
		this.LocalizationDataManager = new LocalizationDataManager();
		this.EventEggAccelDataManager = new EventEggAccelDataManager();
		this.CraftRecipeDataManager = new CraftRecipeDataManager();
		this.CraftBreakRateDataManager = new CraftBreakRateDataManager();
		this.CraftQRareDataManager = new CraftQRareDataManager();
		this.UpdateImageDataManager = new UpdateImageDataManager();
		this.CutSceneFxDataManager = new CutSceneFxDataManager();
		this.InspectInfoDataManager = new InspectInfoDataManager();
		this.EnableContentDataManager = new EnableContentDataManager();
		this.SwapNumberManager = new Shared.SwapNumber.SwapNumberManager();

		this.UpdateImageDataManager.LoadDataFromFile(UpdateImageInfoScriptFilePath);
	}

	/// <summary>
	/// This is the early pass. Each load gets true as the second argument, and the managers are
	/// returned so the wait coroutine can poll their Loaded flags.
	/// </summary>
	public List<IAsyncTableManager> InitStreamingDataManager()
	{
		List<IAsyncTableManager> list = new List<IAsyncTableManager>();

		this.TutorialSequenceManager.LoadDataFromFile(PersistentScene.TutorialInfoScriptFilePath, true);
		list.Add(this.TutorialSequenceManager);
		this.UpdateSpeakDataManager.LoadDataFromFile(PersistentScene.UpdateSpeakInfoScriptFilePath, true);
		list.Add(this.UpdateSpeakDataManager);

		this.CardDataManager.LoadDataFromFile(CardInfoScriptFilePath, true);
		list.Add(this.CardDataManager);
		this.InspectInfoDataManager.LoadDataFromFile(InspectInfoScriptFilePath, true);
		list.Add(this.InspectInfoDataManager);
		this.EnableContentDataManager.LoadDataFromFile(EnableContentScriptFilePath, true);
		list.Add(this.EnableContentDataManager);

		return list;
	}

	/// <summary>
	/// Starts every table and icon load and returns the managers, so the caller can poll until all
	/// report Loaded. The loads run asynchronously, so the calls return before the data is ready.
	/// </summary>
	public List<IAsyncTableManager> InitDataManager(bool includeManualUpdate = true)
	{
		List<IAsyncTableManager> list = new List<IAsyncTableManager>();

		this.AvatarSkinDataManager.LoadDataFromFile(PersistentScene.AvatarInfoScriptFilePath);
		list.Add(this.AvatarSkinDataManager);
		this.AdventurePortraitDataManager.LoadDataFromFile(PersistentScene.AvatarAdventurePortraitInfoFilePath);
		list.Add(this.AdventurePortraitDataManager);
		this.EmblemDataManager.LoadDataFromFile(PersistentScene.EmblemInfoScriptFilePath);
		list.Add(this.EmblemDataManager);

		this.TutorialSequenceManager.LoadDataFromFile(PersistentScene.TutorialInfoScriptFilePath);
		list.Add(this.TutorialSequenceManager);
		this.UpdateSpeakDataManager.LoadDataFromFile(PersistentScene.UpdateSpeakInfoScriptFilePath);
		list.Add(this.UpdateSpeakDataManager);

		this.CardDataManager.LoadDataFromFile(CardInfoScriptFilePath);
		list.Add(this.CardDataManager);
		this.SkillDataManager.LoadDataFromFile(SkillInfoScriptFilePath);
		list.Add(this.SkillDataManager);
		this.SkillDescDataManager.LoadDataFromFile(SkillDescInfoScriptFilePath);
		list.Add(this.SkillDescDataManager);
		this.BuffDataManager.LoadDataFromFile(BuffInfoScriptFilePath);
		list.Add(this.BuffDataManager);
		this.MonsterDataManager.LoadDataFromFile(PersistentScene.MonsterInfoScriptFilePath);
		list.Add(this.MonsterDataManager);
		this.MiddleZoneDataManager.LoadDataFromFile(PersistentScene.MiddleZoneInfoScriptFilePath);
		list.Add(this.MiddleZoneDataManager);
		this.SmallZoneDataManager.LoadDataFromFile(PersistentScene.SmallZoneInfoScriptFilePath);
		list.Add(this.SmallZoneDataManager);
		this.ZoneOpenDataManager.LoadDataFromFile(PersistentScene.ZoneOpenInfoScriptFilePath);
		list.Add(this.ZoneOpenDataManager);
		this.LevelUpDataManager.LoadDataFromFile(PersistentScene.LevelUpInfoScriptFilePath);
		list.Add(this.LevelUpDataManager);
		this.CardExpDataManager.LoadDataFromFile(PersistentScene.CardExpInfoScriptFilePath);
		list.Add(this.CardExpDataManager);
		this.ZoneSpeakDataManager.LoadDataFromFile(SpeakEventInfoScriptFilePath);
		list.Add(this.ZoneSpeakDataManager);
		this.EmotionTextManager.LoadDataFromFile(PersistentScene.EmotionTextScriptFilePath);
		list.Add(this.EmotionTextManager);
		this.ItemDataManager.LoadDataFromFile(PersistentScene.ItemInfoScriptFilePath);
		list.Add(this.ItemDataManager);
		this.PopupDataManager.LoadDataFromFile(PersistentScene.PopupInfoScriptFilePath);
		list.Add(this.PopupDataManager);
		this.CharacterDataManager.LoadDataFromFile(CharacterInfoScriptFilePath);
		list.Add(this.CharacterDataManager);
		this.MissionDataManager.LoadDataFromFile(PersistentScene.MissionInfoScriptFilePath);
		list.Add(this.MissionDataManager);
		this.CutSceneDataManager.LoadDataFromFile(PersistentScene.CutSceneInfoScriptFilePath);
		list.Add(this.CutSceneDataManager);
		this.BattleSpeakDataManager.LoadDataFromFile(BattleSpeakInfoScriptFilePath);
		list.Add(this.BattleSpeakDataManager);
		this.BackgroundCustomDataManager.LoadDataFromFile(BackgroundCustomInfoScriptFilePath);
		list.Add(this.BackgroundCustomDataManager);
		this.LoadingTipsDataManager.LoadDataFromFile(PersistentScene.LoadingTipsInfoScriptFilePath);
		list.Add(this.LoadingTipsDataManager);
		this.CraftRecipeDataManager.LoadDataFromFile(PersistentScene.CraftRecipeInfoScriptFilePath);
		list.Add(this.CraftRecipeDataManager);
		this.CraftBreakRateDataManager.LoadDataFromFile(PersistentScene.CraftBreakRateInfoScriptFilePath);
		list.Add(this.CraftBreakRateDataManager);		
		this.CraftQRareDataManager.LoadDataFromFile(PersistentScene.CraftUniqueInfoScriptFilePath);
		list.Add(this.CraftQRareDataManager);

		// The icon managers are created in InitIconManager. Init calls it after
		// ConstructDataManager and before this method can run.
		this.ItemIconAssetManager.Load();
		list.Add(this.ItemIconAssetManager);
		this.SkinIconAssetManager.Load();
		list.Add(this.SkinIconAssetManager);
		this.BuffIconAssetManager.Load();
		list.Add(this.BuffIconAssetManager);
		this.EmblemIconAssetManager.Load();
		list.Add(this.EmblemIconAssetManager);
		this.SelectVoiceDataManager.LoadDataFromFile(PersistentScene.SelectVoiceInfoScriptFilePath);
		list.Add(this.SelectVoiceDataManager);
		this.BgmInfoManager.Load();
		list.Add(this.BgmInfoManager);

		this.UpdateImageDataManager.LoadDataFromFile(UpdateImageInfoScriptFilePath);
		list.Add(this.UpdateImageDataManager);

		this.CutSceneFxDataManager.LoadDataFromFile(CutSceneFxInfoScriptFilePath);
		list.Add(this.CutSceneFxDataManager);

		// The Localization manager gets a callback, InitLocalization, that merges the loaded text
		// into Localization.
		this.LocalizationDataManager.LoadDataFromFile(LocalizeTextFilePath, this.InitLocalization);
		list.Add(this.LocalizationDataManager);

		if (includeManualUpdate)
		{
			this.CommonDataManager.LoadDataFromFile(PersistentScene.CommonInfoScriptFilePath);
			list.Add(this.CommonDataManager);
		}

		return list;
	}

	/// <summary>
	/// On Android this builds the bundle base path plus "/Android/Icon/Item.qu" and the matching
	/// paths for the other icon sets.
	/// </summary>
	void InitIconManager()
	{
		this.ItemIconAssetManager = new IconAssetManager(GetAssetbundlePath("/Icon/Item.qu"));
		this.SkinIconAssetManager = new IconAssetManager(GetAssetbundlePath("/Icon/Skin.qu"));
		this.BuffIconAssetManager = new IconAssetManager(GetAssetbundlePath("/Icon/Buff.qu"));
		this.EmblemIconAssetManager = new IconAssetManager(GetAssetbundlePath("/Icon/Emblem.qu"));
	}

	/// <summary>
	/// Zone linking needs both the small and the middle zone tables, so it runs only after the full
	/// pass. Small zones attach to middle zones first, and then the middle zones link to their
	/// previous and next zones.
	/// </summary>
	public void PostInitDataManager(bool isStreamingAsset)
	{
		if (isStreamingAsset)
		{
			// no change on streaming asset init
		}
		else
		{
			this.SmallZoneDataManager.LinkToMiddleZones(this.MiddleZoneDataManager);
			this.MiddleZoneDataManager.LinkPrevNextZone();
		}
	}

	/// <summary>
	/// Loads the built-in localization text from Resources before any tables arrive. The default
	/// path is "DefaultLocalization/" plus GetTableRoot(1) plus "LocalizeText".
	/// </summary>
	public void InitLocalizeText()
	{
		var localization = Localization.instance;
		// The Localization instance is parented under this object.
		localization.gameObject.transform.parent = this.gameObject.transform;

		string defaultFilePath = string.Format("DefaultLocalization/{0}", this.GetTableFullPath(DefaultLocalizeTextFilePath, TableLocalizeType.None));
		var defaultText = Resources.Load(defaultFilePath) as TextAsset;
		if (defaultText != null)
		{
			// Every load in this class uses the same "Korean" language key, including
			// InitLocalization.
			localization.Load("Korean", defaultText.text);
		}

		// The base text loads first. Then, if one exists, the localized file is loaded under the
		// same language name, so its entries replace the base ones.
		string localizeFilePath = this.GetTableFullPath(DefaultLocalizeTextFilePath, TableLocalizeType.LocalizeNormal);
		if (string.IsNullOrEmpty(localizeFilePath))
		{
			return;
		}

		string localizeFileName = string.Format("DefaultLocalization/{0}", localizeFilePath);
		var localizeText = Resources.Load(localizeFileName) as TextAsset;
		if (localizeText != null)
		{
			localization.Load("Korean", localizeText.text);
		}
	}

	/// <summary>
	/// This is the callback for the localization table. Empty content is ignored, and anything else
	/// is loaded under the same language key as the built-in text.
	/// </summary>
	void InitLocalization(string content)
	{
		if (string.IsNullOrEmpty(content))
		{
			return;
		}
		Localization.instance.Load("Korean", content);
	}

	/// <summary>
	/// Creates the cache parent lazily, at the world origin under this object. It does nothing when
	/// the parent already exists.
	/// </summary>
	void InitCardCachingObject()
	{
		if (this.CardCachingObject != null)
		{
			return;
		}
		this.CardCachingObject = new GameObject("CardCachingObject");
		this.CardCachingObject.transform.parent = this.gameObject.transform;
		this.CardCachingObject.transform.position = Vector3.zero;
	}

	/// <summary>
	/// Builds a card far off-screen at a tiny scale under CardCachingObject and marks it
	/// AlwaysVisible. This keeps its assets loaded. Requests for cards already cached, or with
	/// unknown card numbers, are ignored.
	/// </summary>
	public void AddCachingCard(CardCashKey cardCashKey)
	{
		if (this.IsCachingCard(cardCashKey))
		{
			return;
		}

		// A card number with no CardData is ignored.
		CardData cardData = this.CardDataManager.GetCardData(cardCashKey.CardNumber);
		if (cardData == null)
		{
			return;
		}

		this.InitCardCachingObject();

		// Only the card number and evolve count are filled in, because the cached copy exists only
		// to keep its art loaded.
		Shared.DataClass.UserCardInfo userCardInfo = new Shared.DataClass.UserCardInfo
		{
			CardNumber = cardCashKey.CardNumber,
			EvolveCount = cardCashKey.CardEvolve
		};

		// A 0.001 scale under the cache parent keeps the card tiny. BuildCardImage returns null
		// only when the parent transform is missing or the prefab fails to load.
		BuildCardInfo buildCardInfo = new BuildCardInfo(userCardInfo, cardData, new Vector3(0.001f, 0.001f, 0.001f), CardCachingObject.transform, null)
		{
			BoostCheckType = BoostCheckType.CheckBattle,
			BoostValueShowType = BoostValueShowType.Show
		};
		GameObject cacheObject = Static.BuildCardSmallImage(buildCardInfo);
		
		if (cacheObject != null)
		{
			// BuildCardImage zeroes the position, so the card is moved far to the side only after
			// it is built.
			cacheObject.transform.position = new Vector3(-9999f, 0, 0);

			CardTemplateComponent templateComponent = cacheObject.GetComponent<CardTemplateComponent>();

			if (templateComponent != null)
			{
				templateComponent.AlwaysVisible = true;
			}
		}
	}

	/// <summary>
	/// After this runs, the cache holds exactly the given keys. Keys still in the cache but not in
	/// the array are removed.
	/// </summary>
	public void SetCachingCard(CardCashKey[] cardCashKeys)
	{
		// Example: the cache holds A and B and the keys are B and C. C is added and B is skipped.
		// B is taken off the old list, which leaves A, and A is unset. The cache ends as B and C.
		this.InitCardCachingObject();

		List<CardCashKey> oldCardKeys = this.GetCachingCardKeyList();
		foreach (CardCashKey cardCashKey in cardCashKeys)
		{
			this.AddCachingCard(cardCashKey);
			oldCardKeys.Remove(cardCashKey);
		}

		foreach (CardCashKey cardKey in oldCardKeys)
		{
			this.UnsetCachingCard(cardKey);
		}
	}

    /// <summary>
    /// Removes at most one cached card, the first child whose template matches the key.
    /// </summary>
    public void UnsetCachingCard(CardCashKey cardCashKey)
	{
		if (this.IsCachingCard(cardCashKey) == false)
		{
			return;
		}

		this.InitCardCachingObject();
		// Destroy is deferred, so the object stays visible to IsCachingCard until the end of the
		// frame.
		foreach (Transform cacheCardTransform in this.CardCachingObject.transform)
		{
			CardTemplateComponent cardTemplateComponent = cacheCardTransform.gameObject.GetComponentInChildren<CardTemplateComponent>();
			if (cardTemplateComponent == null)
			{
				continue;
			}
			if (cardCashKey.Equals(cardTemplateComponent))
			{
				UnityEngine.Object.Destroy(cacheCardTransform.gameObject);
				break;
			}
		}
	}

	/// <summary>
	/// Scans the direct children of the cache parent one by one and compares each child's first
	/// CardTemplateComponent with the key. Children without that component are skipped.
	/// </summary>
	public bool IsCachingCard(CardCashKey cardCashKey)
	{
		if (this.CardCachingObject == null)
		{
			return false;
		}
		foreach (Transform cacheCardTransform in this.CardCachingObject.transform)
		{
			CardTemplateComponent cardTemplateComponent = cacheCardTransform.gameObject.GetComponentInChildren<CardTemplateComponent>();
			if (cardTemplateComponent == null)
			{
				continue;
			}
			if (cardCashKey.Equals(cardTemplateComponent))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds a new key from each cached template, in child order.
	/// </summary>
	public List<CardCashKey> GetCachingCardKeyList()
	{
		return this.GetCachingCardTemplateList().ConvertAll((CardTemplateComponent e) => {
			return new CardCashKey(e);
		});
	}

	public List<CardTemplateComponent> GetCachingCardTemplateList()
	{
		var cardTemplateComponentList = new List<CardTemplateComponent>();
		
		if (this.CardCachingObject != null)
		{
			foreach (Transform cacheCardTransform in this.CardCachingObject.transform)
			{
				var cardTemplateComponent = cacheCardTransform.gameObject.GetComponentInChildren<CardTemplateComponent>();
				if (cardTemplateComponent == null)
				{
					continue;
				}
				cardTemplateComponentList.Add(cardTemplateComponent);
			}
		}

		return cardTemplateComponentList;
	}

    /// <summary>
    /// Every child is queued for destruction. The cache parent itself stays.
    /// </summary>
    public void ClearCachingCard()
	{
		if (this.CardCachingObject == null)
		{
			return;
		}
		foreach (Transform cacheCardTransform in this.CardCachingObject.transform)
		{
			UnityEngine.Object.Destroy(cacheCardTransform.gameObject);
		}
	}

	public void UpdateCachingCardFromCurrentDeck()
	{
	}

	private void InitOption()
	{
		if (this.Option == null)
		{
			this.Option = new Option();
		}

		// Runs during Init, before the remote config fills the URL lists, so this branch is only
		// taken if the URLs were already set.
		if (this.IsRequestUrlEmpty() == false)
		{
			// A saved "ServerUrl" that is not in the list maps to index 0.
			string serverRequestUrl = this.Option.GetValueString("ServerUrl");
			int index = this.GetServerIndex(serverRequestUrl);

			CurrentServerRequestUrl = WebServerRequestUrls[index];
			CurrentSslRequestUrl = WebServerRequestUrls[index];
		}
	}

	/// <summary>
	/// Returns 0 when the URL is not found, which falls back to the first server.
	/// </summary>
	public int GetServerIndex(string serverUrl)
	{
		for (int i = 0; i < PersistentScene.WebServerRequestUrls.Count; ++i)
		{
			if (WebServerRequestUrls[i] == serverUrl)
			{
				return i;
			}
		}

		return 0;
	}

	public int GetServerIndex()
	{
		return this.GetServerIndex(PersistentScene.CurrentServerRequestUrl);
	}

	public void SetNextServerIndex()
	{
		// Moves to the next URL in the list and wraps around to 0. An unknown current URL counts
		// as index 0, so the next one is index 1. An empty list would divide by zero.
		int index = (this.GetServerIndex() + 1) % PersistentScene.WebServerRequestUrls.Count;
		PersistentScene.CurrentServerRequestUrl = PersistentScene.WebServerRequestUrls[index];
		PersistentScene.CurrentSslRequestUrl = PersistentScene.WebServerRequestUrls[index];
	}

	/// <summary>
	/// Makes sure a battle host URL ends in '/', because RequestToServer appends the service name
	/// directly. A host with no path already gets a '/' from AbsoluteUri. A path such as "/api"
	/// becomes "/api/". A string that Uri cannot parse makes the constructor throw.
	/// </summary>
	public static string GetBattleServerUrl(string requestUrl)
	{
		if (string.IsNullOrEmpty(requestUrl))
		{
			return PersistentScene.CurrentServerRequestUrl;
		}

		var uri = new Uri(requestUrl);
		string lastChar = uri.AbsoluteUri.Substring(uri.AbsoluteUri.Length - 1);
		string url = lastChar == "/" ? uri.AbsoluteUri : uri.AbsoluteUri + "/";
		return url;
	}

	/// <summary>
	/// With no battle data or an empty host, this falls back to the current server URL without
	/// normalizing it.
	/// </summary>
	public string GetBattleServerUrl()
	{
		if (this.BattleDataManager.BattleData == null || string.IsNullOrEmpty(this.BattleDataManager.BattleData.Host))
		{
			return PersistentScene.CurrentServerRequestUrl;
		}

		return GetBattleServerUrl(this.BattleDataManager.BattleData.Host);
	}
	
	/// <summary>
	/// Nothing runs until the config is initialized. Stat recovery needs an account. Every frame
	/// the other steps run in a fixed order: FPS, queued invokes, bundles, converters, card
	/// counters, keyboard, scene moves, notifications, battle, audio, and then auto tutorial input.
	/// </summary>
	void Update()
	{
		if (this.Config.isInit == false)
		{
			return;
		}

		if (this.AccountInfo != null)
		{
			this.UpdateStat();
		}

		this.UpdateFps();
		this.UpdateReservedInvoke();

		this.AssetbundleManager.Update();
		this.AssetbundleConverterContainer.Update();
		this.CardTemplateCounterManager.Update();
		this.UpdateScreenOrientation();
		this.UpdateKeyboardUIInput();
		this.SceneMoveManager.UpdateSceneMove();
		this.UpdateRemoteNotification();
		this.UpdatePersistentCamera();
		this.UpdateNotifyTime();

		this.BattleDataManager.Update();
		this.AudioManager.Update();
		this.UpdateAutoToturialInput();
	}

	/// <summary>
	/// LateUpdate runs after every Update, so cameras created during this frame also get the
	/// letterbox rect.
	/// </summary>
	void LateUpdate()
	{
		UpdateCameraSizeByScreenRatio();
	}

	void UpdatePersistentCamera()
	{
		if (PersistentUiCamera != null)
		{
			var audioListener = PersistentUiCamera.GetComponent<AudioListener>();
			if (audioListener != null)
			{
			}
		}
	}

	/// <summary>
	/// FindObjectsOfTypeAll also finds inactive listeners. Every listener except the one on this
	/// object is disabled.
	/// </summary>
	public void DisableAllAudioListener()
	{
		UnityEngine.Object[] objects = Resources.FindObjectsOfTypeAll(typeof(AudioListener));
		if (objects != null && objects.Length > 0)
		{
			foreach (AudioListener item in objects)
			{
				if (item.gameObject.Equals(gameObject))
				{
					continue;
				}
				item.enabled = false;
			}
		}
	}

	/// <summary>
	/// realtimeSinceStartup keeps counting while Time.timeScale is 0, so notify times still expire
	/// when the game is paused that way.
	/// </summary>
	void UpdateNotifyTime()
	{
		this.NotificationContainer.UpdateNotifyTimeValid(Time.realtimeSinceStartup);
	}

	void UpdateScreenOrientation()
	{
		bool canRotate = this.FixScreenRotation == false;
	}

	/// <summary>
	/// Callbacks queued from worker threads are copied out under the lock and then started here on
	/// the main thread. Coroutines can only be started from the main thread.
	/// </summary>
	void UpdateReservedInvoke()
	{
		ReservedInvoke[] invokeList = null;
		lock (this._reservedInvokeList)
		{
			// Copying and clearing under the lock means callbacks queued while the copy runs wait
			// for the next frame.
			invokeList = this._reservedInvokeList.ToArray();
			this._reservedInvokeList.Clear();
		}

		foreach (ReservedInvoke invoke in invokeList)
		{
			this.Invoke(invoke.DelayTime, invoke.OnInvoke);
		}
	}

	/// <summary>
	/// Time.time is scaled time. With Time.timeScale at 0 it stops advancing, and the FPS value
	/// keeps its last result.
	/// </summary>
	void UpdateFps()
	{
		this._totalFrameCount++;

		float time = Time.time;
		float timeDif = time - this._lastFpsCheckTime;

		// The FPS value is recomputed about every half second. Example: 31 frames in 0.52 s gives
		// 59.
		if (timeDif > 0.5f)
		{
			this._fps = (int)(this._totalFrameCount / timeDif);
			this._lastFpsCheckTime = time;
			this._totalFrameCount = 0;
		}
	}

	/// <summary>
	/// A null request is ignored. Otherwise the request is removed from the tracked list and
	/// disposed.
	/// </summary>
	public void StopRequest(WWW www)
	{
		if (null != www)
		{
			this._currentWwwList.Remove(www);
			www.Dispose();
		}
	}

	/// <summary>
	/// Only an exact URL match is stopped. When nothing matches, Find returns null and the call
	/// does nothing.
	/// </summary>
	public void StopRequest(string url)
	{
		WWW toRemove = this._currentWwwList.Find((WWW www) => string.Equals(www.url, url));
		this.StopRequest(toRemove);
	}

	/// <summary>
	/// Pause and resume go to NortatorManager only on mobile, the only platforms where Init creates
	/// it.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (PersistentScene.IsMobile() == true)
		{
			if (paused == true)
			{ 
				this.NortatorManager.Pause();
			}
			else
			{
				this.NortatorManager.Resume();
			}
		}
	}

	void OnApplicationPauseOrigin(bool paused)
	{
		if (paused == true)
		{
			this.NortatorManager.Pause();
		}
		else
		{
			this.NortatorManager.Resume();
		}
	}

	/// <summary>
	/// On quit the code stops coroutines before disposing requests, so no coroutine can read a
	/// disposed request. Unload(true) also releases objects loaded from the bundles. The WebSocket
	/// manager is closed and dropped last.
	/// </summary>
	void OnApplicationQuit()
	{
		if (PersistentScene.IsMobile() == true)
		{
			this.NortatorManager.Destroy();
		}

		this.StopAllCoroutines();

		this._currentWwwList.ForEach((WWW w) =>
		{
			w.Dispose();
		});

		this.AssetbundleManager.Unload(true);

		if (this.WebSocketManager != null)
		{	
			this.WebSocketManager.CloseWebSocket();
			this.WebSocketManager = null;
		}
	}

	/// <summary>
	/// Called from the main thread, it starts a coroutine immediately. From other threads, the call
	/// is queued and the delay starts only when the next Update picks it up.
	/// </summary>
	public void Invoke(float delayTime, OnInvoke onInvoke)
	{
		if (System.Threading.Thread.CurrentThread.Equals(MainThread))
		{
			StartCoroutine(InvokeCoroutine(delayTime, onInvoke));
		}
		else
		{
			lock (this._reservedInvokeList)
			{
				this._reservedInvokeList.Add(new ReservedInvoke()
				{
					DelayTime = delayTime,
					OnInvoke = onInvoke
				});
			}
		}
	}

	/// <summary>
	/// Even with a delay of 0 the callback runs no sooner than the next frame, because the
	/// coroutine yields a WaitForSeconds first.
	/// </summary>
	public void Invoke(OnInvoke onInvoke)
	{
		Invoke(0.0f, onInvoke);
	}

	/// <summary>
	/// A null callback is allowed. The coroutine only waits.
	/// </summary>
	public static IEnumerator InvokeCoroutine(float delayTime, OnInvoke onInvoke)
	{
		yield return new WaitForSeconds(delayTime);

		if (onInvoke != null)
		{
			onInvoke();
		}
	}

	/// <summary>
	/// Walks up the parent chain and returns true if the object is this persistent object or one of
	/// its descendants.
	/// </summary>
	public static bool IsPersistentObject(GameObject testObject)
	{
		if (testObject == null)
		{
			return false;
		}

		if (testObject.Equals(Static.gameObject))
		{
			return true;
		}

		if (testObject.transform.parent != null)
		{
			return IsPersistentObject(testObject.transform.parent.gameObject);
		}

		return false;
	}

	/// <summary>
	/// Forces every UIRoot to the fixed 640 height. It also moves the scene UI onto the scene layer
	/// and makes all anchors use the persistent camera. The first other UICamera found becomes the
	/// scene input camera.
	/// </summary>
	public void InitUi()
	{
		// Both references are cleared first, so a scene without a matching root leaves them null
		// and not pointing at an old scene's objects.
		UIRoot = null;
		UIAnchor = null;
		// FindObjectsOfType returns only active objects, so an inactive UIRoot is neither resized
		// nor chosen.
		UIRoot[] findObject = FindObjectsOfType(typeof(UIRoot)) as UIRoot[];
		if (findObject != null)
		{
			foreach (UIRoot root in findObject)
			{
				root.automatic = false;
				root.manualHeight = PersistentScene.ScreenHeight;

				// The scene root is the first UIRoot already on the scene UI layer.
				if (this.UIRoot == null && root.gameObject.layer == this.UILayer)
				{
					this.UIRoot = root;
				}
			}
		}

		Func<UICamera, bool> findInvalidCameraFunc = (UICamera c) =>
		{
			return c.Equals(PersistentUiCamera) == false && c.gameObject.Equals(ZCamera.gameObject) == false;
		};
		bool findTargetCamera = false;

		if (this.UIRoot != null)
		{
			this.UIRoot.gameObject.layer = this.UILayer;
			// The true argument includes inactive children, so objects enabled later are already
			// on the right layer.
			foreach (var t in this.UIRoot.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.layer = this.UILayer;
			}

			this.UIAnchor = this.UIRoot.GetComponentInChildren<UIAnchor>();
			var anchorList = this.UIRoot.GetComponentsInChildren<UIAnchor>();
			if (anchorList != null)
			{
				foreach (UIAnchor anchor in anchorList)
				{
					if (anchor != null)
					{
						// Every anchor under the scene root is placed relative to the persistent
						// camera and not a scene camera.
						anchor.uiCamera = PersistentUiCamera.camera;
					}
				}
			}

			var findUiCameraList = this.UIRoot.GetComponentsInChildren<UICamera>();
			foreach (var findCamera in findUiCameraList)
			{
				if (findInvalidCameraFunc(findCamera))
				{
					findTargetCamera = true;
					this.UiCamera = findCamera;
					// The chosen scene camera both renders and takes input only on the scene UI
					// layer, which keeps it apart from the persistent UI layer.
					this.UiCamera.eventReceiverMask = this.UILayerMask;
					this.UiCamera.camera.cullingMask = this.UILayerMask;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Places the screen margin prefab under the persistent anchor, so CreatePersistentCamera must
	/// have run first. A missing prefab skips everything, including the ZCamera step at the end.
	/// </summary>
	private void InitScreenMarginUi()
	{
		var prefabObject = Resources.Load("Prefab/ScreenMarginPanel") as GameObject;
		if (prefabObject == null)
		{
			return;
		}

		this.ScreenMarginPanel = GameObject.Instantiate(prefabObject) as GameObject;
		if (this.ScreenMarginPanel == null)
		{
			return;
		}
		
		DebugWrapper.Log("Create screen margin ui");
		this.ScreenMarginPanel.transform.parent = this.PersistentUiAnchor.transform;
		this.ScreenMarginPanel.transform.localPosition = Vector3.zero;
		this.ScreenMarginPanel.transform.localScale = Vector3.one;
		
		this.ScreenMarginComponent = ScreenMarginPanel.GetComponent<ScreenMarginComponent>();
		if (this.ScreenMarginComponent != null)
		{
			this.ScreenMarginComponent.Init();
		}

		if (ZCamera)
		{
			// ZCamera gets a UICamera so that NGUI dispatches input events through it.
			var comp = ZCamera.gameObject.AddComponent<UICamera>();
		}
		
		DebugWrapper.Log("Create screen margin ui end");
	}

	private void UpdateCameraSizeByScreenRatio()
	{
		float yValue = 0.0f;
		float heightValue = 1.0f;

		int width = this.ScreenResolutionWidth;
		int height = this.ScreenResolutionHeight;

		// The ratio comes from the resolution stored in Awake, not from the current Screen size.
		float screenRatio = (float)width / (float)height;
		
		// Screens narrower than 3:2 are letterboxed. Example: 1024x768 gives targetWidth 682.7 and
		// targetHeightRatio 0.889, so the viewport starts at y 0.056 with height 0.889.
		if (screenRatio < PersistentScene.MinScreenWidthPerHeight)
		{
			float targetWidth = width / PersistentScene.MinScreenWidthPerHeight;
			float targetHeightRatio = targetWidth / height;
			
			yValue = (1f - targetHeightRatio) * 0.5f;
			heightValue = targetHeightRatio;
		}

		// Runs every LateUpdate so cameras created by later scenes also get the letterbox rect.
		// ZCamera is skipped and keeps its full-screen rect.
		var cameraList = FindObjectsOfType(typeof(Camera)) as Camera[];
		if (cameraList != null)
		{
			foreach (Camera cameraObject in cameraList)
			{
				if (cameraObject.Equals(ZCamera))
				{
					continue;
				}

				// Only height and y change. Each camera keeps the full width, so the bars appear
				// above and below.
				cameraObject.rect = new Rect(0, yValue, 1, heightValue);
			}
		}
	}
	
	/// <summary>
	/// Skipped if the persistent UI root already exists, which avoids creating a duplicate when
	/// Init runs again. The camera renders depth-only at depth 10, so it draws over the scene
	/// cameras.
	/// </summary>
	private void CreatePersistentCamera()
	{
		if (GameObject.Find("UI Root (Persistent)") != null)
		{
			return;
		}

		PersistentUiCamera = null;
		PersistentUiAnchor = null;
		PersistentUiRoot = null;

		var defaultPrefab = Resources.Load("Prefab/MainUICamera", typeof(GameObject)) as GameObject;
		if (defaultPrefab == null)
		{
			return;
		}

		GameObject persistentUi = GameObject.Instantiate(defaultPrefab) as GameObject;
		if (persistentUi == null)
		{
			return;
		}

		PersistentUiCamera = persistentUi.GetComponent<UICamera>();
		if (PersistentUiCamera == null)
		{
			return;
		}

		// The root's name is the marker that the Find check at the top looks for.
		var cameraRootObject = new GameObject("UI Root (Persistent)");
		UIRoot uiRoot = cameraRootObject.AddComponent<UIRoot>();
		if (uiRoot != null)
		{
			// FixedSize with a manual height of 640 matches the scaling forced onto scene roots in
			// InitUi.
			uiRoot.scalingStyle = UIRoot.Scaling.FixedSize;
			uiRoot.manualHeight = PersistentScene.ScreenHeight;
		}
		PersistentUiRoot = uiRoot;
		cameraRootObject.transform.parent = this.gameObject.transform;

		persistentUi.name = "PersistentUICamera";
		PersistentUiCamera.eventReceiverMask = this.PersistentUILayerMask;
		PersistentUiCamera.camera.cullingMask = this.PersistentUILayerMask;
		PersistentUiCamera.camera.clearFlags = CameraClearFlags.Depth;
		PersistentUiCamera.camera.depth = 10.0f;
		persistentUi.transform.parent = cameraRootObject.transform;

		// The centered anchor is where CreatePrefabOnPersistent, the latency panel and the margin
		// panel attach their objects.
		GameObject anchor = new GameObject("Anchor");
		this.PersistentUiAnchor = anchor.AddComponent<UIAnchor>();
		this.PersistentUiAnchor.uiCamera = PersistentUiCamera.camera;
		PersistentUiAnchor.transform.localScale = Vector3.one;
		PersistentUiAnchor.transform.localPosition = Vector3.zero;
		this.PersistentUiAnchor.side = UIAnchor.Side.Center;
		anchor.transform.parent = persistentUi.transform;
	}
	
	/// <summary>
	/// This is the single path for every server call. It returns null when requests are disabled or
	/// the network is unreachable. Otherwise it adds the session, login and time fields, renames
	/// keys to their wire names, builds a URL-encoded form string, encodes it, posts it to host +
	/// requestName and starts the response coroutine.
	/// </summary>
	private static ServiceRequest RequestToServer<T>(string host, string requestName, Dictionary<string, object> requestArgs, OnResponseSuccess<T> onResponseSuccess, OnResponseFail<T> onResponseFail, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None) where T : BaseSocketItem.BaseResponse, new()
	{
		if (Static.DisableServerRequest)
		{
			return null;
		}

		// In Unity, NotReachable is 0 and the two reachable values are 1 and 2, so the mask test
		// is true only for NotReachable.
		bool isNetworkReachable = true;
		// The value is masked with 3 and treated as unreachable only when the result is 0. The
		// request is dropped silently and null is returned, so callers must handle a null
		// ServiceRequest.
		if ((((int)Application.internetReachability) & 3) == 0)
		{
			isNetworkReachable = false;
		}
		if (isNetworkReachable == false)
		{
			return null;
		}

		// A null argument dictionary is replaced by an empty one, so the standard fields can still
		// be added.
		if (requestArgs == null)
		{
			requestArgs = new Dictionary<string, object>();
		}

		// Remove followed by Add overwrites any value the caller passed, so these keys always
		// carry the current session values.
		if (Static.AccountInfo != null && string.IsNullOrEmpty(Static.AccountInfo.LoginId) == false)
		{
			requestArgs.Remove("LoginId");
			requestArgs.Add("LoginId", Static.AccountInfo.LoginId);
		}
		if (string.IsNullOrEmpty(PersistentScene.SessionId) == false)
		{
			requestArgs.Remove("SessionId");
			requestArgs.Add("SessionId", PersistentScene.SessionId);
		}

		// The request time is on the server clock, using the offset from the last synced response.
		long sendingTimeMs = Static.GetServerTimeMs();

		requestArgs.Remove("RequestTimeMs");
		requestArgs.Add("RequestTimeMs", sendingTimeMs.ToString());

		// VersionTimeMs is sent as the time elapsed since Static.VersionTimeMs, measured on the
		// server clock. It is omitted only when IgnoreVersionTimeCheck is set.
		if ((requestToServerArgs & RequestToServerArgs.IgnoreVersionTimeCheck) != RequestToServerArgs.IgnoreVersionTimeCheck)
		{
			long versionTimeMs = sendingTimeMs - Static.VersionTimeMs;
			requestArgs.Remove("VersionTimeMs");
			requestArgs.Add("VersionTimeMs", versionTimeMs.ToString());
		}

		// Any caller-supplied ProcessTimeMs is dropped before sending.
		requestArgs.Remove("ProcessTimeMs");

		// Each key is renamed to the wire name from the convert dictionary. The value is copied
		// before the old key is removed, and any existing entry with the target name is replaced.
		Dictionary<string, string> convertDictionary = JsonDeserializer.GetConvertDictionary<BaseSocketItem.BaseRequest>();
		foreach (KeyValuePair<string, string> pair in convertDictionary)
		{
			if (requestArgs.ContainsKey(pair.Key) == true)
			{
				requestArgs.Remove(pair.Value);
				requestArgs.Add(pair.Value, requestArgs[pair.Key]);
				requestArgs.Remove(pair.Key);
			}
		}

		// Example: Count = 3 and Name = "abc" give "&Count=3&Name=abc". Pairs appear in the
		// dictionary's enumeration order.
		string data = string.Empty;
		// Every pair becomes "&key=value" with the value URL-encoded, and IList values are first
		// turned into an array string. The result starts with '&'. A null value would throw at
		// ToString.
		foreach (KeyValuePair<string, object> p in requestArgs)
		{
			if (p.Value is System.Collections.IList)
			{
				data += string.Format("&{0}={1}", p.Key, WebSocketSharp.Net.HttpUtility.UrlEncode(JSonHelper.GetArrayString(p.Value as System.Collections.IList)));
			}
			else
			{
				data += string.Format("&{0}={1}", p.Key, WebSocketSharp.Net.HttpUtility.UrlEncode(p.Value.ToString()));
			}
		}

		DebugWrapper.Log("[Request] name: " + requestName + " host: " + host);

		// User-Agent and Content-Type are sent as empty strings, and no-cache asks caches not to
		// serve the reply.
		Hashtable header = new Hashtable()
		{
			{ "User-Agent", string.Empty },
			{ "Content-Type", string.Empty },
			{ "Cache-Control", "no-cache" },
		};

		if (string.IsNullOrEmpty(Static._cookie) == false)
		{
			header["Cookie"] = Static._cookie;
		}

		// The body is encoded with the current server time as an argument. Sending must use
		// GetServerTimeMs, which depends on the offset set by earlier responses.
		byte[] toCiphered = Static._cipher.EncodeBytes(data, Static.GetServerTimeMs());
		// A byte body makes WWW send a POST. The URL is plain concatenation, so the host must end
		// with '/'.
		WWW www = new WWW(host + requestName, toCiphered, header);
		var serviceRequest = new ServiceRequest()
		{
			Www = www
		};

		// The coroutine goes through CoroutineManager rather than this MonoBehaviour. The
		// ServiceRequest is returned right away, before any response arrives.
		CoroutineManager.StartCoroutine(Static.RequestToServerCoroutine(serviceRequest, onResponseSuccess, onResponseFail, requestToServerArgs), true);
		return serviceRequest;
	}

	/// <summary>
	/// A null request sends only the standard fields. The service name comes from the request type,
	/// and the base URL is chosen by the SslRequest flag.
	/// </summary>
	public static ServiceRequest RequestToServer<TRequest, TResponse>(TRequest request, OnResponseSuccess<TResponse> onResponseSuccess = null, OnResponseFail<TResponse> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None) 
		where TRequest : BaseSocketItem.BaseRequest
		where TResponse : BaseSocketItem.BaseResponse, new()
	{
		Dictionary<string, object> requestArgs = request != null ? JsonDeserializer.EncodeJsonObject(request) : new Dictionary<string, object>();
		return RequestToServer(
			JsonDeserializer.GetServiceName<TRequest>(), 
			requestArgs, 
			onResponseSuccess, 
			onResponseFail, 
			requestToServerArgs);
	}
	
	/// <summary>
	/// The base URL gets a '/' appended before the service name. An unset WebSocket URL returns
	/// null without any callback.
	/// </summary>
	public static ServiceRequest RequestToWebSocketServer<TRequest, TResponse>(TRequest request, OnResponseSuccess<TResponse> onResponseSuccess = null, OnResponseFail<TResponse> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None) 
		where TRequest : BaseSocketItem.BaseRequest
		where TResponse : BaseSocketItem.BaseResponse, new()
	{
		if (string.IsNullOrEmpty(WebSocketServerRequestUrl) == false)
		{
			var requestArgs = request != null ? JsonDeserializer.EncodeJsonObject(request) : new Dictionary<string, object>();
			return RequestToServer(
				WebSocketServerRequestUrl + "/",
				JsonDeserializer.GetServiceName<TRequest>(),
				requestArgs,
				onResponseSuccess,
				onResponseFail,
				requestToServerArgs);
		}
		return null;
	}

	/// <summary>
	/// GetBattleServerUrl falls back to the current server URL, so this returns null only when that
	/// URL is empty too.
	/// </summary>
	public static ServiceRequest RequestToBattleServer<TRequest, TResponse>(TRequest request, OnResponseSuccess<TResponse> onResponseSuccess = null, OnResponseFail<TResponse> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None) 
		where TRequest : BaseSocketItem.BaseRequest
		where TResponse : BaseSocketItem.BaseResponse, new()
	{
		string battleServerUrl = Static.GetBattleServerUrl();
		if (string.IsNullOrEmpty(battleServerUrl) == false)
		{
			Dictionary<string, object> requestArgs = request != null ? JsonDeserializer.EncodeJsonObject(request) : new Dictionary<string, object>();
			return RequestToServer(
				battleServerUrl, 
				JsonDeserializer.GetServiceName<TRequest>(), 
				requestArgs, 
				onResponseSuccess, 
				onResponseFail, 
				requestToServerArgs);
		}
		return null;
	}

	/// <summary>
	/// An empty host returns null without any callback.
	/// </summary>
	public static ServiceRequest RequestToSpecificServer<TRequest, TResponse>(string hostUrl, TRequest request, OnResponseSuccess<TResponse> onResponseSuccess = null, OnResponseFail<TResponse> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None) 
		where TRequest : BaseSocketItem.BaseRequest
		where TResponse : BaseSocketItem.BaseResponse, new()
	{
		if (string.IsNullOrEmpty(hostUrl) == false)
		{
			Dictionary<string, object> requestArgs = request != null ? JsonDeserializer.EncodeJsonObject(request) : new Dictionary<string, object>();
			return RequestToServer(
				hostUrl,
				JsonDeserializer.GetServiceName<TRequest>(),
				requestArgs,
				onResponseSuccess,
				onResponseFail,
				requestToServerArgs);
		}
		return null;
	}

	/// <summary>
	/// Chooses the SSL or plain base URL from the SslRequest flag. Both are set from the same list
	/// entry, so in practice they usually match.
	/// </summary>
	private static ServiceRequest RequestToServer<TResponse>(string requestName, Dictionary<string, object> requestDic, OnResponseSuccess<TResponse> onResponseSuccess = null, OnResponseFail<TResponse> onResponseFail = null, RequestToServerArgs requestToServerArgs = RequestToServerArgs.None)
				where TResponse : BaseSocketItem.BaseResponse, new()
	{
		bool sslRequest = (requestToServerArgs & RequestToServerArgs.SslRequest) == RequestToServerArgs.SslRequest;
		if (sslRequest)
		{
			return RequestToServer<TResponse>(PersistentScene.CurrentSslRequestUrl, requestName, requestDic, onResponseSuccess, onResponseFail, requestToServerArgs);
		}
		else
		{
			return RequestToServer<TResponse>(PersistentScene.CurrentServerRequestUrl, requestName, requestDic, onResponseSuccess, onResponseFail, requestToServerArgs);
		}
	}

	/// <summary>
	/// Resets the failure counter. On Title, Update and LandscapeLogin it only runs the caller's
	/// replacement action. On any other scene it shows a network error and, after OK, clears the
	/// account and forces a move to LandscapeLogin.
	/// </summary>
	private void FailureSerialRequest(System.Action replaceForceSceneMove)
	{
		// The counter is reset before the scene check, so both branches start the next run of
		// failures from zero.
		this.SerialRequestFailureCount = 0;

		SceneType currentSceneType = PersistentScene.Static.SceneMoveManager.CurrentSceneType;
		switch (currentSceneType)
		{
			case SceneType.Title:
			case SceneType.Update:
			case SceneType.LandscapeLogin:
			{
				DebugWrapper.Log("TORVATRA RECONNECT", string.Format("FailureSerialRequest NOT Force Scene Move({0})", currentSceneType), "dev01");
				if (replaceForceSceneMove != null)
				{
					replaceForceSceneMove();
				}
			}
			break;
			default:
			{
				DebugWrapper.Log("TORVATRA RECONNECT", string.Format("FailureSerialRequest Force Scene Move({0})", currentSceneType), "dev01");
				// should force move to the landscape login scene
				PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE_RESET, null), () =>
				{
					// A new empty AccountInfo also clears the leader card bitmap through
					// SetAccountInfo.
					SetAccountInfo(new AccountInfo());
					PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeLogin, true, null, true);
				});
			}
			break;
		}
	}

	/// <summary>
	/// Reads the raw header text through reflection because responseHeaders keeps only one value
	/// per key. Returns only the name=value part of the first Set-Cookie line, cut at the first
	/// ';'. Returns null if the property or header is missing.
	/// </summary>
	private static string GetCookie(WWW www)
	{
		if (!www.responseHeaders.ContainsKey("SET-COOKIE"))
		{
			return null;
		}

		System.Reflection.PropertyInfo pi = typeof(WWW).GetProperty("responseHeadersString", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		if (pi == null)
		{
			DebugWrapper.Log("COOKIE", "www.responseHeadersString not found in WWW class.", "dev01");
			return null;
		}

		string rawResponseHeaders = pi.GetValue(www, null) as string;
		if (rawResponseHeaders == null)
		{
			return null;
		}
		// Lines are split on either line ending, and empty lines are dropped.
		string[] lines = rawResponseHeaders.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i];
			// The prefix match ignores case, so "Set-Cookie" and "SET-COOKIE" both match.
			if (line.StartsWith("SET-COOKIE", true, System.Globalization.CultureInfo.CurrentCulture))
			{
				string needed = line.Substring(line.IndexOf(':') + 1);
				int end = needed.IndexOf(';');
				// Example: "Set-Cookie: sid=abc; Path=/" becomes "sid=abc".
				return (end < 0 ? needed : needed.Substring(0, end)).Trim();
			}
		}

		return null;
	}

	private void RegisterLogCallback()
	{
		Application.RegisterLogCallback(OnUnityLog);
	}

	private void OnUnityLog(string logString, string stacktrace, LogType type)
	{
	}

	public void RegisterStatObserverNew(IStatObserver statObserver)
	{
		if (statObserver == null)
		{
			return;
		}

		// Duplicates are ignored. A newly added observer gets a full refresh right away, with
		// every stat type sent with the refresh flag set.
		IStatObserver findObserver = _statObserverList.Find((IStatObserver oldObserver) => {
			return oldObserver.Equals(statObserver);
		});
		if (findObserver != null)
		{
			return;
		}

		_statObserverList.Add(statObserver);
		RefreshStatObserver(statObserver);
	}

	public void ClearStatObserver()
	{
		_statObserverList.Clear();
	}

	public void RemoveStatObserver(IStatObserver statObserver)
	{
		_statObserverList.Remove(statObserver);
	}

	/// <summary>
	/// Sends every StatType to the observer with the refresh flag true, and with value and
	/// difference both 0.
	/// </summary>
	public void RefreshStatObserver(IStatObserver statObserver)
	{
		if (statObserver == null)
		{
			return;
		}

		var enumValues = System.Enum.GetValues(typeof(StatType));
		foreach (var v in enumValues)
		{
			statObserver.OnStatModified((StatType)v, true, 0, 0);
		}
	}

	/// <summary>
	/// Any change to FreeCash also re-announces Cash, so observers that show the combined total
	/// refresh.
	/// </summary>
	public void SetStat(StatType statType, long value = 0)
	{
		SetStat(statType, value, true);
		if (statType == StatType.FreeCash)
		{
			Static.SetStat(StatType.Cash, Static.AccountInfo.Cash);
		}
	}

	/// <summary>
	/// Each max is set before its current value, so observers see the new cap first. A null info
	/// changes nothing.
	/// </summary>
	public void SetLevelUpStat(LevelUpInfo levelUpInfo)
	{
		if (levelUpInfo != null)
		{
			SetStat(StatType.Level, levelUpInfo.Level);
			SetStat(StatType.MaxSp, levelUpInfo.Sp.MaxValue);
			SetTimeStat(StatType.CurrentSp, levelUpInfo.Sp);
			
			SetStat(StatType.MaxBp, levelUpInfo.Bp.MaxValue);
			SetTimeStat(StatType.CurrentBp, levelUpInfo.Bp);
			
			SetStat(StatType.MaxCost, levelUpInfo.MaxCost);
			SetStat(StatType.MaxFriendCount, levelUpInfo.MaxFriendCount);
		}
	}

	/// <summary>
	/// Stores the new value and reports the difference from the old one. The Sp, Bp, cost, level,
	/// Fp, Vp and friend-count fields are int, so long values are narrowed. EventPoint, ElitePoint,
	/// EmblemIndex and RemainEggAccelCount report a difference of 0.
	/// </summary>
	private void SetStat(StatType statType, long value, bool announceModified)
	{
		long modifiedAmount = 0;

		switch (statType)
		{
			case StatType.CurrentSp:
				modifiedAmount = value - AccountInfo.Sp.Value;
				AccountInfo.Sp.Value = (int)value;
				break;
			case StatType.MaxSp:
				modifiedAmount = value - AccountInfo.Sp.MaxValue;
				AccountInfo.Sp.MaxValue = (int)value;
				break;
			case StatType.CurrentBp:
				modifiedAmount = value - AccountInfo.Bp.Value;
				AccountInfo.Bp.Value = (int)value;
				break;
			case StatType.MaxBp:
				modifiedAmount = value - AccountInfo.Bp.MaxValue;
				AccountInfo.Bp.MaxValue = (int)value;
				break;
			case StatType.MaxCost:
				modifiedAmount = value - AccountInfo.MaxCost;
				AccountInfo.MaxCost = (int)value;
				break;
			case StatType.Money:
				modifiedAmount = value - AccountInfo.Money;
				AccountInfo.Money = value;
				break;
			case StatType.Cash:
				modifiedAmount = value - AccountInfo.Cash;
				AccountInfo.Cash = value;
				break;
			case StatType.FreeCash:
				modifiedAmount = value - AccountInfo.FreeCash;
				AccountInfo.FreeCash = value;
				break;
			case StatType.Exp:
				modifiedAmount = value - AccountInfo.Exp;
				AccountInfo.Exp = value;
				break;
			case StatType.Level:
				modifiedAmount = value - AccountInfo.Level;
				AccountInfo.Level = (int)value;
				break;
			case StatType.Fp:
				modifiedAmount = value - AccountInfo.Fp;
				AccountInfo.Fp = (int)value;
				break;
			case StatType.Vp:
				modifiedAmount = value - AccountInfo.Vp;
				AccountInfo.Vp = (int)value;
				break;
			case StatType.MaxFriendCount:
				modifiedAmount = value - AccountInfo.MaxFriendCount;
				AccountInfo.MaxFriendCount = (int)value;
				break;
			case StatType.EventPoint:
			{
				Static.AdventureContext.EventPoint = value;
			}
			break;
			case StatType.ElitePoint:
			{
				Static.AccountInfo.ElitePoint = value;
			}
			break;
			case StatType.EmblemIndex:
			{
				Static.AccountInfo.EmblemIndex = (int)value;
			}
			break;
			case StatType.RemainEggAccelCount:
			{
				Static.AccountInfo.RemainEggAccelCount = (int)value;
			}
			break;
		}

		if (announceModified)
		{
			this.AnnounceStatModified(statType, value, modifiedAmount);
		}
	}

	/// <summary>
	/// Only CurrentSp and CurrentBp are handled. The server's last-update time is converted to
	/// local time, so UpdateStat can measure the time since it against DateTime.Now.
	/// </summary>
	public void SetTimeStat(StatType statType, TimeStatInfo timeStatInfo)
	{
		switch (statType)
		{
			case StatType.CurrentSp:
			{
				this.SetStat(statType, timeStatInfo.Value);
				this._lastUpdateSpTime = this.GetOffsetApplyedClientTime(timeStatInfo.LastUpdatedTimeMs);
			}
			break;
			case StatType.CurrentBp:
			{
				this.SetStat(statType, timeStatInfo.Value);
				this._lastUpdateBpTime = this.GetOffsetApplyedClientTime(timeStatInfo.LastUpdatedTimeMs);
			}
			break;
		}
	}

	/// <summary>
	/// Every registered observer is called in registration order, with the refresh flag false.
	/// </summary>
	public void AnnounceStatModified(StatType statType, long value, long modifiedAmount)
	{
		foreach (IStatObserver observer in this._statObserverList)
		{
			observer.OnStatModified(statType, false, value, modifiedAmount);
		}
	}

	/// <summary>
	/// Example: local clock 5000 ms ahead of the server gives an offset of 5000.
	/// </summary>
	private void SetServerTimeOffset(long serverTimeMs)
	{
		DateTime serverTime = Shared.Helper.Time.ToDateTime(serverTimeMs);
		// The offset is local time minus server time in milliseconds. GetServerTimeMs subtracts it
		// back out, and GetOffsetApplyedClientTime adds it to convert server timestamps into local
		// time.
		this._serverTimeOffsetMs = (long)(DateTime.Now - serverTime).TotalMilliseconds;
	}

	/// <summary>
	/// With an offset of 5000, this returns the local time minus 5 seconds, as epoch milliseconds.
	/// </summary>
	public long GetServerTimeMs()
	{
		return Shared.Helper.Time.ToTimeMs(DateTime.Now.AddMilliseconds(-this._serverTimeOffsetMs));
	}

	public DateTime GetOffsetApplyedClientTime(long serverTimeMs)
	{
		// Clamped at 0 so a large negative offset cannot produce a time before the epoch.
		long timeMs = System.Math.Max(serverTimeMs + this._serverTimeOffsetMs, 0);

		return Shared.Helper.Time.ToDateTime(timeMs);
	}

	/// <summary>
	/// Runs every frame. Recovery is counted from the last update time. While below the cap, that
	/// time advances by the consumed interval so leftover partial progress carries over. At or
	/// above the cap, it resets to now so no recovery banks up.
	/// </summary>
	private void UpdateStat()
	{
		if (Static.CommonDataManager.CommonTableData == null)
		{
			return;
		}

		long recoverInterval = 0;

		// Each recovery step first looks up the global event buff for its stat, which can change
		// the recovery rate.
		EventBuffData spBuff = this.EventBuffInfoList.GetInfo(EventBuffType.Ap, EventTargetType.Global, 0);
		int recoveredSp = Shared.Helper.StatCalculator.GetCurrentTimeStat(
			this.AccountInfo.Sp.Value,
			this.AccountInfo.Sp.MaxValue,
			(long)(DateTime.Now - this._lastUpdateSpTime).TotalSeconds,
			Static.CommonDataManager.CommonTableData.Recover_SP,
			spBuff,
			out recoverInterval
		);
		// Stat observers are only notified when the recovered value actually changes.
		if (recoveredSp != this.AccountInfo.Sp.Value)
		{
			if (recoveredSp < this.AccountInfo.Sp.MaxValue)
			{
				this._lastUpdateSpTime = this._lastUpdateSpTime.AddSeconds(recoverInterval);
			}
			this.SetStat(StatType.CurrentSp, recoveredSp);
		}
		if (recoveredSp >= this.AccountInfo.Sp.MaxValue)
		{
			this._lastUpdateSpTime = DateTime.Now;
		}

		EventBuffData bpBuff = this.EventBuffInfoList.GetInfo(EventBuffType.Bp, EventTargetType.Global, 0);

		int recoveredBp = Shared.Helper.StatCalculator.GetCurrentTimeStat(
			this.AccountInfo.Bp.Value,
			this.AccountInfo.Bp.MaxValue,
			(long)(DateTime.Now - this._lastUpdateBpTime).TotalSeconds,
			Static.CommonDataManager.CommonTableData.Recover_BP,
			bpBuff,
			out recoverInterval
		);
		if (recoveredBp != this.AccountInfo.Bp.Value)
		{
			if (recoveredBp < this.AccountInfo.Bp.MaxValue)
			{
				this._lastUpdateBpTime = this._lastUpdateBpTime.AddSeconds(recoverInterval);
			}
			this.SetStat(StatType.CurrentBp, recoveredBp);
		}
		if (recoveredBp >= this.AccountInfo.Bp.MaxValue)
		{
			this._lastUpdateBpTime = DateTime.Now;
		}
	}

	/// <summary>
	/// Shows a message for about 5 seconds that fades during its last second. A VersionTimeMs of 0
	/// suppresses it.
	/// </summary>
	public void ShowNeedUpdateAssetMessage()
	{
		if (Static.VersionTimeMs == 0)
		{
			return;
		}

		// Calling this again while the message is showing only pushes back the end time. The fade
		// coroutine is already running.
		_needUpdateAssetEndTime = Time.time + 5f;
		if (_needUpdateAssetObject)
		{
			//갱신만 한다.
			return;
		}

		var defaultPrefab = Resources.Load("Prefab/NeedUpdateAssetPanel") as GameObject;
		if (defaultPrefab == null)
		{
			return;
		}

		_needUpdateAssetObject = GameObject.Instantiate(defaultPrefab) as GameObject;
		_needUpdateAssetObject.transform.parent = PersistentUiAnchor.transform;
		_needUpdateAssetObject.transform.localScale = Vector3.one;
		// The panel sits at local z -40 under the persistent anchor.
		_needUpdateAssetObject.transform.localPosition = new Vector3(0.0f, 0.0f, -40.0f);

		var component = _needUpdateAssetObject.GetComponent<NeedUpdateAssetComponent>();
		if (component != null)
		{
			string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.NEED_UPDATE_ASSET);
			component.SetText(message);
		}

		CoroutineManager.StartCoroutine(ShowNeedUpdateAssetMessageCoroutine(), true);
	}

	/// <summary>
	/// Example: with 4 s left the alpha is 1, and with 0.25 s left it is 0.25. The object is
	/// destroyed when time runs out.
	/// </summary>
	private IEnumerator ShowNeedUpdateAssetMessageCoroutine()
	{
		while (Time.time < _needUpdateAssetEndTime)
		{ 
			float remainTime = this._needUpdateAssetEndTime - Time.time;
			// Alpha stays at 1 until the last second, then fades with the time left.
			float alpha = Mathf.Min(remainTime, 1.0f);

			NeedUpdateAssetComponent component = _needUpdateAssetObject.GetComponent<NeedUpdateAssetComponent>();
			if (component)
			{
				UIHelper.SetUiWidgetAlpha(component.RootPanel, alpha);
			}
			yield return null;
		}

		GameObject.Destroy(_needUpdateAssetObject);
		_needUpdateAssetObject = null;
	}

	/// <summary>
	/// A null response is treated as success. The return value is always true.
	/// </summary>
	public bool ProcessBaseResponse(ClientSideResponse clientResponse, BaseSocketItem.BaseResponse response, bool handleMission = true, bool showLatencyText = true, bool forceTimeSync = true)
	{
		if (response == null)
		{
			return true;
		}

		if (response.NeedUpdateAsset)
		{
			this.ShowNeedUpdateAssetMessage();
		}

		this.ProcessBaseResponseLatency(clientResponse, response, showLatencyText, forceTimeSync);

		if (handleMission)
		{
			this.HandleMission(response);
		}

		return true;
	}

	/// <summary>
	/// Each updated mission replaces its old entry by id through remove and then add, and may queue
	/// a mission-complete notification.
	/// </summary>
	public void HandleMission(BaseSocketItem.BaseResponse response)
	{
		if (response == null)
		{
			return;
		}

		if (response.UpdatedMissionInfos != null)
		{
			foreach (Shared.DataClass.UserMissionInfo missionInfo in response.UpdatedMissionInfos)
			{
				this.UserMissionInfoList.RemoveInfo(missionInfo.MissionId);
				this.UserMissionInfoList.AddInfo(missionInfo);
				this.HandleUpdatedMission(missionInfo);
			}
		}
	}

	/// <summary>
	/// If prefabObject is already set it is returned unchanged, so the Create methods can run more
	/// than once without duplicating objects. A failed load returns null. A failed instantiate
	/// throws.
	/// </summary>
	public GameObject CreatePrefabOnPersistent(string path, GameObject prefabObject, bool applyLocalPosition = false)
	{
		if (prefabObject != null)
		{
			return prefabObject;
		}

		GameObject resource = Resources.Load(path) as GameObject;
		if (resource != null)
		{
			// The object is created at PersistentPrefabPosition in world space. Setting the parent
			// keeps that world position.
			prefabObject = GameObject.Instantiate(resource, PersistentScene.PersistentPrefabPosition, Quaternion.identity) as GameObject;

			if (prefabObject != null)
			{
				prefabObject.transform.parent = this.PersistentUiAnchor.transform;
				if (applyLocalPosition)
				{
					// This optionally puts back the local position saved in the prefab, in place
					// of the world-space placement.
					prefabObject.transform.localPosition = resource.transform.localPosition;
				}
			}
			else
			{
				throw new Exception("Prefab cannot be inisitated. Path: " + path);
			}
		}

		return prefabObject;
	}
	
	private void CreateLoadingTipsPanel()
	{
		this.LoadingTipsPanel = this.CreatePrefabOnPersistent("Prefab/LoadingTipsPanel", this.LoadingTipsPanel);
		this.LoadingTipsPanel.transform.localPosition = PersistentScene.LoadingTipsPanelPosition;

		// Moving the panel to the persistent UI layer lets the persistent camera render it,
		// because that camera culls to that layer.
		UIHelper.ChangeLayerRecursive(this.LoadingTipsPanel, PersistentUILayer);
	}

	/// <summary>
	/// Without a LoadingTipsComponent the panel stays as it was and no text is set.
	/// </summary>
	private void ShowLoadingTipsPanel(string title, string description)
	{
		var loadingTipsComponent = this.LoadingTipsPanel.GetComponent<LoadingTipsComponent>();
		if (loadingTipsComponent == null)
		{
			return;
		}

		UIHelper.EnableGameObject(this.LoadingTipsPanel, true);
		UIHelper.SetUiLabelText(loadingTipsComponent.TitleLabel, title);
		UIHelper.SetUiLabelText(loadingTipsComponent.DescLabel, description);
	}

	/// <summary>
	/// Nothing is shown when the manager has no data. A shown tip has its use count raised.
	/// </summary>
	public void ShowRandomLoadingTipsPanel()
	{
		Shared.DataClass.LoadingTipData data = this.LoadingTipsDataManager.GetRandomData();
		if (data != null)
		{
			this.ShowLoadingTipsPanel(data.Title, data.Description);
			this.LoadingTipsDataManager.AddUsedCount(data.Id);
		}
	}

	public void HideLoadingTipsPanel()
	{
		UIHelper.EnableGameObject(this.LoadingTipsPanel, false);
	}

	public void ToggleDebugWindow()
	{
		this.UseConsoleButtons = !this.UseConsoleButtons;
	}

	/// <summary>
	/// TutorialSequenceManager, UpdateSpeakDataManager and CutSceneDataManager must already exist,
	/// which ConstructDataManager handles earlier in Init.
	/// </summary>
	private void CreateTutorialPanel()
	{
		this.TutorialPanel = this.CreatePrefabOnPersistent("Prefab/TutorialPanel", this.TutorialPanel);
		this._tutorialComponent = this.TutorialPanel.GetComponent<TutorialComponent>();
		this._tutorialComponent.transform.localPosition = new Vector3(this._tutorialComponent.transform.localPosition.x, this._tutorialComponent.transform.localPosition.y, PersistentScene.TutorialPanelDepth);
		
		this.TutorialProcessor = new TutorialProcessor();
		this.TutorialProcessor.Init(this._tutorialComponent, this.TutorialSequenceManager, this.UpdateSpeakDataManager);

		this.CutSceneProcessor = new CutSceneProcessor();
		this.CutSceneProcessor.Init(this._tutorialComponent, CutSceneDataManager);
	}

	/// <summary>
	/// Runs one simulated input at most once per second of scaled time while AutoTutorial is on and
	/// a tutorial is active.
	/// </summary>
	private void UpdateAutoToturialInput()
	{
		if (this.AutoTutorial == true && this.TutorialProcessor.IsInTutorial == true)
		{
			if (Time.time - this._lastAutoTutorialInputTime > 1.0f)
			{
				this._lastAutoTutorialInputTime = Time.time;
				this.TutorialProcessor.SimulateAutoTutorialInput();
			}
		}
	}

	private void CreateGeneralPopup()
	{
		this.GeneralPopup = this.CreatePrefabOnPersistent("Prefab/GeneralPopupPanel", this.GeneralPopup, true);
		this.GeneralPopupComponent = this.GeneralPopup.GetComponent<PopupMessageComponent>();
	}

	/// <summary>
	/// Like all the Show...Popup methods below, this does nothing when the popup component is
	/// missing, and otherwise queues the request on the component.
	/// </summary>
	public void ShowScrollPopup(string scrollMessage, System.Action okAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}
		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.ScrollMessage,
			IsNegative = isNegative,
			OkAction = okAction,
			MessageText = scrollMessage,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void ShowGeneralPopup(string errorMessage, System.Action okAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Announce,
			IsNegative = isNegative,
			OkAction = okAction,
			MessageText = errorMessage,
		};
		
		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void ShowGeneralLeftPopup(string errorMessage, System.Action okAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.AnnounceLeft,
			IsNegative = isNegative,
			OkAction = okAction,
			MessageText = errorMessage,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	/// <summary>
	/// This is a general announce popup with the negative flag set.
	/// </summary>
	public void ShowErrorPopup(string errorMessage, System.Action okAction = null)
	{
		this.ShowGeneralPopup(errorMessage, okAction, true);
	}

	public void ShowQuitConfirmPopup()
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		Vector3 originalLocalPosition = this.GeneralPopupComponent.gameObject.transform.localPosition;
		float originalLocalZPosition = originalLocalPosition.z;

		// The quit popup is pulled forward to z -40 while it is open, and Cancel puts back the
		// original depth.
		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PreAction = () =>
			{
				this.GeneralPopupComponent.gameObject.transform.localPosition = new Vector3(originalLocalPosition.x, originalLocalPosition.y, -40);
			},
			PopupType = PopupMessageComponent.PopupType.Message,
			OkAction = () =>
			{
				// runInBackground is turned off before Quit.
				Application.runInBackground = false;
				Application.Quit();
			},
			CancelAction = () =>
			{
				this.GeneralPopupComponent.gameObject.transform.localPosition = new Vector3(originalLocalPosition.x, originalLocalPosition.y, originalLocalZPosition);
			},
			MessageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.APPLICATION_QUIT),
		};

		this.GeneralPopupComponent.Enqueue(popupInfo, true);
	}

	public void ShowConfirmPopup(string message, System.Action okAction, System.Action cancelAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Message,
			IsNegative = isNegative,
			OkAction = okAction,
			CancelAction = cancelAction,
			MessageText = message,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void ShowInputPopup(string message, System.Action<string> submitAction, System.Action cancelAction = null)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Input,
			SubmitAction = submitAction,
			CancelAction = cancelAction,
			MessageText = message
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	/// <summary>
	/// An empty nickname makes it a message to everyone, labeled with the localized "all" text.
	/// </summary>
	public void ShowInputPopup(string message, string nickname, System.Action<string> submitAction, System.Action cancelAction = null)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		bool isToAll = string.IsNullOrEmpty(nickname);

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Input,
			SubmitAction = submitAction,
			CancelAction = cancelAction,
			MessageText = message,
			IsToAll = isToAll,
			NicknameText = isToAll ? UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.MESSAGE_ALL) : nickname,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}
	
	public void ShowMessageSendPopup(string friendNickname, System.Action<string> submitAction, System.Action cancelAction = null)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		bool isToAll = string.IsNullOrEmpty(friendNickname);

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Input,
			SubmitAction = submitAction,
			CancelAction = cancelAction,
			MessageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.MESSAGE_FORM_TITLE),
			IsToAll = isToAll,
			NicknameText = isToAll ? UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.MESSAGE_ALL) : friendNickname,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void ShowNewContentPopup(string message, System.Action okAction, System.Action cancelAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.NewContent,
			IsNegative = isNegative,
			OkAction = okAction,
			CancelAction = cancelAction,
			MessageText = message,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void ShowCheckPopup(string message, System.Action okAction, System.Action cancelAction = null, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.MessageCheck,
			IsNegative = isNegative,
			OkAction = okAction,
			CancelAction = cancelAction,
			MessageText = message,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}
	
	public void ShowOneConfirmButtonPopup(string message, System.Action okAction, bool isNegative = false)
	{
		if (this.GeneralPopupComponent == null)
		{
			return;
		}

		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.OneConfirmButton,
			IsNegative = isNegative,
			OkAction = okAction,
			MessageText = message,
		};

		this.GeneralPopupComponent.Enqueue(popupInfo);
	}

	public void HideGeneralPopup()
	{
		UIHelper.EnableGameObject(this.GeneralPopup, false);
	}

	/// <summary>
	/// This passes straight through to the popup component.
	/// </summary>
	public bool IsPopupOn()
	{
		return this.GeneralPopupComponent.IsPopupOn();
	}

	public void ClosePopup()
	{
		this.GeneralPopupComponent.Close(true);
	}

	private void CreateCardDetailPopup()
	{
		this.CardDetailPopup = this.CreatePrefabOnPersistent("Prefab/CardDetailPopup", this.CardDetailPopup);
		this.CardDetailComponent = this.CardDetailPopup.GetComponent<CardDetailPopupComponent>();
	}

	/// <summary>
	/// The detail component is filled before the popup is enabled.
	/// </summary>
	public void ShowCardDetailPopup(Shared.DataClass.UserCardInfo cardInfo)
	{
		this.CardDetailComponent.Init(cardInfo);
		UIHelper.EnableGameObject(this.CardDetailPopup, true);
	}

	public void HideCardDetailPopup()
	{
		UIHelper.EnableGameObject(this.CardDetailPopup, false);
	}
	
	private void CreateShopPopup()
	{
		this.ShopPopup = this.CreatePrefabOnPersistent("Prefab/ShopPopupPanel", this.ShopPopup, true);
		this.ShopPopupComponent = this.ShopPopup.GetComponent<ShopPopupComponent>();
	}

	/// <summary>
	/// Hides the general popup and any open shop first. In tutorial mode the shop is filled with
	/// dummy data. Otherwise a Hide shop flag stops here, before the label line at the end. In all
	/// other cases the popup appears only after the shop list request answers.
	/// </summary>
	public void ShowShopPopup()
	{
		PersistentScene.Static.HideGeneralPopup();
		PersistentScene.Static.HideShopPopup();

		if (this.DisableServerRequest)
		{
			this.ShopPopupComponent.SetDummyDataForTutorial();
			UIHelper.EnableGameObject(this.ShopPopup, true);
		}
		else
		{
			if (this.ShopFlag == Shared.Login.ShopFlag.Hide)
			{
				return;
			}

			ShopPopupComponent.RequestShopList((response) =>
			{
				UIHelper.EnableGameObject(this.ShopPopup, true);
				this.ShopPopupComponent.RefreshData(response);
				this.ShopPopupComponent.SetMenu(ShopPopupComponent.MenuType.Cash);
			});
		}

		// The welcome label's localization is enabled only in the dummy tutorial mode.
		ShopPopupComponent.TopGameObjects.WelcomeTextLabel.GetComponent<UILocalize>().enabled = this.DisableServerRequest;
	}

	public void HideShopPopup()
	{
		UIHelper.EnableGameObject(this.ShopPopup, false);
	}

	private void CreateAccountLevelRewardPopup()
	{
		this.AccountLevelRewardPopup = this.CreatePrefabOnPersistent("Prefab/AccountLevelRewardPopupPanel", this.AccountLevelRewardPopup);
		// The reward popup sits at local z -16.
		this.AccountLevelRewardPopup.transform.localPosition = new Vector3(0, 0, -16);
		this.AccountLevelRewardComponent = this.AccountLevelRewardPopup.GetComponent<AccountLevelRewardPopupComponent>();
	}
	
	/// <summary>
	/// The general and shop popups are hidden before the reward popup is shown.
	/// </summary>
	public void ShowAccountLevelRewardPopup(int level, Shared.DataClass.UserRewardInfo userRewardInfo, System.Action onAction = null)
	{
		PersistentScene.Static.HideGeneralPopup();
		PersistentScene.Static.HideShopPopup();

		UIHelper.EnableGameObject(this.AccountLevelRewardPopup, true);
		this.AccountLevelRewardComponent.SetData(level, userRewardInfo, onAction);
	}

	public void HideAccountLevelRewardPopup()
	{
		UIHelper.EnableGameObject(this.AccountLevelRewardPopup, false);
	}

	private void CreateLoadingPanel()
	{
		this.LoadingPanel = this.CreatePrefabOnPersistent("Prefab/LoadingPanel", this.LoadingPanel);
		this.LoadingPanel.transform.localPosition = PersistentScene.LoadingPanelPosition;

		this._loadingPanelComponent = this.LoadingPanel.GetComponent<ErrorPanelComponent>();
	}

	/// <summary>
	/// The loading effect is given this MonoBehaviour.
	/// </summary>
	public void ShowLoadingPanel()
	{
		UIHelper.EnableGameObject(this.LoadingPanel, true);
		if (this._loadingPanelComponent != null)
		{
			this._loadingPanelComponent.ShowLoadingEffect(this);
		}
	}

	public void HideLoadingPanel()
	{
		UIHelper.EnableGameObject(this.LoadingPanel, false);
		if (this._loadingPanelComponent != null)
		{
			this._loadingPanelComponent.HideLoadingEffect(this);
		}
	}
	
	private void CreateScreenCapturePanel()
	{
		this.ScreenCapturePanel = this.CreatePrefabOnPersistent("Prefab/ScreenCapturePanel", this.ScreenCapturePanel);
		UITexture uiTexture = this.ScreenCapturePanel.GetComponentInChildren<UITexture>();

		this.ScreenCapturePanel.transform.localPosition = PersistentScene.ScreenCapturePanelPosition;
		this.ScreenCapturePanelComponent = this.ScreenCapturePanel.GetComponent<ScreenCapturePanelComponent>();
	}
	
	public void StartMoveSceneAnimation()
	{
	}

	/// <summary>
	/// The default duration is 0.1, and Init passes 0 to remove the capture at once.
	/// </summary>
	public void HideScreenCapturePanel(float duration = 0.1f)
	{
		this.ScreenCapturePanelComponent.DestroyScreenCapture(duration);
	}

	/// <summary>
	/// The panel is created once and placed at world z -20 before it is parented to the persistent
	/// anchor.
	/// </summary>
	private void CreateLatencyPanel()
	{
		if (this.LatencyPanel != null)
		{
			return;
		}

		var prefabObject = Resources.Load("Prefab/LatencyTimerPanel") as GameObject;
		if (prefabObject != null)
		{
			var latencyPanel = GameObject.Instantiate(prefabObject, new Vector3(0f, 0f, -20f), Quaternion.identity) as GameObject;
			if (latencyPanel != null)
			{
				latencyPanel.transform.parent = this.PersistentUiAnchor.transform;
				this.LatencyPanel = latencyPanel;
				this._latencyPanelComponent = latencyPanel.GetComponent<ErrorPanelComponent>();
			}
		}
	}

	public void ProcessBaseResponseLatency(ClientSideResponse clientResponse, BaseSocketItem.BaseResponse response, bool showLatencyText, bool forceTimeSync)
	{
		if (forceTimeSync == true && clientResponse != null)
		{
			DateTime responseTime = System.DateTime.Now;
			double clientTimeSpan = (responseTime - clientResponse.RequestTime).TotalMilliseconds;
			// Server time is processing time minus delay minus request latency. Half of the
			// remaining round trip is treated as one-way latency. Example: 300 ms client span
			// minus 100 ms server span gives a latency of 100 ms. If the server span is larger,
			// the latency is 0.
			long serverTimeSpan = response.ProcessTimeMs - response.ProcessDelayMs - response.RequestLatency;
			long latency = 0;
			if (clientTimeSpan >= serverTimeSpan)
			{
				latency = (long)(clientTimeSpan - serverTimeSpan) / 2;
			}

			// The server time plus the estimated one-way latency becomes the new sync point.
			long serverApplyedTime = response.ResponseTimeMs + latency;
			this.SetServerTimeOffset(serverApplyedTime);
		}

		if (showLatencyText)
		{
			DebugWrapper.Log("ProcessBaseResponse : " + response);

			if (this._latencyPanelComponent != null && this._latencyPanelComponent.ErrorMessageLabel != null)
			{
				// Each line shows the service path, request latency, processing delay, processing
				// time, server time elapsed since the response, and the current offset.
				string latencyText = string.Format("{0} :{1}/{2}/{3}/{4}/{5}\n", response.ServicePath, response.RequestLatency, response.ProcessDelayMs, response.ProcessTimeMs, this.GetServerTimeMs() - response.ResponseTimeMs, this._serverTimeOffsetMs);
				string newString = this._latencyPanelComponent.ErrorMessageLabel.text;

				if (newString != null)
				{
					var newStrings = newString.Split('\n');
					if (newStrings.Length > 0)
					{
						string newLatencyString = string.Empty;
						// Keeps at most the last 13 complete lines before adding the new one. The
						// final split element is dropped because the text ends with '\n'.
						int start = System.Math.Max(newStrings.Length - 14, 0);
						int end = newStrings.Length - 1;
						for (int i = start; i < end; ++i)
						{
							newLatencyString += newStrings[i] + "\n";
						}

						newLatencyString += latencyText;
						latencyText = newLatencyString;
					}
				}
				UIHelper.SetUiLabelText(this._latencyPanelComponent.ErrorMessageLabel, latencyText);
			}
		}
	}

	public void ToggleLatencyPanel(bool bHide = false)
	{
		// Passing true always hides the panel. Otherwise the visibility is flipped.
		this._showLatencyWindow = (bHide == true) ? false : !this._showLatencyWindow;
		UIHelper.EnableGameObject(this.LatencyPanel, this._showLatencyWindow);
	}

	private void CreateMemoryProfiler()
	{
		this.MemoryProfiler = this.gameObject.AddComponent<MemoryProfilerComponent>();
	}

	/// <summary>
	/// Builds the platform's streaming assets root and appends subPath, adding a '/' when subPath
	/// lacks one. Example: "UpdateSpeak" gives the root plus "/UpdateSpeak".
	/// </summary>
	public static string GetStreamingAssetPath(string subPath = "")
	{
		string path = Application.dataPath + "/StreamingAssets";
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			path = Application.dataPath + "/Raw";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// On Android the streaming assets live inside the APK and are read through a jar URL.
			path = "jar:file://" + Application.dataPath + "!/assets";
		}
		
		if (string.IsNullOrEmpty(subPath) == false)
		{
			if (subPath.StartsWith("/") == false)
			{
				path += "/";
			}
			path += subPath;
		}

		return path;
	}

	/// <summary>
	/// Both editors use the Android bundle folder. Any platform other than the editors, iOS and
	/// Android reads bundles from the Windows folder under GetTempAssetbundlePath.
	/// </summary>
	public static string GetAssetbundlePath(string subPath = "")
	{
		string path = AssetbundleManager.GetAssetBundleBasePath();

		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			path += "/Android";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			path += "/iPhone4";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			path += "/Android";
		}
		else
		{
			path = GetTempAssetbundlePath() + "/Windows";
		}

		string targetPath = AssetbundleManager.ReplaceDirectorySeparator(path + subPath);
		return targetPath;
	}

	/// <summary>
	/// Goes two directory levels up from the data folder. A data path of "/proj/Client/Assets"
	/// gives "/proj/Assetbundle/assetbundles".
	/// </summary>
	public static string GetTempAssetbundlePath()
	{
		string targetPath = System.IO.Path.GetDirectoryName(Application.dataPath);
		targetPath = System.IO.Path.GetDirectoryName(targetPath);
		return targetPath + "/Assetbundle/assetbundles";
	}

	/// <summary>
	/// Example: a platform path ending in "/Android" becomes the same path ending in "/Common".
	/// </summary>
	public static string GetCommonAssetbundlePath()
	{
		if (!PersistentScene.Static.ForceBundleLoad && Application.platform == RuntimePlatform.WindowsEditor)
		{
			return GetTempAssetbundlePath() + "/Common";
		}

		string resultPath = GetAssetbundlePath(string.Empty);
		// Removes the last path segment, which is the platform folder, so Common sits beside it.
		int sepIndex = resultPath.LastIndexOfAny(new char[] { '/', '\\' });
		resultPath = resultPath.Remove(sepIndex);
		resultPath += "/Common";

		return resultPath;
	}

	/// <summary>
	/// The comic folder sits beside the platform folder, the same way the Common folder does.
	/// </summary>
	public static string GetComicImagePath()
	{
		if (!PersistentScene.Static.ForceBundleLoad && Application.platform == RuntimePlatform.WindowsEditor)
		{
			return Application.dataPath + "/../../../ComicImage/";
		}

		string resultPath = GetAssetbundlePath(string.Empty);
		int sepIndex = resultPath.LastIndexOfAny(new char[] { '/', '\\' });
		resultPath = resultPath.Remove(sepIndex);
		resultPath += "/ComicImage/";

		return resultPath;
	}

	/// <summary>
	/// The name is lowercased, and Low quality adds "_low" before the encrypted ".jpg" extension.
	/// </summary>
	public static string GetLoadingImageAssetbundlePath(string name)
	{
		string extension = AssetbundleManager.GetEncryptedFileExtension(".jpg");
		if (GetDeviceQuality() == DeviceQuality.Low)
		{
			return GetCommonAssetbundlePath() + "/LoadingImage/" + name.ToLower() + "_low" + extension;
		}
		return GetCommonAssetbundlePath() + "/LoadingImage/" + name.ToLower() + extension;
	}

	/// <summary>
	/// These update-speak images come from streaming assets, not from bundles.
	/// </summary>
	public static string GetUpdateSpeakBackgroundStreamingAssetPath(string name)
	{
		return GetStreamingAssetPath(string.Empty) + "/UpdateSpeak/Background/" + name + ".jpg";
	}

	public static string GetUpdateSpeakScenarioStreamingAssetPath(string name)
	{
		return GetStreamingAssetPath(string.Empty) + "/UpdateSpeak/ScenarioPopup/" + name + ".png";
	}

	public static string GetHelpImageAssetbundlePath(string name)
	{
		string extension = AssetbundleManager.GetEncryptedFileExtension(".png");
		return GetCommonAssetbundlePath() + "/HelpImage/" + name + extension;
	}

	public Material CreateCardMaterial(CardMaterialSizeType type, int cardImageIndex, CardEvolutionLevel evolutionLevel, OnMaterialAssignedDelegate onMaterialAssigned = null)
	{
		// The card number is passed through the swap table before any asset name is built, so
		// every material path uses the swapped index.
		cardImageIndex = SwapNumberManager.SwapCardNumber(cardImageIndex);
		
		switch (type)
		{
			case CardMaterialSizeType.Large:
				// Large uses the same small-size material as Small.
				return this.CreateSmallSizeCardMaterial(cardImageIndex, evolutionLevel, onMaterialAssigned);
			case CardMaterialSizeType.Small:
				return this.CreateSmallSizeCardMaterial(cardImageIndex, evolutionLevel, onMaterialAssigned);
			case CardMaterialSizeType.Tiny:
				return this.CreateTinySizeCardMaterial(cardImageIndex, evolutionLevel, onMaterialAssigned);
			default:
				return this.CreateThumbnailSizeCardMaterial(cardImageIndex, evolutionLevel, onMaterialAssigned);
		}
	}

	/// <summary>
	/// Any other evolution level gives an empty letter.
	/// </summary>
	public static string GetCardEvolutionString(CardEvolutionLevel evolutionLevel)
	{
		switch (evolutionLevel)
		{
			case CardEvolutionLevel.Normal:
				return "A";
			case CardEvolutionLevel.Evolution:
				return "B";
			case CardEvolutionLevel.Chaos:
				return "C";
		}
		return string.Empty;
	}

	public static string GetCardChannelString(CardChannelType channelType)
	{
		switch (channelType)
		{
			case CardChannelType.Original:
				return "N";
			case CardChannelType.R:
				return "R";
			case CardChannelType.G:
				return "G";
			case CardChannelType.B:
				return "B";
			case CardChannelType.HeightMap:
				return "L";
			case CardChannelType.Background:
				return "D";
		}
		return string.Empty;
	}

	/// <summary>
	/// Example: index 12, Evolution and channel R gives "12BR".
	/// </summary>
	public static string GetCardResourceName(int cardImageIndex, CardEvolutionLevel evolutionLevel, CardChannelType channelType = CardChannelType.Original)
	{
		string str = string.Empty;
		str += cardImageIndex;
		str += PersistentScene.GetCardEvolutionString(evolutionLevel);
		str += PersistentScene.GetCardChannelString(channelType);
		return str;
	}

	/// <summary>
	/// Example: index 12, Normal, Small gives GetAssetbundlePath("/CardNew/Small/12AN.qu"). Tiny
	/// and Thumbnail ignore the card and point at one bundle shared by all cards.
	/// </summary>
	public static string GetCardAssetbundleName(CardMaterialSizeType sizeType, int cardImageIndex, CardEvolutionLevel evolutionLevel, CardChannelType channelType = CardChannelType.Original)
	{
		string fileName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, channelType);
		
		switch (sizeType)
		{
			case CardMaterialSizeType.Large:
				return PersistentScene.GetAssetbundlePath("/CardNew/Large/" + fileName + ".qu");
			case CardMaterialSizeType.Small:
				return PersistentScene.GetAssetbundlePath("/CardNew/Small/" + fileName + ".qu");
			case CardMaterialSizeType.Tiny:
				return PersistentScene.GetAssetbundlePath("/CardNew/Tiny/Tiny.qu");
			default:
				return PersistentScene.GetAssetbundlePath("/CardNew/Thumb/Thumb.qu");
		}
	}

	/// <summary>
	/// Example: index 12 with Evolution gives "/CardNew/Portrait/12BN.qu", always with the N
	/// channel.
	/// </summary>
	public static string GetCardPortraitAssetbundleName(int cardImageIndex, CardEvolutionLevel evolutionLevel)
	{
		string postfix = PersistentScene.GetCardEvolutionString(evolutionLevel);
		return PersistentScene.GetAssetbundlePath("/CardNew/Portrait/" + cardImageIndex + postfix + "N.qu");
	}

	public static string GetCardFullBodyAssetbundleName(int cardImageIndex, CardEvolutionLevel evolutionLevel)
	{
		string postfix = PersistentScene.GetCardEvolutionString(evolutionLevel);
		return PersistentScene.GetAssetbundlePath("/CardNew/Full/" + cardImageIndex + postfix + "N.qu");
	}

	public GameObject BuildCardThumbnailImage(BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, "Prefab/ThumbImage", CardMaterialSizeType.Thumbnail);
	}

	public GameObject BuildCardSmallImage(BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, "Prefab/CardImage", CardMaterialSizeType.Small);
	}

	/// <summary>
	/// Builds the tiny version first. After 0.1 s it switches the template to Small, unless the
	/// object has been destroyed by then.
	/// </summary>
	public GameObject BuildCardTinySmallImage(BuildCardInfo buildCardInfo)
	{
		GameObject cardObject = this.BuildCardTinyImage(buildCardInfo);
		this.Invoke(0.1f, () =>
		{
			if (cardObject)
			{
				CardTemplateComponent cardTemplate = cardObject.GetComponent<CardTemplateComponent>();
				if (cardTemplate)
				{
					cardTemplate.ChangeSizeType(CardMaterialSizeType.Small);
				}
			}
		});
		
		return cardObject;
	}

	public GameObject BuildCardLargeImage(BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, "Prefab/CardImage", CardMaterialSizeType.Large);
	}

	public GameObject BuildCardPortraitImage(BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, "Prefab/CardImage", CardMaterialSizeType.Portrait);
	}

	public GameObject BuildCardTinyImage(BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, "Prefab/CardImage", CardMaterialSizeType.Tiny);
	}

	public GameObject BuildCardTinyImage(GameObject cardImageObject, BuildCardInfo buildCardInfo)
	{
		return BuildCardImage(buildCardInfo, cardImageObject, CardMaterialSizeType.Tiny);
	}

	/// <summary>
	/// A missing parent, or a prefab that fails to load or instantiate, returns null. A failed
	/// prefab load also logs its path.
	/// </summary>
	public static GameObject BuildCardImage(BuildCardInfo buildCardInfo, string prefabPath, CardMaterialSizeType imageSize)
	{
		if (buildCardInfo.ParentTransform == null)
		{
			return null;
		}

		GameObject cardImagePrefab = Resources.Load(prefabPath, typeof(GameObject)) as GameObject;
		if (cardImagePrefab == null)
		{
			DebugWrapper.LogWarning(prefabPath);
			return null;
		}

		GameObject cardImageObject = GameObject.Instantiate(cardImagePrefab) as GameObject;
		if (cardImageObject == null)
		{
			return null;
		}

		return BuildCardImage(buildCardInfo, cardImageObject, imageSize);
	}

	/// <summary>
	/// Thumbnails are set up through ThumbnailTemplateComponent, and every other size through
	/// CardTemplateComponent. If the expected component is missing, the object comes back
	/// unconfigured.
	/// </summary>
	public static GameObject BuildCardImage(BuildCardInfo buildCardInfo, GameObject cardImageObject, CardMaterialSizeType imageSize)
	{
		if (cardImageObject == null)
		{
			return null;
		}

		if (imageSize == CardMaterialSizeType.Thumbnail)
		{
			ThumbnailTemplateComponent thumbnailTemplate = cardImageObject.GetComponent<ThumbnailTemplateComponent>();
			if (thumbnailTemplate != null)
			{
				thumbnailTemplate.transform.parent = buildCardInfo.ParentTransform;
				thumbnailTemplate.transform.localScale = buildCardInfo.Scale;
				thumbnailTemplate.transform.position = Vector3.zero;
				thumbnailTemplate.transform.localPosition = Vector3.zero;
				thumbnailTemplate.SetCardData(buildCardInfo.UserCardInfo, buildCardInfo.CardData, buildCardInfo.EmblemIndex, buildCardInfo.BoostCheckType);
				thumbnailTemplate.CardTemplate = null;
			}
		}
		else
		{
			CardTemplateComponent cardTemplate = cardImageObject.GetComponent<CardTemplateComponent>();
			if (cardTemplate != null)
			{
				cardTemplate.transform.parent = buildCardInfo.ParentTransform;
				cardTemplate.transform.localScale = buildCardInfo.Scale;
				cardTemplate.transform.position = Vector3.zero;
				cardTemplate.transform.localPosition = Vector3.zero;
				cardTemplate.RoleType = buildCardInfo.RoleType;
				cardTemplate.SetCardRate(buildCardInfo.AtkRate, buildCardInfo.HpRate);
				cardTemplate.SetCardData(buildCardInfo.UserCardInfo, buildCardInfo.CardData, buildCardInfo.BoostCheckType, buildCardInfo.BoostValueShowType);
				cardTemplate.SizeType = imageSize;
				cardTemplate.CardTemplate = null;
			}
		}

		UIDragPanelContents dragPanelContents = cardImageObject.GetComponent<UIDragPanelContents>();
		if (dragPanelContents != null)
		{
			dragPanelContents.draggablePanel = buildCardInfo.UIDraggablePanel;
		}

		UIPanel uiPanel = cardImageObject.GetComponent<UIPanel>();
		if (uiPanel)
		{
			// Removing the prefab's own UIPanel at once lets NGUI draw the card through the
			// nearest panel above it in the hierarchy.
			GameObject.DestroyImmediate(uiPanel);
		}

		return cardImageObject;
	}
	
	private Material CreateSmallSizeCardMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, OnMaterialAssignedDelegate onMaterialAssigned = null)
	{
		// Unloads any loaded portrait bundle for the card before loading the small one. The
		// portrait path does the reverse.
		string potraitAable = PersistentScene.GetCardPortraitAssetbundleName(cardImageIndex, evolutionLevel);
		if (this.AssetbundleManager.AssetBundleExists(potraitAable))
		{
			this.AssetbundleManager.UnloadAssetbundle(potraitAable, false, false);
		}

		string assetbundleName = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Small, cardImageIndex, evolutionLevel, CardChannelType.Original);
		string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
		return this.CreateCardMaterial(assetbundleName, assetName, onMaterialAssigned);
	}

	private Material CreateThumbnailSizeCardMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, OnMaterialAssignedDelegate onMaterialAssigned = null)
	{
		string assetbundleName = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Thumbnail, cardImageIndex, evolutionLevel, CardChannelType.Original);
		string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
		return this.CreateCardMaterial(assetbundleName, assetName, onMaterialAssigned);
	}

	private Material CreateTinySizeCardMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, OnMaterialAssignedDelegate onMaterialAssigned = null)
	{
		// The material is returned at once. On device its texture arrives later through the
		// callback, so callers must not expect the texture to be set on return.
		Material material = this.CreateDefaultCardMaterial();
        
		if (PersistentScene.IsWindows)
		{
			string assetbundleName = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Tiny, cardImageIndex, evolutionLevel, CardChannelType.Original);
			string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
			string path = "Assets/AssetbundleSource/iPhone4/CardNew/" + System.IO.Path.GetFileNameWithoutExtension(assetbundleName) + "/";
			Texture texture = UnityEngine.Resources.LoadAssetAtPath(path + assetName + ".png", typeof(Texture)) as Texture;
			material.SetTexture("_MainTex", texture);
			material.mainTexture = texture;
			if (onMaterialAssigned != null)
			{
				onMaterialAssigned(null, material);
			}
		}
		else
		{
            string assetbundleName = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Tiny, cardImageIndex, evolutionLevel, CardChannelType.Original);
            this.AssetbundleManager.GetAssetbundle(assetbundleName, null, (assetbundle, error) => {
                if (error != null)
                {
                    DebugWrapper.LogError(error);
                    if (onMaterialAssigned != null)
                    {
                        // A failed bundle load still hands back the material, without a texture.
                        onMaterialAssigned(assetbundle, material);
                    }
                    return;
                }
                string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
                Texture texture = this.AssetbundleManager.LoadAsset<Texture>(assetbundle, assetName);
                material.SetTexture("_MainTex", texture);
                material.mainTexture = texture;
                if (onMaterialAssigned != null)
                {
                    onMaterialAssigned(assetbundle, material);
                }
            });
		}

		return material;
	}

    /// <summary>
    /// Each call returns a new copy of the default card material with its shader replaced, so
    /// changing one copy does not affect the others.
    /// </summary>
    public Material CreateDefaultCardMaterial() {
      var mat = Resources.Load("Default/CardMaterial") as Material;
      var material = new Material(mat);
      material.shader = UnityEngine.Shader.Find("Unlit/Transparent Colored");
      return material;
    }

	/// <summary>
	/// In the editor, the path after "CardNew" in the bundle name is mapped to a source PNG. For
	/// example, "…/CardNew/Small/12AN.qu" gives
	/// "Assets/AssetbundleSource/iPhone4/CardNew/Small/12AN.png". On failure the callback gets
	/// null, even though the returned material still exists.
	/// </summary>
	private Material CreateCardMaterial(string assetbundleName, string assetName, OnMaterialAssignedDelegate onMaterialAssigned)
	{
		Material material = this.CreateDefaultCardMaterial();

		if (PersistentScene.IsWindows)
		{
			int index = assetbundleName.IndexOf("CardNew");
			if (index < 0)
			{
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(null, null);
				}
			}
			else
			{
				string path = System.IO.Path.GetDirectoryName(assetbundleName.Substring(index));
				string resultPath = "Assets/AssetbundleSource/iPhone4/" + path + "/" + assetName + ".png";

				Texture texture = UnityEngine.Resources.LoadAssetAtPath(resultPath, typeof(Texture)) as Texture;
				material.SetTexture("_MainTex", texture);
				material.mainTexture = texture;
				material.shader = UnityEngine.Shader.Find("Unlit/Transparent Colored");
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(null, material);
				}
			}
		}
		else
		{
			this.AssetbundleManager.LoadAssetAsync<Texture>(assetbundleName, assetName, null, null, (assetbundle, texture) =>
			{
				material.SetTexture("_MainTex", texture);
				material.mainTexture = texture;
				material.shader = UnityEngine.Shader.Find("Unlit/Transparent Colored");
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(assetbundle, material);
				}
			},
			(string error) =>
			{
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(null, null);
				}
			});
		}

		return material;
	}

	/// <summary>
	/// In the editor the material comes from a ".mat" source path. On device a failure calls back
	/// with null.
	/// </summary>
	public void CreateWornCardMaterial(string assetbundlePath, string assetName, OnMaterialAssignedDelegate onMaterialAssigned)
	{
		if (PersistentScene.IsWindows)
		{
			string path = "Assets/AssetbundleSource/iPhone4/General/Card/" + assetName + ".mat";
			Material material = UnityEngine.Resources.LoadAssetAtPath(path, typeof(Material)) as Material;
			onMaterialAssigned(null, material);
		}
		else
		{
			this.AssetbundleManager.LoadAssetAsync<Material>(assetbundlePath, assetName, null, null, (assetbundle, material) =>
			{
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(assetbundle, material);
				}
			},
			(error) =>
			{
				if (onMaterialAssigned != null)
				{
					onMaterialAssigned(null, null);
				}
			});
		}
	}

	/// <summary>
	/// Unloads any loaded small bundle for the card before loading the portrait, the mirror of
	/// CreateSmallSizeCardMaterial. On device, onLoaded runs whether the load fails, finds no
	/// texture or succeeds.
	/// </summary>
	public Material CreatePortraitCardMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, System.Action onLoaded = null)
	{
		Material material = this.CreateDefaultCardMaterial();
		material.mainTexture = null;

		if (PersistentScene.IsWindows)
		{
			string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
			string path = "Assets/AssetbundleSource/iPhone4/CardNew/Portrait/" + assetName + ".png";
			Texture texture = UnityEngine.Resources.LoadAssetAtPath(path, typeof(Texture)) as Texture;
			material.SetTexture("_MainTex", texture);
			material.mainTexture = texture;
			if (onLoaded != null)
			{
				onLoaded();
			}
		}
		else
		{
			string assetbundleName = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Small, cardImageIndex, evolutionLevel, CardChannelType.Original);
			if (this.AssetbundleManager.AssetBundleExists(assetbundleName))
			{
				this.AssetbundleManager.UnloadAssetbundle(assetbundleName, false, false);
			}

			string assetbundlePathName = PersistentScene.GetCardPortraitAssetbundleName(cardImageIndex, evolutionLevel);
			this.AssetbundleManager.GetAssetbundle(assetbundlePathName, null, (assetbundle, error) => {
				if (assetbundle == null)
				{
					DebugWrapper.LogWarning("Assetbundle not found : " + assetbundlePathName + " card=" + cardImageIndex);
					if (onLoaded != null)
					{
						onLoaded();
					}
					return;
				}

				string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
				Texture portraitTexture = assetbundle.Load(assetName, typeof(Texture)) as Texture;
				if (portraitTexture != null)
				{
					material.SetTexture("_MainTex", portraitTexture);
					material.mainTexture = portraitTexture;

					if (onLoaded != null)
					{
						onLoaded();
					}
				}
				else if (onLoaded != null)
				{
					onLoaded();
				}
			});
		}

		return material;
	}

	/// <summary>
	/// On device, onLoaded runs on every outcome of the bundle load. Until then the returned
	/// material has no texture.
	/// </summary>
	public Material CreateFullBodyCardMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, System.Action onLoaded = null)
	{
		var assetbundleName = PersistentScene.GetCardFullBodyAssetbundleName(cardImageIndex, evolutionLevel);

		Material material = this.CreateDefaultCardMaterial();
		material.mainTexture = null;

		if (PersistentScene.IsWindows)
		{
			string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
			string path = "Assets/AssetbundleSource/iPhone4/CardNew/Full/" + assetName + ".png";
			Texture texture = UnityEngine.Resources.LoadAssetAtPath(path, typeof(Texture)) as Texture;
			material.SetTexture("_MainTex", texture);
			material.mainTexture = texture;
		}
		else
		{
			this.AssetbundleManager.GetAssetbundle(assetbundleName, null, (assetbundle, error) => {
				if (assetbundle == null)
				{
					DebugWrapper.LogWarning("Assetbundle not found : " + assetbundleName + " card=" + cardImageIndex);
					if (onLoaded != null)
					{
						onLoaded();
					}
					return;
				}

				string assetName = PersistentScene.GetCardResourceName(cardImageIndex, evolutionLevel, CardChannelType.Original);
				Texture fullBodyTexture = assetbundle.Load(assetName, typeof(Texture)) as Texture;
				if (fullBodyTexture != null)
				{
					material.SetTexture("_MainTex", fullBodyTexture);
					material.mainTexture = fullBodyTexture;

					if (onLoaded != null)
					{
						onLoaded();
					}
				}
				else if (onLoaded != null)
				{
					onLoaded();
				}
			});
		}

		return material;
	}

	/// <summary>
	/// Uses the full-body art when its bundle exists, otherwise the portrait.
	/// </summary>
	public Material CreateFullBodyPortraitMaterial(int cardImageIndex, CardEvolutionLevel evolutionLevel, System.Action onLoaded = null)
	{
		string fullBodyAssetbundleName = PersistentScene.GetCardFullBodyAssetbundleName(cardImageIndex, evolutionLevel);

		return this.AssetbundleManager.AssetBundleExists(fullBodyAssetbundleName) ? 
			this.CreateFullBodyCardMaterial(cardImageIndex, evolutionLevel, onLoaded) : 
			this.CreatePortraitCardMaterial(cardImageIndex, evolutionLevel, onLoaded);
	}

	/// <summary>
	/// Worn items become a worn card thumbnail. Every other visible type becomes an icon image from
	/// the item icon set.
	/// </summary>
	public GameObject BuildItemImage(Shared.DataClass.ItemData itemData, Vector3 size, Transform parentTransform)
	{
		Shared.DataClass.ItemVisibleType itemType = itemData.GetVisibleType();

		switch(itemType)
		{
		case Shared.DataClass.ItemVisibleType.Worn:
			return this.BuildWornItemImage(itemData, size, parentTransform);
		default:
			return this.BuildItemImage(itemData.Icon, size, parentTransform);
		}
	}

	private GameObject BuildItemImage(string itemIcon, Vector3 size, Transform parentTransform)
	{
		UnityEngine.Object itemImagePrefab = UnityEngine.Resources.Load("Prefab/ItemImage");
		if (itemImagePrefab == null)
		{
			return null;
		}

		GameObject itemImageObject = GameObject.Instantiate(itemImagePrefab) as GameObject;
		if (itemImageObject == null)
		{
			return null;
		}

		ItemImageComponent itemImageComponent = itemImageObject.GetComponent<ItemImageComponent>();
		if (itemImageComponent != null)
		{
			itemImageComponent.ImageTexture.material = Static.ItemIconAssetManager.CreateIconMaterial(itemIcon);
		}

		UIPanel uiPanel = itemImageObject.GetComponent<UIPanel>();
		if (uiPanel != null)
		{
			// The panel is removed with Destroy, which takes effect at the end of the frame.
			GameObject.Destroy(uiPanel);
		}

		itemImageObject.transform.parent = parentTransform;
		itemImageObject.transform.localPosition = Vector3.zero;
		itemImageObject.transform.localScale = size;

		return itemImageObject;
	}
	
	/// <summary>
	/// Works like the item icon builder but takes its material from the skin icon set.
	/// </summary>
	public GameObject BuildSkinImage(string itemIcon, Vector3 size, Transform parentTransform)
	{
		UnityEngine.Object itemImagePrefab = UnityEngine.Resources.Load("Prefab/ItemImage");
		if (itemImagePrefab == null)
		{
			return null;
		}
		
		GameObject itemImageObject = GameObject.Instantiate(itemImagePrefab) as GameObject;
		if (itemImageObject == null)
		{
			return null;
		}
		
		ItemImageComponent itemImageComponent = itemImageObject.GetComponent<ItemImageComponent>();
		if (itemImageComponent != null)
		{
			itemImageComponent.ImageTexture.material = Static.SkinIconAssetManager.CreateIconMaterial(itemIcon);
		}
		
		UIPanel uiPanel = itemImageObject.GetComponent<UIPanel>();
		if (uiPanel != null)
		{
			GameObject.Destroy(uiPanel);
		}
		
		itemImageObject.transform.parent = parentTransform;
		itemImageObject.transform.localPosition = Vector3.zero;
		itemImageObject.transform.localScale = size;
		
		return itemImageObject;
	}

	/// <summary>
	/// Special reward image types use frame pattern 5, and every other type uses 1.
	/// </summary>
	private GameObject BuildWornItemImage(Shared.DataClass.ItemData itemData, Vector3 cardScale, Transform parentTransform)
	{
		UnityEngine.Object wornThumbTemplate = UnityEngine.Resources.Load("Prefab/WornThumbImage");
		if (wornThumbTemplate == null)
		{
			return null;
		}

		GameObject wornThumbObject = GameObject.Instantiate(wornThumbTemplate) as GameObject;
		if (wornThumbObject == null)
		{
			return null;
		}

		WornCardTemplateComponent wornCardTemplate = wornThumbObject.GetComponent<WornCardTemplateComponent>();
		if (wornCardTemplate == null)
		{
			return null;
		}

		wornThumbObject.transform.parent = parentTransform;
		wornThumbObject.transform.localPosition = Vector3.zero;
		wornThumbObject.transform.localScale = cardScale;

		Shared.DataClass.WornCardDecorator wornCardDecorator = new Shared.DataClass.WornCardDecorator (itemData);

		Shared.DataClass.CardFactionType faction = wornCardDecorator.GetFaction ();
		wornCardTemplate.SetGenre((int)faction);

		Shared.DataClass.WornCardImageType imageIndex = wornCardDecorator.GetImageIndex ();
		wornCardTemplate.LoadThumbTexture (imageIndex);

		int framePattern = 1;
		switch (imageIndex)
		{
		case Shared.DataClass.WornCardImageType.SpecialReward:
		case Shared.DataClass.WornCardImageType.SpecialRewardPlus:
			framePattern = 5;
			break;
		}

		wornCardTemplate.SetFrame(framePattern);

		UIPanel uiPanel = wornCardTemplate.GetComponent<UIPanel>();
		if (uiPanel)
		{
			GameObject.Destroy(uiPanel);
		}

		return wornThumbObject;
	}

	public GameObject BuildWornSmallCard(BuildItemInfo buildItemInfo)
	{
		if (buildItemInfo.ParentTransform == null)
		{
			return null;
		}

		UnityEngine.Object cardImagePrefab = UnityEngine.Resources.Load("Prefab/CardImage");
		if (cardImagePrefab == null)
		{
			return null;
		}

		GameObject cardSmallObject = GameObject.Instantiate(cardImagePrefab) as GameObject;
		if (cardSmallObject == null)
		{
			return null;
		}

		return BuildWornCardSmallImage(buildItemInfo, cardSmallObject);
	}

	/// <summary>
	/// A prefab without CardTemplateComponent returns null. The card always uses the Small size
	/// type.
	/// </summary>
	public static GameObject BuildWornCardSmallImage(BuildItemInfo buildItemInfo, GameObject cardImageObject)
	{
		CardTemplateComponent cardTemplate = cardImageObject.GetComponent<CardTemplateComponent>();
		if (cardTemplate == null)
		{
			return null;
		}

		cardTemplate.transform.parent = buildItemInfo.ParentTransform;
		cardTemplate.transform.localScale = buildItemInfo.Scale;
		cardTemplate.transform.position = Vector3.zero;
		cardTemplate.transform.localPosition = Vector3.zero;
		cardTemplate.SetItemData(buildItemInfo.ItemData);
		cardTemplate.SizeType = CardMaterialSizeType.Small;
		cardTemplate.CardTemplate = null;

		UIDragPanelContents dragPanelContents = cardImageObject.GetComponent<UIDragPanelContents>();
		if (dragPanelContents != null)
		{
			dragPanelContents.draggablePanel = buildItemInfo.UIDraggablePanel;
		}

		UIPanel uiPanel = cardImageObject.GetComponent<UIPanel>();
		if (uiPanel)
		{
			GameObject.Destroy(uiPanel);
		}

		return cardImageObject;
	}

	/// <summary>
	/// Sends the player home unless the lobby tutorial starts. When it starts, the tutorial decides
	/// what happens next.
	/// </summary>
	public void ProcessUserLogin()
	{
		this.ProcessInitialSetting();

		bool isStartLobbyTutorial = this.TutorialProcessor.StartLobbyTutorial();
		if (isStartLobbyTutorial)
		{
		}
		else
		{
			this.SceneMoveManager.MoveToHomeScene(false);
		}
	}

	public void ProcessInitialSetting()
	{
		// The ambient light is set to white before the shared card bundles start loading.
		RenderSettings.ambientLight = Color.white;
		this.BeginLoadPersistentCardAssetbundle();
	}

	private void BeginLoadPersistentCardAssetbundle()
	{
		// Loads the shared thumbnail and tiny bundles once, with index 0, and marks them
		// persistent. All cards share these bundles.
		CreateThumbnailSizeCardMaterial(0, CardEvolutionLevel.Normal);
		string thumbnail = GetCardAssetbundleName(CardMaterialSizeType.Thumbnail, 0, CardEvolutionLevel.Normal);
		this.AssetbundleManager.SetPersistentAssetbundle(thumbnail);
		
		CreateTinySizeCardMaterial(0, CardEvolutionLevel.Normal);
		string tiny = GetCardAssetbundleName(CardMaterialSizeType.Tiny, 0, CardEvolutionLevel.Normal);
		this.AssetbundleManager.SetPersistentAssetbundle(tiny);
	}
	
	/// <summary>
	/// Removes the card from the list and from every deck, and clears the enhance base slot when it
	/// pointed at this card.
	/// </summary>
	public void RemoveUserCard(int cardSlotIndex)
	{
		this.UserCardInfoList.RemoveInfo(cardSlotIndex);
		this.UserCardDeckManager.UnequipFromAllDeck(cardSlotIndex);

		if (this.EnhanceBaseCardSlotIndex == cardSlotIndex)
		{
			this.EnhanceBaseCardSlotIndex = -1;
		}
	}
	
	public void SetCardEnhanceInfo(Shared.DataClass.CardEnhanceInfo info)
	{
		this._cardEnhanceInfo = info;
	}

	public Shared.DataClass.CardEnhanceInfo GetCardEnhanceInfo()
	{
		Shared.DataClass.CardEnhanceInfo info = this._cardEnhanceInfo;
		return info;
	}

	#region UIInput Related Codes

	/// <summary>
	/// Uses the first UIInput under the sender and registers it without a completion callback.
	/// </summary>
	public void OnBeginUIInput(GameObject senderObject)
	{
		UIInput uiinput = senderObject.GetComponentInChildren<UIInput>();
		if (uiinput != null)
		{
			this.RegisterKeyboard(uiinput, null);
		}
	}

	/// <summary>
	/// Opens an ASCII keyboard without autocorrection. Registering again replaces the previous
	/// input and callback.
	/// </summary>
	public void RegisterKeyboard(UIInput updatingKeyboardInput, UIInputCompleteDelegate onComplete)
	{
		this.UpdatingKeyboardUIInput = updatingKeyboardInput;
		this.TouchScreenKeyboard = TouchScreenKeyboard.Open(updatingKeyboardInput.text, TouchScreenKeyboardType.ASCIICapable, false);
		this.OnUIInputComplete = onComplete;
	}

	/// <summary>
	/// Until the keyboard reports done, its text is copied into the input's label every frame. When
	/// it is done, the input is deselected, the callback runs once and both references are cleared.
	/// </summary>
	private void UpdateKeyboardUIInput()
	{
		if (this.UpdatingKeyboardUIInput == null || this.TouchScreenKeyboard == null)
		{
			return;
		}

		if (this.TouchScreenKeyboard.done)
		{
			UIHelper.SetUiInputSelected(this.UpdatingKeyboardUIInput, false);
			
			if (this.OnUIInputComplete != null)
			{
				this.OnUIInputComplete(this.UpdatingKeyboardUIInput);
				this.OnUIInputComplete = null;
			}

			this.TouchScreenKeyboard = null;
			this.UpdatingKeyboardUIInput = null;
		}
		else
		{
			UIHelper.SetUiLabelText(this.UpdatingKeyboardUIInput.gameObject, this.TouchScreenKeyboard.text);
			DebugWrapper.Log("SET KEYBOARD TTEXT TO : " + this.UpdatingKeyboardUIInput.gameObject.name + " WITH " + this.TouchScreenKeyboard.text);
		}
	}

	public void OnSubmitUIInput(UIInput input, System.Action onPass, System.Action onStop = null)
	{
		// A missing input, label or font skips validation and passes.
		if ((input == null) || (input.label == null) || (input.label.font == null))
		{
			DebugWrapper.Log("OnSubmit UIInput: input = " + input + " | label = " + ((input != null) ? input.label : null) + " | font = " + ((input != null && input.label != null) ? input.label.font : null));
			if (onPass != null)
			{
				onPass();
			}
			return;
		}

		this.OnSubmitUIInputText(input.text, input.label.font, onPass, onStop);
	}

	public void OnSubmitUIInputText(string txt, UIFont fnt, System.Action onPass, System.Action onStop = null)
	{
		if (string.IsNullOrEmpty(txt) || (fnt == null))
		{
			DebugWrapper.Log("OnSubmit UIInput Text: text is empty = " + string.IsNullOrEmpty(txt) + " | font = " + fnt);
			if (onPass != null)
			{
				onPass();
			}
			return;
		}

		string modifiedText;
		// If the font cannot draw some characters, a confirm popup is shown. OK continues with
		// onPass and Cancel runs onStop.
		string errorLog = fnt.CheckUnavailableCharacters(txt, out modifiedText);
		if (string.IsNullOrEmpty(errorLog))
		{
			if (onPass != null)
			{
				onPass();
			}
			return;
		}

		string errorMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.FONT_INVALID_CHARACTERS);
		if (this.GeneralPopupComponent == null)
		{
			return;
		}
		PopupSettingInfo popupInfo = new PopupSettingInfo()
		{
			PopupType = PopupMessageComponent.PopupType.Message,
			OkAction = onPass,
			CancelAction = onStop,
			MessageText = errorMessage,
			RestorePreviousOnCancel = true
		};
		this.GeneralPopupComponent.Enqueue(popupInfo, true);
	}
	#endregion

	/// <summary>
	/// Only Android registers, using the sender id from the config. Any exception is logged and not
	/// rethrown.
	/// </summary>
	public static void RegisterForRemoteNotification()
	{
		DebugWrapper.Log("PUSH", string.Format("PersistentScene::RegisterForRemoteNotification(): {0}", Application.platform), "dev01");
		try
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				DebugWrapper.Log("PUSH", string.Format("    - GCMKey(SenderId): {0}", Static.Config.configData.GCMKey), "dev01");
				// GCM registration uses the sender id from the config.
				string[] senderArray = new string[1] { Static.Config.configData.GCMKey };
				GCM.Register(senderArray);
			}
		}
		catch (System.Exception)
		{
			DebugWrapper.LogError("Error while registering remote notification");
		}
	}

	public static void UnregisterForRemoteNotification()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			GCM.Unregister();
		}
	}

	/// <summary>
	/// Only Android installs the handlers. The registered callback sets the device type and token,
	/// then sends them to the server.
	/// </summary>
	public static void RegisterForRemoteNotificationHandler()
	{
		DebugWrapper.Log("PUSH", string.Format("PersistentScene::RegisterForRemoteNotificationHandler(): {0}", Application.platform), "dev01");

		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				GCM.Initialize(PersistentScene.Static.gameObject);

				GCM.SetErrorCallback((string errorId) => {
					DebugWrapper.Log("PUSH", "PersistentScene::RegisterForRemoteNotificationHandler() Error!", "dev01");
				});

				GCM.SetMessageCallback((Dictionary<string, object> data) => {
					DebugWrapper.Log("PUSH", string.Format("PersistentScene::SetMessageCallback(): {0}", data.ToString()), "dev01");
					// A missing "type" or "value" key throws here. Only pairs with both values are
					// queued.
					string type = data["type"] as string;
					string value = data["value"] as string;
					if (type != null && value != null)
					{
						PersistentScene.Static.HandleRemoteNotification(type, value);
					}
				});

				GCM.SetRegisteredCallback((string registrationId) => {
					DebugWrapper.Log("PUSH", "PersistentScene::SetRegisteredCallback()", "dev01");
					PersistentScene.Static.DeviceType = "android";
					PersistentScene.Static.DeviceToken = registrationId;
					PersistentScene.RequestUpdateNotification(PersistentScene.Static.DeviceType, PersistentScene.Static.DeviceToken);
				});

				GCM.SetUnregisteredCallback((string registrationId) => {
					DebugWrapper.Log("PUSH", "PersistentScene::SetUnregisteredCallback()", "dev01");
					PersistentScene.Static.DeviceToken = string.Empty;
				});

				GCM.SetDeleteMessagesCallback((int total) => {
					DebugWrapper.Log("PUSH", "PersistentScene::SetDeleteMessagesCallback()", "dev01");
					DebugWrapper.Log("DeleteMessages!!! " + total);
				});
			}
			catch (Exception ex)
			{
				DebugWrapper.Log("PUSH", string.Format("PersistentScene::RegisterForRemoteNotification Exception: {0}", ex), "dev01");
				DebugWrapper.LogError("RegisterForRemoteNotification error occured : " + ex);
			}
		}
	}

	private void UpdateRemoteNotification()
	{
	}

	/// <summary>
	/// The notification is only queued here. NotificationContainer handles it later.
	/// </summary>
	private void HandleRemoteNotification(string notificationType, string notificationValue)
	{
		DebugWrapper.Log("Remote Notification : " + notificationType + " : " + notificationValue);
		this.NotificationContainer.AddToQueue(notificationType, notificationValue);
	}

	/// <summary>
	/// Does nothing before login. Device type and token are saved again after the server accepts
	/// them.
	/// </summary>
	public static void RequestUpdateNotification(string deviceType, string deviceToken)
	{
		if (string.IsNullOrEmpty(Static.AccountInfo.LoginId))
		{
			return;
		}

		Shared.UpdateNotification.Request request = new Shared.UpdateNotification.Request();
		request.DeviceType = deviceType;
		request.DeviceToken = deviceToken;
		request.DeviceId = SystemInfo.deviceUniqueIdentifier;

		PersistentScene.RequestToServer<Shared.UpdateNotification.Request, Shared.UpdateNotification.Response>(request, (response) => 
		{
			Static.DeviceType = deviceType;
			Static.DeviceToken = deviceToken;
		});
	}

	/// <summary>
	/// The check is a case-sensitive substring match on the login id.
	/// </summary>
	public bool IsNortatorAccount()
	{
		return Static.AccountInfo.LoginId.Contains("nortator");
	}

	/// <summary>
	/// Queues a mission-complete notification with an empty value when the updated mission has a
	/// reward ready.
	/// </summary>
	private void HandleUpdatedMission(Shared.DataClass.UserMissionInfo missionInfo)
	{
		if (MissionTemplateComponent.CanReceiveReward(missionInfo) == true)
		{
			Static.NotificationContainer.AddToQueue(Shared.PushNotification.PushType.MissionComplete, string.Empty);
		}
	}

	/// <summary>
	/// TutorialProcessor and CutSceneProcessor are created in CreateTutorialPanel, which Init calls
	/// before this.
	/// </summary>
	private void InitClientEventListeners()
	{
		this.ClientEventListenerList = new List<IClientEventListner>();
		this.ClientEventListenerList.Add(this.TutorialProcessor);
		this.ClientEventListenerList.Add(this.CutSceneProcessor);
	}

	/// <summary>
	/// None is ignored. Every other event runs through the listeners in a coroutine, so this
	/// returns before they finish.
	/// </summary>
	public void HandleClientEvent(Shared.DataClass.ClientEventType eventType, IClientEventData eventData = null, System.Action onHandled = null)
	{
		if (eventType == Shared.DataClass.ClientEventType.None)
		{
			return;
		}

		DebugWrapper.Log("ClientEvent : " + eventType);
		StartCoroutine(this.HandleClientEventCoroutine(eventType, eventData, onHandled));
	}

	/// <summary>
	/// Listeners run one at a time, each finishing before the next begins. onHandled runs after all
	/// of them.
	/// </summary>
	private IEnumerator HandleClientEventCoroutine(Shared.DataClass.ClientEventType eventType, IClientEventData eventData, System.Action onHandled)
	{
		foreach (IClientEventListner listener in this.ClientEventListenerList)
		{
			yield return StartCoroutine(listener.OnClientEvent(eventType, eventData, this.AccountInfo));
		}
		if (onHandled != null)
		{
			onHandled();
		}
	}

	/// <summary>
	/// Waits 0.1 s after the input popup is hidden, then shows the title. OK reopens the input for
	/// everyone or for one friend.
	/// </summary>
	private IEnumerator ShowErrorPopupForEmptyMessage(string title, string friendId = "", string friendNickname = "")
	{ 
		yield return new WaitForSeconds(0.1f);
		Static.ShowGeneralPopup(title, () => {
			if (string.IsNullOrEmpty(friendId))
			{
				ShowFriendAllMessagePopup();
			}
			else
			{ 
				ShowFriendMessagePopup(friendId, friendNickname);
			}
		});
	}

	/// <summary>
	/// A blank or whitespace-only message shows an error and reopens the input. Any other message
	/// is sent with no callbacks.
	/// </summary>
	public void ShowFriendAllMessagePopup()
	{
		PersistentScene.Static.ShowMessageSendPopup(string.Empty, (string message) => {
			if (message.Trim() == string.Empty)
			{
				Static.HideGeneralPopup();
				string title = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.MESSAGE_FORM_TITLE);
				StartCoroutine(this.ShowErrorPopupForEmptyMessage(title));
			}
			else
			{ 
				Shared.MessageAllSend.Request request = new Shared.MessageAllSend.Request()
				{
					Message = message,
				};
				RequestToServer<Shared.MessageAllSend.Request, Shared.MessageAllSend.Response>(request);
			}
		});	
	}

	/// <summary>
	/// Same as the message-to-all flow, but the request targets the friend's login id.
	/// </summary>
	public void ShowFriendMessagePopup(string friendId, string friendNickname)
	{
		Static.ShowMessageSendPopup(friendNickname, (string message) => {
			if (message.Trim() == string.Empty)
			{
				Static.HideGeneralPopup();
				string title = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.MESSAGE_FORM_TITLE);
				StartCoroutine(this.ShowErrorPopupForEmptyMessage(title, friendId, friendNickname));
			}
			else
			{
				Shared.MessageSend.Request request = new Shared.MessageSend.Request()
				{
					TargetLoginId = friendId,
					Message = message,
				};
				RequestToServer<Shared.MessageSend.Request, Shared.MessageSend.Response>(request);
			}
		});
	}

	/// <summary>
	/// onlyShowCash formats the total with group separators for the current culture, for example
	/// 1234567 as "1,234,567". Otherwise it prints plain digits.
	/// </summary>
	public void SetCashUiLabel(UILabel uiLabel, bool onlyShowCash = false)
	{
		string text;
		// The shown total is paid cash plus free cash.
		long totalCash = Static.AccountInfo.Cash + Static.AccountInfo.FreeCash;
		if (onlyShowCash)
		{
			text = totalCash.ToString("N0");
		}
		else
		{
			text = string.Format("{0}", totalCash);
		}
		UIHelper.SetUiLabelText(uiLabel, text);
	}

	/// <summary>
	/// Each funnel step is reported at most once per process.
	/// </summary>
	public static void TrackFunnelEvent(FunnelEvent e)
	{
		if (!funnelEvent.Contains(e))
		{
			TapjoyManager.TrackEvent("Funnel", e.ToString(), 1);
			funnelEvent.Add(e);
		}
	}

	public static DeviceQuality GetDeviceQuality()
	{
		DeviceQuality quality = DeviceQuality.High;
		// The quality starts at High, and the toggle only flips it, so the only possible results
		// are High or Low.
		if (_toggleDeviceQuality)
			quality = (quality == DeviceQuality.High) ? DeviceQuality.Low : DeviceQuality.High;
		return quality;
	}

	/// <summary>
	/// The flag is static, so the change applies to every later quality lookup, such as the loading
	/// image paths.
	/// </summary>
	public static void ToggleDeviceQuality()
	{
		_toggleDeviceQuality = !_toggleDeviceQuality;
	}
}
