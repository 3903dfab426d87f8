/*
 * Runs one adventure area as a Unity scene. It loads the area and prop files from asset bundles,
 * then builds hidden tiles, a distance graph, the avatar and a portrait, and moves the player one
 * cell forward per step. Each step goes to the server first, and ProcessEvent turns the response
 * into start-of-walk and end-of-walk processor lists carried by an AdventureUserMoveProcessor. A
 * second, general queue runs speeches, rewards and effects one at a time from Update. The
 * auto-move state, the ProgressExist request flag, SceneMoveExist and both queues are shared by
 * input handlers, network callbacks and the per-frame loop, and Update does nothing except prop
 * loading until every resource has loaded. Static helpers enter an area, retrying after SP
 * recovery or a daily-count check, and nested serializable containers hold the objects assigned in
 * the inspector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using Shared.Adventure;
using Shared.AreaEnter;
using Shared.Helper;
using Shared.BaseSocketItem;
using Shared.ReviewReward;
using UnityEngine;
using BaseResponse = Shared.BaseSocketItem.BaseResponse;
using Time = UnityEngine.Time;

public class AdventureScene : BaseScene
{
	/// <summary>
	/// NextMoveInputDistance is how far, in world units, the avatar may still be from its logical
	/// cell before CanAcceptNextMoveInput allows another step. MessageRefreshDelay is the minimum
	/// gap MoveZone keeps between zone requests. MinOccludedPropAlpha is the lowest alpha an
	/// occluding prop fades to. FaceIndexNullValue marks "no face variation chosen".
	/// </summary>
	public const int InitialPlayerCellX = -1;
	public const int InitialPlayerCellY = 0;
	public const float MessageRefreshDelay = 3.0f;
	public const float NextMoveInputDistance = 0.5f;
	public const float ZoomInCameraDistanceRatio = 0.7f;
	public const float CameraZoomInLerpFactor = 1.0f;
	public const float CameraZoomOutLerpFactor = 1.0f;
	public const float MinOccludedPropAlpha = 0.15f;
	public const int FaceIndexNullValue = -99;

	/// <summary>
	/// Highlight pulse state. UpdateUiState resets the start time whenever the move button is
	/// unusable. The cursor walks along MoveButtonHighlightCurve and wraps at its duration. The
	/// animating flag stops UpdateUiState from starting a second pulse coroutine while one is
	/// running.
	/// </summary>
	public UIWidget			MoveButtonHighlightWidget;
	public GameObject		MoveButtonHighlightObject;
	public GameObject		MoveButtonSizeObject;
	private float			_moveButtonHighlightTimerStartTime = 0.0f;
	private float			_moveButtonAnimCursor = 0.0f;
	private float			_moveButtonAnimDuration = 0.0f;
	private bool			_isMoveButtonAnimating = false;
	public PopupMonsterSkillInfoComponent PopupMonsterSkillInfoComponent;

	/// <summary>
	/// Groups of scene objects assigned in the inspector; the [Serializable] container classes at
	/// the end of the class define what each group holds.
	/// </summary>
	public BaseGameObjectContainer BaseGameObjects;
	public CameraObjectContainer CameraObjects;
	public AdventureGameObjectContainer AdventureGameObjects;
	public CompletePanel CompleteObjects;
	public SelectRouteObjectContainer SelectRouteObjects;
	public MaterialObjectContainer MaterialObjects;
	public FriendGameObjectObjectContainer FriendGameObjects;
	public AvatarGameObjectContainer AvatarGameObjects;
	public SpeakProcessorManager SpeakProcessorManager;
	public AdventureSoundObjectContainer AudioObjects;
	public ItemPanelGameObjectContainer ItemPanelGameObjects;

	public DeckPreviewTemplateComponent DeckChangeButton;
	/// <summary>
	/// Starts as the account's current deck number from Awake. OnChooseDeck then uses it as a
	/// position in the deck dictionary's enumeration order and updates it only after the server
	/// accepts a deck change.
	/// </summary>
	private int _currentDeckIndex = 0;

	/// <summary>
	/// Offset from the avatar and Euler rotation for the zoomed-in camera. SetCameraDefaultZoomIn
	/// copies them into the camera targets, and UpdateCamera eases toward those targets.
	/// </summary>
	public Vector3 DefaultZoomInCameraPosition	= new Vector3(0.6f, 0.35f, -0.25f);
	public Vector3 DefaultZoomInCameraRotation = new Vector3(29.0f, 319.0f, 2.0f);

	/// <summary>
	/// The pulse scales the button between 1 and this ratio: with 1.2 and a curve value of 0.5 the
	/// scale is 1 + 0.2 × 0.5 = 1.1. The default curve falls from 1 at time 0 to 0 at 0.7 seconds,
	/// and its last key time becomes the pulse period. MoveButtonMaxIdleTime is how long the button
	/// must be usable and untouched before a pulse starts.
	/// </summary>
	public float MoveButtonMagnifyRatio				= 1.2f;
	public AnimationCurve MoveButtonHighlightCurve	= new AnimationCurve(new []
	{
		new Keyframe(0.0f, 1.0f), new Keyframe(0.7f, 0.0f)
	});
	public float MoveButtonMaxIdleTime = 3.0f;

	/// <summary>
	/// Prefab cloned under the avatar as a shadow projector; when it is not assigned, the avatar
	/// gets no projector.
	/// </summary>
	public GameObject BlopShadowProjector;

	public enum RenderQuality
	{
		High,
		Low,
	}

	public enum BasePanelType
	{
		Ui,
		Effect
	}

	/// <summary>
	/// OnClickComplete and MoveZone do nothing while this is false.
	/// </summary>
	public bool IsComplete;

	/// <summary>
	/// Filled in Awake from the zone name; AddOpeningEvent fills it again when it is still empty.
	/// </summary>
	private string _mapName = string.Empty;

	/// <summary>
	/// May be null when the area number has no zone data. Awake then skips the map load, and
	/// CreateRunSoundAudioSource, OnMoved, CreatePlayer, HandleGetExp and SetBranchPanel check for
	/// null before reading it.
	/// </summary>
	private SmallZoneData _currentZoneData;
	private AreaInfo _areaInfo;
	/// <summary>
	/// Built in CreateTileGraph. The graph gives the remaining distance to the goal from any cell,
	/// and the total is the distance from the start node; UpdateProgress divides one by the other
	/// to set the progress slider.
	/// </summary>
	private MapAdjacencyGraph _mapAdjacencyGraph;
	private int _totalMapDistance;

	private int _areaId;
	private AdventureAreaType _areaType;

	/// <summary>
	/// PlayerTargetPosition is the cell the last step requested, and the move processor walks
	/// there. PlayerPosition comes from the server response, or equals the target for encounters
	/// and solo boss ends. The next step is always computed from PlayerPosition.
	/// </summary>
	public readonly PositionClass PlayerPosition = new PositionClass();
	public readonly PositionClass PlayerTargetPosition = new PositionClass();

	/// <summary>
	/// Base camera offset, rotation and field of view. They come from TileHelper defaults in Awake
	/// and are replaced by non-zero map values in InitMapInfo. UpdateCamera eases the
	/// current/target pairs below toward each other every frame.
	/// </summary>
	private Vector3 _cameraDirectionFromPlayer;
	private Vector3 _cameraRotation;
	private float _cameraFov;

	/// <summary>
	/// SetCameraRotateAngle stores the requested yaw in _targetCameraRotateAngle. The rotation
	/// UpdateCamera actually applies comes from _targetCameraRotation.
	/// </summary>
	private float _currentCameraRotateAngle;
	private float _targetCameraRotateAngle;
	private float _currentCameraDistanceRatio = 1.0f;
	private float _targetCameraDistanceRatio = 1.0f;

	private Vector3 _currentCameraOffset;
	private Vector3 _targetCameraOffset;

	private Vector3 _currentCameraPosition;
	private Vector3 _targetCameraPosition;

	private Vector3 _currentCameraRotation;
	private Vector3 _targetCameraRotation;

	/// <summary>
	/// Ids of trigger events whose scene objects exist. UpdateEventActiveState(int) checks this
	/// list so it creates or clears each event's objects only once.
	/// </summary>
	private readonly List<int> _activeEventList = new List<int>();
	
	/// <summary>
	/// One placed prop from the prop file, kept for distance culling. Name can be swapped for a
	/// branching variant while OriginalName keeps the file's name. Component is null until the prop
	/// loads and again after it is culled. IsLoading blocks a second load request, and NeedReload
	/// makes UpdateProp load the prop again under the current Name.
	/// </summary>
	public class PropInfo
	{
		public string Name { get; set; }
		public string OriginalName { get; set; }
		public Vector3 Position { get; set; }
		public bool AlwaysVisible { get; set; }
		public PropComponent Component { get; set; }
		public bool IsLoading{ get; set; }
		public bool NeedReload { get; set; }
		public Dictionary<string, object> AttrDictionary { get; set; }
	}

	private readonly List<PropInfo> _propList = new List<PropInfo>();

	/// <summary>
	/// Fade state of a prop that stands between the camera and the avatar. CheckPropOcculuded sets
	/// IsOccluded, and UpdateOcculudedPropAlpha moves CurrentAlpha toward MinOccludedPropAlpha or
	/// back to 1.
	/// </summary>
	private class OccludedPropInfo
	{
		public PropComponent PropComponent { get; set; }
		public bool IsOccluded { get; set; }
		public float CurrentAlpha { get; set; }
	}

	private readonly List<OccludedPropInfo> _occludedPropInfoList = new List<OccludedPropInfo>();

	/// <summary>
	/// One AudioSource per footstep sound of the zone's ground type, built in
	/// CreateRunSoundAudioSource and handed to the avatar component for running and jumping.
	/// </summary>
	private readonly List<AudioSource> _runSoundList = new List<AudioSource>();

	/// <summary>
	/// Speech data for this area: start speech, clear speech and per-event speeches keyed by event
	/// value. It is null when the area has none, and every method that reads it checks for that
	/// first.
	/// </summary>
	private ZoneSpeakData _selectedZoneSpeakData;

	/// <summary>
	/// Animation of the spawned avatar. It stays null until CharacterLoader's callback runs, and
	/// most per-frame methods return early while it is null.
	/// </summary>
	private Animation _playerObject;
	public Animation PlayerObject
	{
		get{ return _playerObject; } 
	}
	public AdventurePlayerComponent PlayerComponent { get; private set; }

	/// <summary>
	/// Event time limit in milliseconds, taken from the area map data; 0 means no limit and hides
	/// the countdown. _expired holds the last state shown, so the label's colour and text change
	/// only when that state flips.
	/// </summary>
	private long _endTimeMs;
	private bool _expired;

	/// <summary>
	/// ProgressExist is true while a step request awaits its server response, and blocks further
	/// steps. DisableProgressUpdate stops ProcessEvent from moving the progress slider.
	/// </summary>
	public bool ProgressExist { get; set; }
	public bool LowQuality{ get; private set; }
	public bool DisableProgressUpdate { get; set; }
	
	/// <summary>
	/// Long-press and auto-speech timing. A press sets _autoMovePressed with a 500 ms deadline, and
	/// holding past it turns auto-move on. _nextAutoSpeakTime is when a finished speech line gets
	/// dismissed automatically.
	/// </summary>
	private DateTime _autoMovePressEndTime = DateTime.Now;
	private DateTime _nextAutoSpeakTime = DateTime.Now;
	private bool _autoMovePressed = false;

	/// <summary>
	/// Last value passed to SetBaseUiEnabled, so UpdateUiState calls it only when the wanted value
	/// changes.
	/// </summary>
	private bool _baseUiInputEnabled;

	/// <summary>
	/// Static request state shared by every area entry. It holds the in-progress request, the time
	/// of the last successful enter response (used by a 0.5 second double-click guard), and the
	/// last request, which is resent after SP recovery or a daily-count confirmation.
	/// </summary>
	private static ServiceRequest _currentAdventureRequest;
	private static float _lastAdventureResponseTime;
	private static Shared.AreaEnter.Request _lastRequest;

	/// <summary>
	/// Zone left and zone entered by the last MoveZone call; the retry after SP recovery reuses
	/// both.
	/// </summary>
	private int _lastZoneId;
	private int _lastNextAreaId;

	private float _leaveAreaTime = 0.0f;
	public PropContainer PropContainer { get; private set; }

	/// <summary>
	/// General queue: UpdateProcessor runs one AdventureProcessor at a time and takes the rest from
	/// _reservedProcessor in order. Step walks have their own queue, so each walk runs together
	/// with the processor lists attached to it.
	/// </summary>
	private AdventureProcessor _currentProcessor;
	private readonly List<AdventureProcessor> _reservedProcessor = new List<AdventureProcessor>();

	private AdventureUserMoveProcessor _currentMoveProcessor;
	private readonly List<AdventureUserMoveProcessor> _reservedMoveProcessor = new List<AdventureUserMoveProcessor>();

	/// <summary>
	/// _autoSpeakProcessing tracks auto-advancing speech. _responseForStat and _responseIndex hold
	/// the last step response and a counter. ApplyResponseForStat compares against
	/// _applyedResponseIndex, so the stats of a given response index are applied only once however
	/// often it is called.
	/// </summary>
	private AutoSpeakProcessType _autoSpeakProcessing = AutoSpeakProcessType.None;
	private Shared.Adventure.Response _responseForStat;
	private int _responseIndex;
	private int _applyedResponseIndex = -1;
	private object _applyResponseLock = new object();

	public GameObject FriendCardImageObject{ get; set; }
	/// <summary>
	/// Local position of the friend portrait texture, captured in Awake before anything moves it.
	/// </summary>
	public Vector3 FriendCardPosition{ get; private set; }

	/// <summary>
	/// Emotion FX prefabs, filled by LoadResourceCoroutine from the paths below; they stay null
	/// until loading finishes.
	/// </summary>
	public GameObject EmotionHeartResource { get; private set; }
	public GameObject EmotionExclaimResource { get; private set; }
	public GameObject EmotionCommunityResource { get; private set; }
	public GameObject EmotionQuestionResource { get; private set; }
	private const string EmotionHeartName = "FX/Rz_Sign_Love";
	private const string EmotionExclaimName = "FX/Rz_Sign_Event";
	private const string EmotionCommunityName = "FX/Rz_Sign_Frnd";
	private const string EmotionQuestionName = "FX/Rz_Sign_Q";
	public const string ItemBoxFxName = "FX/Rz_ITEM";
	public const string ItemBoxPopFxName = "FX/Rz_ITEM_Pop";
	/// <summary>
	/// Context flags for processors. ProcessEvent clears the two face-change flags before each
	/// event, and the item, card and piece handlers set them. SpinePortraitTargetState is the
	/// portrait visibility last requested through SetSpinePortrait.
	/// </summary>
	public bool CallFaceChangeToBoxContext { get; set; }
	public bool CallFaceChangeToWornContext { get; set; }
	public int FaceRandomIndexContext { get; set; }
	public bool SpinePortraitTargetState { get; private set; }

	/// <summary>
	/// Puts the face index context back to the sentinel meaning no variation has been chosen.
	/// </summary>
	public void ResetFaceRandomIndexContext()
	{
		FaceRandomIndexContext = FaceIndexNullValue;
	}

	/// <summary>
	/// SceneMoveExist is set once the scene is about to be left for a battle or an error redirect;
	/// it stops auto steps and later step error handling. _resourceLoaded gates Update and
	/// IsSceneReady. _adventureStarted allows move input. _fadeOutEnd reports that the opening fade
	/// has finished.
	/// </summary>
	public bool SceneMoveExist;
	private bool _resourceLoaded;
	private bool _adventureStarted;
	private bool _fadeOutEnd;
	private UITexture _fadeUITexture;
	private FriendInfo _friendInfo;

	/// <summary>
	/// The screen counts as locked while auto-move is on.
	/// </summary>
	public override bool IsScreenlock()
	{
		return PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
	}

	/// <summary>
	/// Back key in priority order: advance an open speech popup, treat an open branch panel as
	/// choosing to go forward, or dismiss the piece panel. Returning false leaves the key to the
	/// base scene.
	/// </summary>
	protected override bool ProcessAndroidBackButton()
	{
		if (SpeakProcessorManager != null && SpeakProcessorManager.IsPopupOn())
		{
			SpeakProcessorManager.OnTouchWholeScreen();
			return true;
		}

		if (UIHelper.IsUiWidgetVisible(SelectRouteObjects.Panel))
		{
			OnClickMove();
			return true;
		}

		if (UIHelper.IsUiWidgetVisible(ItemPanelGameObjects.PieceObjects.Root))
		{
			OnReceiveWholeScreenClick();
			return true;
		}

		return false;
	}

	/// <summary>
	/// After the base handling, keeps the event point and level labels in step with stat changes.
	/// </summary>
	public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		base.OnStatModified(statType, isInitial, value, modifiedAmount);

		switch(statType)
		{
		case StatType.EventPoint:
			UIHelper.SetUiLabelText(AdventureGameObjects.EventPointLabel, PersistentScene.Static.AdventureContext.EventPoint.ToString("N0"));
			break;
		case StatType.Level:
			UIHelper.SetUiLabelText(AdventureGameObjects.LevelLabel, PersistentScene.Static.AccountInfo.Level);
			break;
		}
	}

	/// <summary>
	/// Sets up everything that doesn't need the map: camera defaults, zone and speech data for the
	/// current area number, footstep sources, button handlers, the deck button and labels. It then
	/// starts the asynchronous map load. Base UI input stays disabled here, and UpdateUiState
	/// enables it once the processors allow.
	/// </summary>
	void Awake()
	{
		// Shared root used by TileHelper; OnDestroy sets it back to null.
		TileHelper.BaseRootObject = CameraObjects.Anchor3D.gameObject;
		_cameraDirectionFromPlayer = TileHelper.DefaultCameraOffset;
		_cameraRotation = TileHelper.DefaultCameraRotation;
		_cameraFov = TileHelper.DefaultCameraFov;

		BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
		InitCamera();

		DebugWrapper.Log("PersistentScene.Static.CurrentAreaNumber = " + PersistentScene.Static.CurrentAreaNumber);
		_areaId = PersistentScene.Static.CurrentAreaNumber;
		_areaType = PersistentScene.Static.AreaType;
		_currentZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(_areaId);
		_selectedZoneSpeakData = PersistentScene.Static.ZoneSpeakDataManager.GetZoneSpeakData(_areaId);

		// Stored in the shared context because CreatePlayer and BuildSpinePortrait read the skin
		// from there.
		var avatarData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData(_currentZoneData, PersistentScene.Static.AccountInfo.AvatarIndex);
		PersistentScene.Static.AdventureContext.AvatarSkinData = avatarData;
		// Reads _currentZoneData, so it must come after the zone lookup above.
		CreateRunSoundAudioSource();

		UIHelper.RegisterUIButtonHandler(AdventureGameObjects.ProcessStopPanel, gameObject, OnClickProcessStop, true, false);
		UIHelper.RegisterUIButtonHandler(AdventureGameObjects.AutoMoveButton, gameObject, OnClickAutoMoveToggle);
		UIHelper.RegisterUIButtonHandler(ItemPanelGameObjects.RecoverWornCardButton, gameObject, OnClickRecoverScene);
		UIHelper.RegisterUIButtonHandler(ItemPanelGameObjects.ConfirmWornCardButton, gameObject, OnClickConfirmWornCardButton);
		UIHelper.RegisterUIButtonHandler(ItemPanelGameObjects.SummonSummonStoneButton, gameObject, OnClickSummonScene);
		UIHelper.RegisterUIButtonHandler(ItemPanelGameObjects.ConfirmSummonStoneButton, gameObject, OnClickConfirmSummonStoneButton);

		UIHelper.RegisterUIButtonHandler(SelectRouteObjects.ButtonStopAuto, gameObject, OnButtonStopAuto);
		UIHelper.RegisterUIButtonHandler(SelectRouteObjects.ButtonBranch, gameObject, OnBranchBranch);
		UIHelper.RegisterUIButtonHandler(SelectRouteObjects.ButtonForward, gameObject, OnBranchForward);

		UIHelper.RegisterUIButtonHandler(FriendGameObjects.RequestFriendButton, gameObject, OnClickRequestFriend);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.RequestBattleButton, gameObject, OnClickRequestBattle);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.ViewInfoButton, gameObject, OnClickViewUserInfo);
		// The stop-auto button list is optional and may be left unassigned.
		if(FriendGameObjects.ButtonStopAuto != null)
		{
			foreach(var buttonObject in FriendGameObjects.ButtonStopAuto)
				UIHelper.RegisterUIButtonHandler(buttonObject, gameObject, OnButtonStopAuto);
		}
		UIHelper.RegisterUIButtonHandler(CompleteObjects.CompleteButton.ButtonEnable, gameObject, OnClickComplete);
		UIHelper.RegisterUIButtonHandler(CompleteObjects.NextZoneButton.ButtonEnable, gameObject, OnClickNextZone);
		UIHelper.RegisterUIButtonHandler(CompleteObjects.PlayAgainButton.ButtonEnable, gameObject, OnClickPlayAgain);

		_currentDeckIndex = PersistentScene.Static.AccountInfo.CurrentDeckNo;
		RefreshDeckState(_currentDeckIndex, PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck());
		UIHelper.RegisterUIButtonHandler(DeckChangeButton, gameObject, OnChooseDeck);

		if(FriendGameObjects.FriendPortraitTexture != null)
		{
			FriendCardPosition = FriendGameObjects.FriendPortraitTexture.transform.localPosition;
		}

		_mapName = SmallZoneTemplateComponent.GetSmallZoneName(PersistentScene.Static.AdventureContext.UserAreaMapData, _currentZoneData);
		UIHelper.SetUiLabelText(AdventureGameObjects.MapNameLabel, _mapName);
		UIHelper.SetUiLabelText(CompleteObjects.MapNameLabel, _mapName);

		UIHelper.EnableGameObject(AdventureGameObjects.BasicRewardPanel, false);

		// The countdown shows only for event areas with a positive limit; UpdateUiState fills its
		// text every frame.
		if(PersistentScene.Static.AdventureContext.UserAreaMapData.EventType != EventTriggerByType.None && PersistentScene.Static.AdventureContext.UserAreaMapData.LimitTimeMs > 0)
		{
			_endTimeMs = PersistentScene.Static.AdventureContext.UserAreaMapData.LimitTimeMs;

			UIHelper.SetUiLabelText(AdventureGameObjects.LimitTimeLabel, string.Empty);
			UIHelper.EnableGameObject(AdventureGameObjects.LimitTimeLabel, true);
		}
		else
		{
			_endTimeMs = 0;
			UIHelper.EnableGameObject(AdventureGameObjects.LimitTimeLabel, false);
		}

		UIHelper.EnableGameObject(AdventureGameObjects.EventPointPanel, PersistentScene.Static.AdventureContext.EventExist == true);
		
		HideAllEventPanel();
		
		// Without zone data there is no map to load, so _resourceLoaded never becomes true and
		// Update stays idle apart from PropContainer.
		if(_currentZoneData != null)
		{
			DebugWrapper.Log("REQUEST : " + _currentZoneData.MapFileName + " ID=" + _areaId);
			RequestLoadArea(_currentZoneData.MapFileName);
		}

		SetBasePanel(BasePanelType.Ui);
		
		PropContainer = new PropContainer(this);

		UIHelper.SetUiLabelText(AdventureGameObjects.PlayerNameLabel, PersistentScene.Static.AccountInfo.NickName);

		// The speech panel stays active with its instance hidden. Holding a speech calls
		// OnHoldSpeak, which turns auto-move on.
		UIHelper.EnableGameObject(SpeakProcessorManager.SpeakTextPanel, true);
		SpeakProcessorManager.HideInstance(true);
		SpeakProcessorManager.OnHoldSpeak = OnHoldSpeak;
		SpeakProcessorManager.StartUpdateSpeakTextCoroutine();

		_baseUiInputEnabled = false;
		SetBaseUiEnabled(_baseUiInputEnabled);

		// Passing false returns at once, so no review popup appears here.
		ShowReviewRewardPopup(false);

		// The auto-move toggle is hidden during the tutorial.
		if (PersistentScene.Static.TutorialProcessor.IsInTutorial)
		{
			UIHelper.EnableGameObject(AdventureGameObjects.AutoMoveButton, false);
		}

		_moveButtonAnimDuration = GetMoveButtonAnimDuration();

		// Reports an adventure action event, with the login id and map name, to the analytics
		// tracker.
		TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.Adventure.ToString(), PersistentScene.Static.AccountInfo.LoginId, _mapName, 0);
	}

	/// <summary>
	/// Period of the highlight pulse, taken from the time of the curve's last key: 0.7 seconds for
	/// the default curve, or 0 when there is no curve.
	/// </summary>
	private float GetMoveButtonAnimDuration()
	{
		if(MoveButtonHighlightCurve == null)
			return 0;

		int lastKeyframeIndex = MoveButtonHighlightCurve.length - 1;
		var lastKeyframe = MoveButtonHighlightCurve.keys[lastKeyframeIndex];
		return lastKeyframe.time;
	}

	/// <summary>
	/// Pulses the move button until the player presses the move area. Each frame the cursor
	/// advances by deltaTime and wraps at the period; with a 0.7 period, 0.65 plus 0.1 becomes
	/// 0.05. The curve value, clamped to 0..1, sets the highlight alpha and a scale between 1 and
	/// MoveButtonMagnifyRatio. On exit it restores alpha 0 and scale 1 and restarts the idle timer,
	/// so the next pulse waits the full idle time.
	/// </summary>
	private IEnumerator AnimateMoveButtonHighlightCoroutine()
	{
		if(MoveButtonHighlightCurve == null)
			yield break;

		_isMoveButtonAnimating = true;

		UIHelper.EnableGameObject(MoveButtonHighlightObject, true);

		var sizeFactor = MoveButtonMagnifyRatio - 1.0f;
		// Only OnPress sets _autoMovePressed, so the pulse ends on the player's next press.
		while(!_autoMovePressed)
		{
			_moveButtonAnimCursor += Time.deltaTime;
			while(_moveButtonAnimCursor > _moveButtonAnimDuration)
				_moveButtonAnimCursor -= _moveButtonAnimDuration;
			if(_moveButtonAnimCursor < 0)
				_moveButtonAnimCursor = 0;

			var currentValue = MoveButtonHighlightCurve.Evaluate(_moveButtonAnimCursor);
			currentValue = Mathf.Clamp01(currentValue);
			var currentSize = 1.0f + sizeFactor * currentValue;

			if(MoveButtonHighlightWidget != null)
				MoveButtonHighlightWidget.alpha = currentValue;
			if(MoveButtonSizeObject != null)
				MoveButtonSizeObject.transform.localScale = Vector3.one * currentSize;

			yield return null;
		}

		if(MoveButtonHighlightWidget != null)
			MoveButtonHighlightWidget.alpha = 0.0f;
		if(MoveButtonSizeObject != null)
			MoveButtonSizeObject.transform.localScale = Vector3.one * 1.0f;

		_moveButtonHighlightTimerStartTime = Time.time;
		_moveButtonAnimCursor = 0.0f;

		UIHelper.EnableGameObject(MoveButtonHighlightObject, false);

		_isMoveButtonAnimating = false;
	}

	/// <summary>
	/// Flips auto-move; UpdateUiState shows the new state on the toggle button.
	/// </summary>
	private void OnClickAutoMoveToggle()
	{
		var autoProcessEnabled = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(!autoProcessEnabled);
	}

	/// <summary>
	/// Returning true reports the hold as handled.
	/// </summary>
	private bool OnHoldSpeak()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(true);
		return true;
	}

	/// <summary>
	/// Ready only after every wait in LoadResourceCoroutine has finished.
	/// </summary>
	public override bool IsSceneReady()
	{
		return _resourceLoaded;
	}

	/// <summary>
	/// Visible only after the opening fade-in calls OnFadeOutEnd.
	/// </summary>
	public override bool IsSceneVisible()
	{
		return _fadeOutEnd;
	}

	public override void ResetFog()
	{
	}

	/// <summary>
	/// After a scene move, restarts zone BGM and ambience unless this area's boss was found cleared
	/// on return. It also restarts the move button idle timer.
	/// </summary>
	public override void OnMoved()
	{
		base.OnMoved();
		
		if(_currentZoneData != null && !_isBossCleared)
		{
			if(!string.IsNullOrEmpty(_currentZoneData.BgmName))
				PersistentScene.Static.AudioManager.SetBgmClip("Sound/" + _currentZoneData.BgmName);

			if(!string.IsNullOrEmpty(_currentZoneData.AmbientSfxName))
				PersistentScene.Static.AudioManager.PlayAmbience("Sound/" + _currentZoneData.AmbientSfxName);
		}

		_moveButtonHighlightTimerStartTime = Time.time;
	}

	/// <summary>
	/// True for areas opened by a world boss defeat or a summon defeat event.
	/// </summary>
	private bool IsCrackedZone()
	{
		return PersistentScene.Static.AdventureContext.UserAreaMapData.EventType == EventTriggerByType.WorldBossDefeat || 
		       PersistentScene.Static.AdventureContext.UserAreaMapData.EventType == EventTriggerByType.SummonDefeat;
	}
	
	void Start()
	{
	}

	/// <summary>
	/// Applies the last step response's stats (skipped when that index was already applied). It
	/// then releases prop assets and resets the TileHelper root, the whole-screen handler, ambient
	/// light and fog, so none of them carry into the next scene.
	/// </summary>
	void OnDestroy()
	{
		PersistentScene.Static.AudioManager.StopAmbience();

		ApplyResponseForStat(_responseForStat, _responseIndex);
		
		PropContainer.ClearAsset();
		PropContainer = null;

		TileHelper.BaseRootObject = null;
		UIHelper.UnregisterWholeScreenClickHandler();

		RenderSettings.ambientLight = Color.white;
		RenderSettings.fog = false;
	}

	/// <summary>
	/// Press handling for the move area, which separates a tap (one step) from a long press
	/// (auto-move).
	/// </summary>
	private void OnPress(bool pressed)
	{
		if(pressed)
		{
			// A press while auto-move runs only stops it. The following release then takes one
			// step, because auto-move is already off by then.
			if(PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
			{
				_autoMovePressed = false;
				PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

				return;
			}

			// Starts the long-press window; if the press is still held 500 ms later,
			// UpdateAutoMoveState turns auto-move on.
			if(!_autoMovePressed)
			{
				_autoMovePressed = true;
				_autoMovePressEndTime = DateTime.Now.AddMilliseconds(500);
			}
		}
		else
		{
			// A release inside the window is a tap and takes one step. After a long press
			// auto-move is already on, so the release does nothing more.
			_autoMovePressed = false;

			if(!PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
				OnClickMove();
		}
	}

	/// <summary>
	/// Device quality mapped to render quality; any other device value counts as High.
	/// </summary>
	public RenderQuality GetRenderQuality()
	{
		var deviceQuality = PersistentScene.GetDeviceQuality();
		switch(deviceQuality)
		{
			case PersistentScene.DeviceQuality.Low:
				return RenderQuality.Low;
			case PersistentScene.DeviceQuality.High:
				return RenderQuality.High;
		}
		return RenderQuality.High;
	}

	/// <summary>
	/// Exactly one of the two base panels is active.
	/// </summary>
	public void SetBasePanel(BasePanelType basePanelType)
	{
		BaseGameObjects.UiPanel.SetActive(basePanelType == BasePanelType.Ui);
		BaseGameObjects.EffectPanel.SetActive(basePanelType == BasePanelType.Effect);
	}

	/// <summary>
	/// Loads the area text and then, in its callback, the prop text, whose path TileHelper derives
	/// from the area path. Both files are parsed and the map built only after both have arrived.
	/// </summary>
	void RequestLoadArea(string areaFileName)
	{
		var bundleAreaPath = PersistentScene.GetCommonAssetbundlePath() + "/Area/" + areaFileName;
		var bundlePropPath = TileHelper.GetPropFilePath(bundleAreaPath);
		
		PersistentScene.Static.AssetbundleManager.LoadTextAsync(bundleAreaPath, false, false, (areaString)=>
		{
			PersistentScene.Static.AssetbundleManager.LoadTextAsync(bundlePropPath, false, false, (propText)=>
			{
				Dictionary<string, object> mapInfo;
				List<object> tileList;
				List<object> eventList;
				TileHelper.ParseArea(areaString, out tileList, out eventList);
				List<object> propList;
				List<object> pathList;
				TileHelper.ParseProp(propText, out mapInfo, out propList, out pathList);
				InitMapInfo(TileHelper.DeserializeMap(mapInfo));
				CreateMap(mapInfo, tileList, eventList, propList, pathList);
			});
		});
	}

	/// <summary>
	/// Applies map-level lighting and camera settings. A zero camera offset, a zero rotation or a
	/// non-positive FOV means the TileHelper defaults set in Awake stay. Current and target are set
	/// together, so the camera starts at the map's pose instead of easing into it.
	/// </summary>
	private void InitMapInfo(MapRootComponent mapComponent)
	{
		RenderSettings.ambientLight = mapComponent.AmbientColor;

		if(mapComponent.CameraOffset.magnitude > .0f)
		{
			_cameraDirectionFromPlayer = mapComponent.CameraOffset;
			_targetCameraPosition = _cameraDirectionFromPlayer;
			_currentCameraPosition = _cameraDirectionFromPlayer;
		}

		if(mapComponent.CameraRotation.magnitude > .0f)
		{
			_cameraRotation = mapComponent.CameraRotation;
			_targetCameraRotation = _cameraRotation;
			_currentCameraRotation = _cameraRotation;
		}

		if(mapComponent.CameraFov > .0f)
		{
			_cameraFov = mapComponent.CameraFov;
		}

		mapComponent.AdjustFog();
	}
	
	/// <summary>
	/// Builds the area, then everything that depends on it, in order: the prop culling list, hidden
	/// tiles, the distance graph, trigger event states, the avatar, the UI, the portrait, and
	/// finally the resource wait that starts the adventure. UpdateProp later loads props by
	/// distance from the list InitPropList builds.
	/// </summary>
	private void CreateMap(Dictionary<string, object> mapInfo, List<object> tileList, List<object> eventList, List<object> propList, List<object> pathList)
	{
		var propNameList = new List<string>();
		if(propList != null)
		{
			foreach(Dictionary<string, object> attrDictionary in propList)
			{
				var propName = attrDictionary["PropName"] as string;
				if(propName == null)
					continue;

				if(!propNameList.Contains(propName))
					propNameList.Add(propName);
			}
		}

		_areaInfo = TileHelper.LoadArea(mapInfo, tileList, eventList, null, pathList, PropContainer);
		
		InitPropList(propList);

		// Tiles and props are used at scale 1. Tiles are hidden and prop snapping is turned off.
		TileHelper.ScaleTileList(_areaInfo.TileList, 1.0f);
		TileHelper.HideTileList(_areaInfo.TileList);
		
		TileHelper.ScalePropList(_areaInfo.PropList, 1.0f);
		TileHelper.DisablePropSnap(_areaInfo.PropList);

		// These calls need _areaInfo. CreatePlayer only starts an asynchronous character load; its
		// callback places the avatar and loads the nearby props.
		CreateTileGraph();
		ClearEventActiveState();
		UpdateEventActiveState();
		CreatePlayer();

		UpdateUiState();
		
		BuildSpinePortrait();

		StartCoroutine(LoadResourceCoroutine());
	}

	/// <summary>
	/// Queues the post-battle speech stored by HandleEncounter, but only when the flag is set and
	/// the player returned to the area it was stored for. The encounter context is cleared in every
	/// case, so the speech can show at most once.
	/// </summary>
	private void AddPostMapEvent()
	{
		if(PersistentScene.Static.AdventureContext.ShowAdventurePostEvent && _areaId == PersistentScene.Static.AdventureContext.AdventureEncounterAreaId)
		{
			var eventProcessor = new AdventureSpeakProcessor() {EventValue = PersistentScene.Static.AdventureContext.AdventureEncounterPostEventValue};
			AddNextProcessor(eventProcessor);
			
		}

		PersistentScene.Static.AdventureContext.ShowAdventurePostEvent = false;
		PersistentScene.Static.AdventureContext.AdventureEncounterBattleId = 0;
		PersistentScene.Static.AdventureContext.AdventureEncounterPostEventValue = 0;
		PersistentScene.Static.AdventureContext.AdventureEncounterAreaId = 0;
	}

	private bool _isBossCleared;

	/// <summary>
	/// Runs on return from a battle. A lost solo boss battle in a default area shows the battle
	/// result message and stops auto-move. A win, when the avatar's target cell holds an End event,
	/// marks the boss cleared and queues the clear speech, the battle rewards (when the map reports
	/// the boss cleared) and the clear-end processor. Both battle flags are then reset so a later
	/// entry doesn't repeat this.
	/// </summary>
	private void AddBossClearEvent()
	{
		if(_areaType == AdventureAreaType.Default && PersistentScene.Static.BattleDataManager.IsSoloBossBattle && PersistentScene.Static.AdventureContext.SoloBattleResultType == BattleResultType.Lose)
		{
			var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.BATTLE_RESULT_BE_STRONGER);
			PersistentScene.Static.ShowGeneralPopup(message, null, false);
			PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
		}
		else if (PersistentScene.Static.AdventureContext.SoloBattleResultType == BattleResultType.Win)
		{
			var userAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;
			// Only the cell the avatar was heading for when the battle began is checked.
			var eventComponentList = _areaInfo.GetTileEventList(PlayerTargetPosition.CellX, PlayerTargetPosition.CellY);
			var bossEneteredEvent = eventComponentList.Find(e=>e.MapEventType == MapEventType.End);
			
			if(bossEneteredEvent != null)
			{
				_isBossCleared = true;
			
				// First speak
				if(_selectedZoneSpeakData != null && _selectedZoneSpeakData.ClearSpeakData != null)
				{
					var eventProcessor = new AdventureSpeakProcessor() {SpeakData = _selectedZoneSpeakData.ClearSpeakData};
					AddNextProcessor(eventProcessor);
				}

				if(userAreaMapData.BossCleared)
				{
					if(userAreaMapData != null)
					{
						var battleRewardProcessor = new AdventureBattleRewardProcessor() { UserAreaMapData = userAreaMapData };
						AddNextProcessor(battleRewardProcessor);
					}
				}

				var successProcessor = new AdventureClearSpeakEndProcessor() {ZoneNumber = _areaId, LevelUpInfo = userAreaMapData != null ? userAreaMapData.LevelUpInfo : null};
				AddNextProcessor(successProcessor);
			}
		}
		
		PersistentScene.Static.BattleDataManager.IsSoloBossBattle = false;
		PersistentScene.Static.AdventureContext.SoloBattleResultType = BattleResultType.None;
	}

	/// <summary>
	/// Waits for the avatar, the props and the portrait against one 10 second deadline counted from
	/// the start, so a slow avatar leaves less time for props. The emotion and item box FX then
	/// load with no deadline. Setting _resourceLoaded lets Update run processors, and only after
	/// that is the opening queued.
	/// </summary>
	private IEnumerator LoadResourceCoroutine()
	{
		var waitMaxTime = Time.time + 10.0f;

		yield return StartCoroutine(WaitForCharacterLoaded(waitMaxTime));
		yield return StartCoroutine(WaitForAllPropLoaded(waitMaxTime));
		yield return StartCoroutine(WaitForSpineLoaded(waitMaxTime));

		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(EmotionHeartName, o=>EmotionHeartResource=o));
		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(EmotionExclaimName, o=>EmotionExclaimResource=o));
		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(EmotionCommunityName, o=>EmotionCommunityResource=o));
		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(EmotionQuestionName, o=>EmotionQuestionResource=o));
		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(ItemBoxFxName, null));
		yield return StartCoroutine(FXLoader.WaitForFxLoadCoroutine(ItemBoxPopFxName, null));
		
		_resourceLoaded = true;
		
		DebugWrapper.Log("All resources are loaded");
		
		yield return StartCoroutine(StartSpeakEventCoroutine());
	}

	/// <summary>
	/// Ends when the avatar exists or the shared deadline passes; on timeout loading continues
	/// without it.
	/// </summary>
	private IEnumerator WaitForCharacterLoaded(float waitMaxTime)
	{
		while (_playerObject == null && Time.time < waitMaxTime)
			yield return null;
	}

	/// <summary>
	/// Ends when no asynchronous prop load is pending or the shared deadline passes.
	/// </summary>
	private IEnumerator WaitForAllPropLoaded(float waitMaxTime)
	{
		while (PropContainer.GetLoadPropAsyncRequestCount() > 0 && Time.time < waitMaxTime)
			yield return null;
	}
	
	/// <summary>
	/// Ends when the portrait exists or the deadline passes. BuildSpinePortraitCoroutine returns
	/// without a portrait when skin data is missing or SpineNumber is 0 or less, and then this wait
	/// lasts until the deadline.
	/// </summary>
	private IEnumerator WaitForSpineLoaded(float waitMaxTime)
	{
		while (_spinePortrait == null && Time.time < waitMaxTime)
			yield return null;
	}

	/// <summary>
	/// Once any cut scene has ended, hides the loading panel, fades in and queues the opening.
	/// Order: post-battle speech, boss clear events, first-visit speech, the EnterArea client
	/// event, the opening title, and last the portrait init processor. The queue runs strictly
	/// first in, first out.
	/// </summary>
	private IEnumerator StartSpeakEventCoroutine()
	{
		DebugWrapper.Log("Waiting for cutscene being finished");

		while(PersistentScene.Static.CutSceneProcessor.IsInProgress())
			yield return null;

		PersistentScene.Static.HideLoadingPanel();
		PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(.2f, Color.black, OnFadeOutEnd);

		// From here CanAcceptNextMoveInput can allow steps.
		_adventureStarted = true;
		
		AddPostMapEvent();
		AddBossClearEvent();
		CreateStartSpeakEvent();
		PersistentScene.Static.HandleClientEvent(ClientEventType.EnterArea, new EnterAreaEventData(){ZoneId = _areaId, IsNewMap = PersistentScene.Static.AdventureContext.IsNewMap}, null);

		AddOpeningEvent();
		
		var createSpineProcessor = new AdventureSpinePortraitInitProcessor();
		AddNextProcessor(createSpineProcessor);
	}

	private void OnFadeOutEnd()
	{
		_fadeOutEnd = true;
	}

	/// <summary>
	/// Queues the opening title only before the first step in this area (MoveCount 0 or less).
	/// Because it is non-skippable, it also blocks move input until it ends.
	/// </summary>
	private void AddOpeningEvent()
	{
		if(PersistentScene.Static.AdventureContext.UserAreaMapData != null && PersistentScene.Static.AdventureContext.UserAreaMapData.MoveCount <= 0)
		{
			if(_mapName == string.Empty)
			{
				_mapName = SmallZoneTemplateComponent.GetSmallZoneName(PersistentScene.Static.AdventureContext.UserAreaMapData, _currentZoneData);
			}

			var openingProcessor = new AdventureOpeningProcessor
			{
				MapName = _mapName,
				CanBeSkipped = false
			};
			AddNextProcessor(openingProcessor);
		}
	}

	/// <summary>
	/// Rebuilds the culling list from the raw prop attributes, skipping entries with no PropName.
	/// AlwaysVisible is false when its key is missing. Components start null and UpdateProp loads
	/// them.
	/// </summary>
	private void InitPropList(List<object> propList)
	{
		_propList.Clear();

		foreach(Dictionary<string, object> attrDictionary in propList)
		{
			var propName = attrDictionary["PropName"] as string;
			if(propName == null)
				continue;

			var position = PropComponent.ReadPosition(attrDictionary);
			var alwaysVisible = attrDictionary.ContainsKey("AlwaysVisible") && (bool)attrDictionary["AlwaysVisible"];

			var propInfo = new PropInfo();
			propInfo.Name = propName;
			propInfo.OriginalName = propName;
			propInfo.Position = position;
			propInfo.AlwaysVisible = alwaysVisible;
			propInfo.Component = null;
			propInfo.AttrDictionary = attrDictionary;
			_propList.Add(propInfo);
		}
	}

	/// <summary>
	/// Loads props near the avatar and destroys those out of range. A prop is in range when its z
	/// lies between minDistance behind and maxDistance ahead of the avatar and its straight 3D
	/// distance is also under maxDistance, so props far to the side are culled too.
	/// addedMaxDistance extends only the forward reach. AlwaysVisible props skip the test. Visible
	/// names, without duplicates, go to PropContainer.SetVisiblePropList.
	/// </summary>
	public void UpdateProp(float addedMaxDistance = 0)
	{
		// Culling ranges come from the zone data, scaled by TileSize through RateCalculator.
		var propCullBackwardRange = RateCalculator.GetValuePptt(TileHelper.TileSize, _currentZoneData.BackwardCullingRange);
		var propCullForwardRange = RateCalculator.GetValuePptt(TileHelper.TileSize, _currentZoneData.ForwardCullingRange);

		var maxDistance = TileHelper.TileSize * propCullForwardRange + addedMaxDistance;
		var minDistance = TileHelper.TileSize * propCullBackwardRange;

		if(_playerObject == null)
			return;

		var playerPosition = _playerObject.transform.position;
		var minPosition = playerPosition.z - minDistance;
		var maxPosition = playerPosition.z + maxDistance;

		var visiblePropList = new List<string>();
		
		foreach (var propInfo in _propList)
		{
			var visible = propInfo.AlwaysVisible;
			
			if(!visible)
			{
				visible = propInfo.Position.z >= minPosition && propInfo.Position.z <= maxPosition;
				visible = visible && Vector3.Distance(propInfo.Position, playerPosition) < maxDistance;
			}

			if(visible && !visiblePropList.Contains(propInfo.Name))
			{
				visiblePropList.Add(propInfo.Name);
			}

			// By operator precedence this reads (visible and not loaded) or NeedReload, so a prop
			// marked for reload is reloaded even when out of range. IsLoading keeps a second
			// request from starting while one is pending.
			if(visible && propInfo.Component == null || propInfo.NeedReload)
			{
				if(!propInfo.IsLoading)
				{
					propInfo.IsLoading = true;
					propInfo.NeedReload = false;

					var propName = propInfo.Name;
					var localPropInfo = propInfo;
					// Runs when the prefab arrives, right away in the editor or later from
					// PropContainer. An instance that is still present, such as the unbranched
					// prop before a reload, is destroyed first. The new instance then gets its
					// attributes and has its shaders reset.
					Action<GameObject> loadAction = propPrefabObject =>
					{
						if(propPrefabObject == null)
						{
							DebugWrapper.LogError("Prop not found : " + propName);
							return;
						}

						DebugWrapper.Log("Create prop " + propName + " " + localPropInfo.Position);

						if(localPropInfo.Component != null)
						{
							Destroy(localPropInfo.Component.gameObject);
							localPropInfo.Component = null;
						}

						var obj = TileHelper.CreateNewProp(propPrefabObject);

						var component = obj;
						if(component == null)
						{
							DebugWrapper.LogError("Not found: " + propPrefabObject.name);
							return;
						}

						component.SetAttribute(localPropInfo.AttrDictionary);
						localPropInfo.Component = component;
						localPropInfo.IsLoading = false;

						InitPropInfo(localPropInfo);
					};

					// In the editor without ForceBundleLoad, prefabs come straight from TileHelper
					// and the action runs synchronously; otherwise they load from bundles.
					if(Application.platform == RuntimePlatform.WindowsEditor && !PersistentScene.Static.ForceBundleLoad)
					{
						var prop = TileHelper.GetPropPrefab(propName);
						loadAction(prop);
					}
					else
					{
						PropContainer.LoadPropAsync(propInfo.Name, loadAction);
					}
				}
			} 
			else if(!visible && propInfo.Component != null)
			{
				// Out of range: the instance is destroyed and IsLoading cleared, so the prop can
				// load again when the avatar comes near.
				Destroy(propInfo.Component.gameObject);
				propInfo.Component = null;
				propInfo.IsLoading = false;
			}
		}

		PropContainer.SetVisiblePropList(visiblePropList);
	}

	/// <summary>
	/// Resets shaders on a newly created prop; does nothing when no component was created.
	/// </summary>
	private void InitPropInfo(PropInfo propInfo)
	{
		if(propInfo.Component == null)
			return;

		AssetLoader.ResetShaderOfObject(propInfo.Component.gameObject);
	}

	/// <summary>
	/// Builds the adjacency graph from every tile and marks as start the first tile of the first
	/// Start event, or cell (0,0) when there is none. _totalMapDistance is the start-to-goal
	/// distance, which UpdateProgress divides by.
	/// </summary>
	private void CreateTileGraph()
	{
		int startCellX = 0;
		int startCellY = 0;
		EventComponent[] eventComponentList = _areaInfo.GetEventByType(MapEventType.Start);
		if(eventComponentList != null && eventComponentList.Length > 0)
		{
			EventComponent eventComponent = eventComponentList[0];
			if(eventComponent.TileList.Count > 0)
			{
				TileComponent tileComponent = eventComponent.TileList[0];
				startCellX = tileComponent.CellX;
				startCellY = tileComponent.CellY;
			}
		}
		
		var tileGraph = new MapAdjacencyGraph();
		
		foreach(var component in _areaInfo.TileList)
		{
			var cellX = component.CellX;
			var cellY = component.CellY;
			var isStart = (cellX == startCellX && cellY == startCellY);
			
			tileGraph.PushNode(cellX, cellY, isStart);
		}
		
		tileGraph.Build();
		
		_mapAdjacencyGraph = tileGraph;
		
		_totalMapDistance = tileGraph.GetDistanceToGoal(tileGraph.StartNode, 0);
		
		DebugWrapper.Log("Total map distance = " + _totalMapDistance);
	}

	/// <summary>
	/// Makes the 3D camera perspective and registers it as the target camera for every billboard.
	/// </summary>
	private void InitCamera()
	{
		if(CameraObjects.Camera3D == null)
			return;

		CameraObjects.Camera3D.orthographic = false;
		// Clears the UI layer bits from the culling mask, so the 3D camera doesn't also draw UI
		// objects.
		CameraObjects.Camera3D.cullingMask &= ~PersistentScene.Static.UILayerMask;
		
		BillboardComponent.GlobalTargetCamera = CameraObjects.Camera3D;
	}

	/// <summary>
	/// Ground type 1, 2 and 3 select the hard, soft and dirt footstep lists; any other value gives
	/// none. Each non-empty name gets its own GameObject with an AudioSource that doesn't play on
	/// awake, and a coroutine loads its clip from a bundle.
	/// </summary>
	private void CreateRunSoundAudioSource()
	{
		if(_currentZoneData == null)
		{
			return;
		}

		string[] runSoundList;
		switch(_currentZoneData.GroundSfxType)
		{
			default:
				runSoundList = new string[0];
				break;
			case 1:
				runSoundList = AudioObjects.RunHardFloorSoundNames;
				break;
			case 2:
				runSoundList = AudioObjects.RunSoftFloorSoundNames;
				break;
			case 3:
				runSoundList = AudioObjects.RunDirtFloorSoundNames;
				break;
		}

		foreach(var runSound in runSoundList)
		{
			if(string.IsNullOrEmpty(runSound))
			{
				continue;
			}

			var audioSourceObject = new GameObject(runSound);
			var audioSourceRun = audioSourceObject.AddComponent<AudioSource>();
			audioSourceRun.playOnAwake = false;

			audioSourceObject.AddComponent<AudioSourceAssetBundleConverter>();
			_runSoundList.Add(audioSourceRun);

			StartCoroutine(AudioSourceAssetBundleConverter.SetClip(audioSourceRun, runSound));
		}
	}

	/// <summary>
	/// Picks the avatar's cell by priority: (0,0), then a random tile of a random Start event, then
	/// the server-saved cell, which overrides both whenever map data exists. The target cell starts
	/// out equal to it. Any previous avatar is destroyed and a new one requested. The callback
	/// finishes the setup and runs the first prop, progress and UI updates.
	/// </summary>
	private void CreatePlayer()
	{
		if(_areaInfo == null)
			return;
		
		PlayerPosition.SetPosition(0, 0);

		var startList = _areaInfo.EventList.FindAll(eventComponent => eventComponent.MapEventType == MapEventType.Start);
		if(startList.Count > 0)
		{
			var selectedIndex = PersistentScene.Static.Random.Next(startList.Count);
			var tileList = startList[selectedIndex].TileList;
			if(tileList.Count > 0)
			{
				var tileSelectedIndex = PersistentScene.Static.Random.Next(tileList.Count);
				PlayerPosition.SetPosition(tileList[tileSelectedIndex].CellX, tileList[tileSelectedIndex].CellY);
			}
		}
		
		if(PersistentScene.Static.AdventureContext.UserAreaMapData != null)
		{
			PlayerPosition.SetPosition(PersistentScene.Static.AdventureContext.UserAreaMapData.CellX, PersistentScene.Static.AdventureContext.UserAreaMapData.CellY);
		}

		PlayerTargetPosition.SetPosition(PlayerPosition.CellX, PlayerPosition.CellY);

		if (_playerObject != null)
		{
			Destroy(_playerObject.gameObject);
			_playerObject = null;
		}

		var characterLoaderColor = _currentZoneData != null ? _currentZoneData.CharacterColor : CharacterLoaderColorType.Normal;
		CharacterLoader.CreateCharacter(PersistentScene.Static.AdventureContext.AvatarSkinData, false, characterLoaderColor,
			playerObject =>
			{
				// Placed at the logical cell at height 0; SetPlayerPosition below keeps that
				// height and snaps the avatar onto the walk path.
				playerObject.transform.localScale = Vector3.one * 0.24f;
				playerObject.transform.position = PlayerPosition.GetPosition();
				_playerObject = playerObject.GetComponent<Animation>();
				PlayerComponent = _playerObject.GetComponent<AdventurePlayerComponent>();
				if (PlayerComponent == null)
					PlayerComponent = _playerObject.gameObject.AddComponent<AdventurePlayerComponent>();
				PlayerComponent.IsAdventureScene = true;
				PlayerComponent.CharacterData = PersistentScene.Static.CharacterDataManager.GetCharacterData(PersistentScene.Static.AdventureContext.AdventureCharacterIndex);
				PlayerComponent.SetRunSoundList(_runSoundList);
				PlayerComponent.SetRunEndSoundList(_runSoundList);

				if(PlayerComponent.JumpSoundSequence != null)
				{
					// Both sound sequences use the jump start and jump end sources and the first
					// footstep source, or null when the zone has no footsteps.
					PlayerComponent.JumpSoundSequence.AudioSourceList = new List<AudioSource> 
					{ 
						AudioObjects.JumpStartAudioSource,
						AudioObjects.JumpEndAudioSource,
						_runSoundList.Count > 0 ? _runSoundList[0] : null,
					};
				}
				if(PlayerComponent.RunHappySoundSequence != null)
				{
					PlayerComponent.RunHappySoundSequence.AudioSourceList = new List<AudioSource> 
					{ 
						AudioObjects.JumpStartAudioSource,
						AudioObjects.JumpEndAudioSource,
						_runSoundList.Count > 0 ? _runSoundList[0] : null,
					};
				}

				if(BlopShadowProjector != null)
				{
					// The shadow projector sits 1.4 units above the avatar as its child and uses a
					// far clip of 2.
					var projectorObject = (GameObject) Instantiate(BlopShadowProjector);
					projectorObject.transform.parent = _playerObject.gameObject.transform;
					projectorObject.transform.localPosition = new Vector3(0, 1.4f, 0);
					
					var projector = projectorObject.GetComponent<Projector>();
					if(projector != null)
					{
						// Ignores the character UI layer, which the avatar is moved onto just
						// below, so the shadow isn't projected onto the avatar itself.
						projector.ignoreLayers = 1 << PersistentScene.Static.CharacterUILayer;
						projector.farClipPlane = 2f;
					}

					PlayerComponent.ShadowProjector = projector;
				}

				// Moves the whole avatar hierarchy, projector included, onto the character UI
				// layer.
				UIHelper.ChangeLayerRecursive(playerObject, PersistentScene.Static.CharacterUILayer);

				SetPlayerPosition(PlayerTargetPosition.GetPosition());
				UpdateProp();
				// The first progress value is set without animation.
				UpdateProgress(true);
				UpdateUiState();
			});
	}

	/// <summary>
	/// Returns the zero vector while no avatar exists.
	/// </summary>
	public Vector3 GetPlayerPosition()
	{
		if(_playerObject == null)
			return Vector3.zero;
		return _playerObject.transform.position;
	}

	/// <summary>
	/// Keeps the avatar's current height, snaps the point onto the walk path with
	/// GetGroundPosition, and moves the camera at once.
	/// </summary>
	public void SetPlayerPosition(Vector3 position)
	{
		if(_playerObject == null)
			return;

		var height = _playerObject.transform.position.y;
		position.y = height;
		
		var groundPosition = GetGroundPosition(position);
		_playerObject.transform.position = groundPosition;
		
		UpdateCamera();
	}
	
	/// <summary>
	/// Projects a point onto the walk path of its cell. A path counts only when its from or to cell
	/// matches the point's cell on each axis. Within a path, the first segment whose ends lie on
	/// opposite sides of the point in the XZ plane (dot product 0 or less) is used. With no match
	/// the point comes back unchanged.
	/// </summary>
	public Vector3 GetGroundPosition(Vector3 position)
	{
		var cellX = 0;
		var cellY = 0;
		GetTileComponentByPosition(position, out cellX, out cellY);

		foreach(var pathInfo in _areaInfo.PathList)
		{
			if(pathInfo.FromTileCellX != cellX && pathInfo.ToTileCellX != cellX)
				continue;
			if(pathInfo.FromTileCellY != cellY && pathInfo.ToTileCellY != cellY)
				continue;

			for(int i = 0; i < pathInfo.PointList.Count - 1; i++)
			{
				var from = pathInfo.PointList[i];
				var to = pathInfo.PointList[i + 1];

				var v1 = position - from;
				var v2 = position - to;
				var v1_2d = new Vector3(v1.x, 0, v1.z);
				var v2_2d = new Vector3(v2.x, 0, v2.z);
				
				var dot = Vector3.Dot(v1_2d, v2_2d);
				if(dot > 0)
					continue;

				// calculate position
				var d1 = v1_2d.magnitude;
				var d2 = v2_2d.magnitude;

				// Example: segment (0,0,0)-(0,0,2) and a point at z 0.5. The vectors of z 0.5 and
				// -1.5 give a dot of -0.75, and t = 0.5/(0.5+1.5) = 0.25, so the result is
				// (0,0,0.5) with the path's own height.
				var t = d1 / (d1 + d2);
				var newPosition = Vector3.Lerp(from, to, t);
				return newPosition;
			}
		}

		return position;
	}
	
	/// <summary>
	/// Converts world x and z to cell indices with GetCellByPosition.
	/// </summary>
	public void GetTileComponentByPosition(Vector3 position, out int cellX, out int cellY)
	{
		cellX = PositionClass.GetCellByPosition(position.x);
		cellY = PositionClass.GetCellByPosition(position.z);
	}
	
	/// <summary>
	/// PropContainer is updated even while loading, so pending prop loads progress; everything else
	/// waits for _resourceLoaded. Auto state runs first, then the step walk, then the general
	/// queue. The camera is updated after the avatar's rotation so it uses this frame's pose.
	/// </summary>
	void Update()
	{
		PropContainer.Update();

		if(!_resourceLoaded)
			return;

		UpdateAutoMoveState();
		UpdateUserMoveProcessor();
		UpdateProcessor();
		UpdatePlayerRotation(Time.deltaTime);

		CheckPropOcculuded();
		UpdateOcculudedPropAlpha();

		UpdateCamera();
		UpdateUiState();
		UpdateSpinePortraitExceptions();

		// The P key plays speech event 1.
		if(Input.GetKeyDown(KeyCode.P))
			HandleSpeakEvent(1);
	}

	/// <summary>
	/// Set by ZoomInCamera, cleared by ZoomOutCamera, and overwritten each frame during the
	/// tutorial; while true, the portrait is pushed off screen every frame.
	/// </summary>
	private bool _forceSpinePortraitOff;

	/// <summary>
	/// During the tutorial, the portrait is forced off while the tutorial speech background is
	/// active. When the background is inactive and the tutorial focus mask is on, the portrait is
	/// brought back in. Any forced-off state is then applied.
	/// </summary>
	private void UpdateSpinePortraitExceptions()
	{
		if(PersistentScene.Static.TutorialProcessor.IsInTutorial)
		{
			var tutorialSpeakProcessorManager = PersistentScene.Static.TutorialPanel.GetComponent<SpeakProcessorManager>();
			if(tutorialSpeakProcessorManager != null && tutorialSpeakProcessorManager.BackgroundSprite != null)
			{
				var isBgUnactivated = tutorialSpeakProcessorManager.BackgroundSprite.gameObject.activeInHierarchy;
				_forceSpinePortraitOff = isBgUnactivated;

				if(!isBgUnactivated)
				{
					var tutorialComponent = tutorialSpeakProcessorManager.gameObject.GetComponent<TutorialComponent>();
					if(tutorialComponent != null && tutorialComponent.FocusMask != null)
					{
						var tutorialMaskExists = tutorialComponent.FocusMask.IsAdvMaskOn();
						if(tutorialMaskExists && !SpinePortraitTargetState)
						{
							SetSpinePortrait(true, true);
						}
					}
				}
			}
		}
		if(_forceSpinePortraitOff && SpinePortraitTargetState)
		{
			SetSpinePortrait(false, true);
		}
	}

	/// <summary>
	/// None means nothing pending. CheckEnable means a line is still being typed. Wait means typing
	/// finished and the line closes at _nextAutoSpeakTime.
	/// </summary>
	private enum AutoSpeakProcessType
	{
		None,
		CheckEnable,
		Wait,
	}
	
	/// <summary>
	/// With auto-move on, advances speech by itself. While text is typing the state is CheckEnable;
	/// on the first frame it isn't, a 500 ms wait starts, and when that passes a whole-screen touch
	/// is simulated. With auto-move off, it completes a long press instead: a press held past its
	/// deadline turns auto-move on.
	/// </summary>
	private void UpdateAutoMoveState()
	{
		if(PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
		{
			if(SpeakProcessorManager.IsSpeakProcessorExist())
			{
				if(SpeakProcessorManager.IsTextSpeaking())
				{
					_autoSpeakProcessing = AutoSpeakProcessType.CheckEnable;
				}
				else if(_autoSpeakProcessing == AutoSpeakProcessType.CheckEnable)
				{
					_autoSpeakProcessing = AutoSpeakProcessType.Wait;
					_nextAutoSpeakTime = DateTime.Now.AddMilliseconds(500);
				}
			}
			else
			{
				_autoSpeakProcessing = AutoSpeakProcessType.None;
			}

			if(_autoSpeakProcessing == AutoSpeakProcessType.Wait && DateTime.Now > _nextAutoSpeakTime)
			{
				_autoSpeakProcessing = AutoSpeakProcessType.None;
				SpeakProcessorManager.OnTouchWholeScreen();
			}
		}
		else
		{
			_autoSpeakProcessing = AutoSpeakProcessType.None;

			if(_autoMovePressed && DateTime.Now > _autoMovePressEndTime)
			{
				_autoMovePressed = false;
				PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(true);
			}
		}
	}

	/// <summary>
	/// Hides the portrait at once and keeps it hidden until ZoomOutCamera. With useDefault, the
	/// camera eases to the default zoomed-in pose.
	/// </summary>
	public void ZoomInCamera(bool useDefault = true)
	{
		SetSpinePortrait(false, true);
		_forceSpinePortraitOff = true;

		if(useDefault)
		{
			SetCameraDefaultZoomIn();
		}
	}

	/// <summary>
	/// Brings the portrait back at once and lifts the forced-off state. With useDefault, the camera
	/// eases back to the map's base pose.
	/// </summary>
	public void ZoomOutCamera(bool useDefault = true)
	{
		SetSpinePortrait(true, true);
		_forceSpinePortraitOff = false;

		if(useDefault)
		{
			SetCameraDefaultZoomOut();
		}
	}

	public void SetCameraDefaultZoomIn()
	{
		_targetCameraPosition = DefaultZoomInCameraPosition;
		_targetCameraRotation = DefaultZoomInCameraRotation;
	}

	/// <summary>
	/// Targets the map's base offset and rotation.
	/// </summary>
	public void SetCameraDefaultZoomOut()
	{
		_targetCameraPosition = _cameraDirectionFromPlayer;
		_targetCameraRotation = _cameraRotation;
	}

	/// <summary>
	/// The rotation target becomes the base rotation turned by angle degrees around the vertical
	/// axis; for example, a base yaw of 319 and an angle of 30 give a yaw of 349.
	/// </summary>
	public void SetCameraRotateAngle(float angle)
	{
		_targetCameraRotateAngle = angle;
		_targetCameraRotation = _cameraRotation + Vector3.up * angle;
	}

	public void SetCameraOffset(Vector3 offset)
	{
		_targetCameraOffset = offset;
	}

	/// <summary>
	/// Base offset scaled by TileSize and the container's OffsetFactor.
	/// </summary>
	private Vector3 GetCameraOffsetFromPlayer()
	{
		return _cameraDirectionFromPlayer * (TileHelper.TileSize * CameraObjects.OffsetFactor);
	}
	
	/// <summary>
	/// Eases offset and rotation toward their targets with Lerp by deltaTime, so each frame closes
	/// that share of the gap (about 1.7 percent at 60 fps), giving a slow exponential approach. The
	/// camera sits at the avatar plus the offset, and its FOV is kept at 1 degree or more.
	/// </summary>
	private void UpdateCamera()
	{
		if(CameraObjects.Camera3D == null)
			return;

		if(_playerObject == null)
			return;

		var dt = Time.deltaTime;
		_currentCameraPosition = Vector3.Lerp(_currentCameraPosition, _targetCameraPosition, dt);

		_currentCameraRotation = Vector3.Lerp(_currentCameraRotation, _targetCameraRotation, dt);
		
		CameraObjects.Camera3D.transform.position = _playerObject.transform.position + _currentCameraPosition;
		CameraObjects.Camera3D.transform.rotation = Quaternion.Euler(_currentCameraRotation);
		
		CameraObjects.Camera3D.fov = Mathf.Max(_cameraFov, 1.0f);
	}

	/// <summary>
	/// Checks and sends one step. It returns false on hard failures: no avatar or area, no tile at
	/// the target, an active obstacle there, or a full card inventory (which also shows an error
	/// popup). OnClickMove then stops auto-move. It returns true both on success and when a step is
	/// merely not possible yet, so auto-move keeps retrying on later frames.
	/// </summary>
	private bool ProcessMoveTo(int targetPlayerCellX, int targetPlayerCellY, bool isBranching)
	{
		if (_playerObject == null)
			return false;

		if (_areaInfo == null)
			return false;

		if (!CanAcceptNextMoveInput())
			return true;

		if (ProgressExist || _currentProcessor != null)
			return true;

		if (targetPlayerCellX == PlayerPosition.CellX && targetPlayerCellY == PlayerPosition.CellY)
			return true;

		var targetTile = _areaInfo.GetTile(targetPlayerCellX, targetPlayerCellY);
		if (targetTile == null)
			return false;

		var eventComponentList = _areaInfo.GetTileEventList(targetTile);
		foreach(var e in eventComponentList)
		{
			if(e.Active && e.MapEventType == MapEventType.Obstacle)
				return false;
		}

		// Moving is blocked once the owned card count reaches the table maximum.
		if(PersistentScene.Static.UserCardInfoList.GetInfoCount() >= PersistentScene.Static.CommonDataManager.CommonTableData.Card_Count_Max)
		{
			DebugWrapper.Log("card full : adventure blocked");
			var errorMessage = UtilityLocalize.GetErrorMessage(ErrorMessageKey.ACCOUNT_CARD_MAX, null);
			PersistentScene.Static.ShowErrorPopup(errorMessage, null);
			return false;
		}

		// The target is recorded before the request, because the response handling and the move
		// processor both read it.
		PlayerTargetPosition.SetPosition(targetPlayerCellX, targetPlayerCellY);

		RequestMoveToServer(isBranching);
		
		ProcessEventInClient(eventComponentList);

		return true;
	}

	/// <summary>
	/// True when any queued or running general processor can't be skipped.
	/// </summary>
	public bool HasNonSkippableProcessor()
	{
		if (_reservedProcessor.Any(e => !e.CanBeSkipped))
			return true;
		if (_currentProcessor != null && !_currentProcessor.CanBeSkipped)
			return true;

		return false;
	}

	/// <summary>
	/// Refuses move input while a request is pending, before the adventure starts, while any
	/// non-skippable processor is queued, running or waiting at the end of the current walk, once
	/// the area is completed, or while the avatar is more than 0.5 units from its logical cell,
	/// that is, still walking. UpdateUiState uses the same test to enable the move button.
	/// </summary>
	private bool CanAcceptNextMoveInput()
	{
		if(ProgressExist || !_adventureStarted)
			return false;

		if(HasNonSkippableProcessor())
			return false;

		if (_currentMoveProcessor != null && _currentMoveProcessor.OnEndMoveProcessor != null)
		{
			foreach (var processor in _currentMoveProcessor.OnEndMoveProcessor)
			{
				if (!processor.CanBeSkipped)
					return false;
			}
		}

		if (PersistentScene.Static.AdventureContext.UserAreaMapData != null && 
			PersistentScene.Static.AdventureContext.UserAreaMapData.Completed)
			return false;

		if (_playerObject)
		{
			var playerObjectPosition = _playerObject.transform.position;
			var targetPosition = PlayerPosition.GetPosition();
			var distance = Vector3.Distance(targetPosition, playerObjectPosition);
			if (distance > NextMoveInputDistance)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Switches the button's enabled look and every touch collider together; null colliders are
	/// skipped.
	/// </summary>
	public void EnableMoveButton(bool enable)
	{
		if(AdventureGameObjects.MoveButton != null)
		{
			AdventureGameObjects.MoveButton.SetButtonEnable(enable);
		}

		if(AdventureGameObjects.MoveButtonTouchBox != null)
		{
			foreach (var collider in AdventureGameObjects.MoveButtonTouchBox)
			{
				if (collider == null)
					continue;
				
				collider.SetActive(enable);
			}
		}
	}

	/// <summary>
	/// Only logs each event on the target tile; the server response drives the actual handling.
	/// </summary>
	private void ProcessEventInClient(IList<EventComponent> eventList)
	{
		foreach (var eventComponent in eventList)
		{
			DebugWrapper.Log("CLIENT EVENT : " + eventComponent.MapEventType + " : " + eventComponent.MapEventValue1);
		}
	}

	/// <summary>
	/// Progress is the share of the start-to-goal distance already covered: with a total of 20 and
	/// 5 remaining, (20-5)/20 = 0.75. With a total of 0 the ratio stays 0. The initial call sets
	/// the slider directly, and later calls animate it.
	/// </summary>
	void UpdateProgress(bool isInitial)
	{
		var ratio = 0.0f;
		if (_totalMapDistance > 0)
		{
			var currentDistance = _mapAdjacencyGraph.GetDistanceToGoal(PlayerPosition.CellX, PlayerPosition.CellY);
			
			DebugWrapper.Log("current remain distance = " + currentDistance);
			
			ratio = (float)(_totalMapDistance - currentDistance) / (float)_totalMapDistance;
		}
		var useAnim = !isInitial;
		SetProgressRatio(ratio, useAnim);
	}

	public void SetProgressRatio(float ratio, bool playAnim)
	{
		if (playAnim)
		{
			UIHelper.SetUiSliderValue(AdventureGameObjects.ProgressSlider, ratio);
		}
		else
		{
			UIHelper.SetUiSliderValueFix(AdventureGameObjects.ProgressSlider, ratio);
		}
	}

	/// <summary>
	/// Turns the avatar toward the facing direction stored in the adventure context, which the
	/// enter response sets to forward. The lerp factor is deltaTime × 10, about 0.17 of the
	/// remaining turn per frame at 60 fps; with lerp false the avatar snaps. Nothing happens when
	/// the current Euler angles equal that stored vector.
	/// </summary>
	private void UpdatePlayerRotation(float deltaTime, bool lerp = true)
	{
		if (_playerObject == null)
			return;

		var currentTargetRotation = _playerObject.transform.rotation.eulerAngles;
		if (currentTargetRotation != PersistentScene.Static.AdventureContext.UserAreaMapViewTargetPosition)
		{
			var targetRotation = Quaternion.LookRotation(PersistentScene.Static.AdventureContext.UserAreaMapViewTargetPosition);
			_playerObject.transform.rotation = lerp ? Quaternion.Lerp(_playerObject.transform.rotation, targetRotation, deltaTime * 10.0f) : targetRotation;
		}
	}
	
	/// <summary>
	/// Fades occluded props down by 1 alpha per second to the 0.15 floor (from 1 this takes 0.85
	/// seconds), and released props back up to 1, after which they leave the list. Entries whose
	/// prop was destroyed are dropped.
	/// </summary>
	private void UpdateOcculudedPropAlpha()
	{
		// Iterates a copy because entries are removed inside the loop.
		var copiedList = _occludedPropInfoList.ToArray();
		foreach (var info in copiedList)
		{
			if (info.IsOccluded)
			{
				info.CurrentAlpha -= Time.deltaTime;
				info.CurrentAlpha = Mathf.Max(info.CurrentAlpha, MinOccludedPropAlpha);
				if (info.PropComponent == null)
				{
					_occludedPropInfoList.Remove(info);
				}
				else
				{
					SetPropAlpha(info.PropComponent, info.CurrentAlpha);
				}
			}
			else
			{
				info.CurrentAlpha += Time.deltaTime;
				info.CurrentAlpha = Mathf.Min(info.CurrentAlpha, 1.0f);
				if (info.PropComponent == null)
				{
					_occludedPropInfoList.Remove(info);
				}
				else
				{
					SetPropAlpha(info.PropComponent, info.CurrentAlpha);
				}
				
				if(Mathf.Approximately(info.CurrentAlpha, 1.0f))
				{
					_occludedPropInfoList.Remove(info);
				}
			}
		}
	}

	/// <summary>
	/// Sets the alpha on every material of every child mesh, using the first of _MainColor and
	/// _Color that the material has; a material with neither is left as it is.
	/// </summary>
	private static void SetPropAlpha(PropComponent propComponent, float alpha)
	{
		string[] parameterNameList = new [] {"_MainColor", "_Color"};
		
		var childMeshRenderer = propComponent.GetComponentsInChildren<MeshRenderer>();
		foreach(var meshRenderer in childMeshRenderer)
		{
			foreach(var material in meshRenderer.materials)
			{
				foreach(var parameterName in parameterNameList)
				{
					if(material.HasProperty(parameterName))
					{
						var color = material.GetColor(parameterName);
						color.a = alpha;
						material.SetColor(parameterName, color);
						break;
					}
				}	
			}
		}
	}

	private float _lastOccludedPropCheckTime;

	/// <summary>
	/// At most every 0.2 seconds, sphere-casts from the camera to the avatar and collects, once
	/// each, the props that own a hit collider. Hit props are marked occluded, and new ones start
	/// at alpha 1. Listed props that weren't hit are marked visible again. UpdateOcculudedPropAlpha
	/// does the fading.
	/// </summary>
	private void CheckPropOcculuded()
	{
		if(_playerObject == null)
			return;

		if(CameraObjects.Camera3D == null)
			return;

		// raycast every 0.2 sec
		if (Time.time - _lastOccludedPropCheckTime < 0.2f)
			return;

		_lastOccludedPropCheckTime = Time.time;

		var start = CameraObjects.Camera3D.transform.position;
		var end = _playerObject.transform.position;
		var direction = end - start;
		var distance = direction.magnitude;
		if (Mathf.Approximately(distance, 0.0f))
			return;

		var occludedPropComponentList = new List<PropComponent>();
		
		var normalized = direction / distance;
		var radius = 0.024f;	// for very small body size collider

		var hitList = Physics.SphereCastAll(start, radius, normalized, distance);
		if (hitList != null && hitList.Length > 0)
		{
			foreach (var hit in hitList)
			{
				var occludedPropComponent = GetPropComponentFromCollider(hit.transform);
				if (occludedPropComponent != null)
				{
					if (!occludedPropComponentList.Contains(occludedPropComponent))
					{
						occludedPropComponentList.Add(occludedPropComponent);
					}
				}
			}
		}

		foreach (var occludedPropComponent in occludedPropComponentList)
		{
			var propComponent = occludedPropComponent;
			var info = _occludedPropInfoList.Find(e => e.PropComponent == propComponent);
			if (info != null)
			{
				info.IsOccluded = true;
			}
			else
			{
				_occludedPropInfoList.Add(new OccludedPropInfo()
				{
					PropComponent = propComponent,
					IsOccluded = true, 
					CurrentAlpha = 1.0f
				});
			}
		}

		foreach (var info in _occludedPropInfoList)
		{
			if (!occludedPropComponentList.Contains(info.PropComponent))
			{
				info.IsOccluded = false;
			}
		}
	}

	/// <summary>
	/// Walks up the parents of a hit collider to the first PropComponent, or returns null past the
	/// root.
	/// </summary>
	private static PropComponent GetPropComponentFromCollider(Transform transform)
	{
		if (transform == null)
			return null;

		var propComponent = transform.GetComponent<PropComponent>();
		if(propComponent != null)
			return propComponent;

		return GetPropComponentFromCollider(transform.parent);
	}

	/// <summary>
	/// Places the avatar directly, without path snapping or a camera update; OnMoveError uses it
	/// after a rejected step.
	/// </summary>
	private void FixPlayerPosition(Vector3 position)
	{
		PlayerObject.transform.position = position;
	}

	/// <summary>
	/// Sends one step to the server, with ProgressExist as its in-flight guard; both callbacks
	/// clear it. On success, the shared adventure and map data are replaced before ProcessEvent
	/// builds the step. On error, unless the scene is already being left, the avatar snaps back to
	/// the server's cell and the error code picks what follows.
	/// </summary>
	private void RequestMoveToServer(bool isBranching)
	{
		if(ProgressExist || _currentProcessor != null)
			return;

		ProgressExist = true;

		var request = new Shared.Adventure.Request() {IsBranching = isBranching};
		PersistentScene.RequestToServer<Shared.Adventure.Request, Shared.Adventure.Response>(request, (response)=>
		{
			ProgressExist = false;

			PersistentScene.Static.AdventureContext.UserAdventureData.UpdateAdventureDataSub(response.AdventureData);
			PersistentScene.Static.AdventureContext.UserAreaMapData = response.AreaMapData;
			
			ProcessEvent(response);
		}, (response) =>
		{
			ProgressExist = false;

			if(!SceneMoveExist)
			{
				// Snaps back to the cell in the response, or to the current logical cell when the
				// response has none.
				OnMoveError(response.AreaMapData);

				// Already hands the response's battle host info to BattleDataManager.
				// SceneMoveExist stays set unless one of its error callbacks resets it, stops
				// auto-move and shows the message.
				if (response.ErrorCode == Shared.Adventure.ErrorCode.Already)
				{
					SceneMoveExist = true;
					PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(
						response.BattleHostInfo, PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true, 
						(errorResponse) =>
						{
							SceneMoveExist = false;
							PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
							var errorMessage = UtilityLocalize.GetErrorMessage(errorResponse.MessageKey, errorResponse.MessageArg);
							PersistentScene.Static.ShowErrorPopup(errorMessage, null);
						},
						(errorResponse) =>
						{
							SceneMoveExist = false;
							PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
							var errorMessage = UtilityLocalize.GetErrorMessage(errorResponse.MessageKey, errorResponse.MessageArg);
							PersistentScene.Static.ShowErrorPopup(errorMessage, null);
						});
				}
				else if (response.ErrorCode == Shared.Adventure.ErrorCode.Reload)
				{
					// Reload shows the message and then moves to the area list; Refresh flags a
					// card list refresh and then moves to the home scene.
					SceneMoveExist = true;
					var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(errorMessage,
						() => PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, null, true, true));
				}
				else if (response.ErrorCode == Shared.Adventure.ErrorCode.Refresh)
				{
					SceneMoveExist = true;
					PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;
					var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(errorMessage, ()=>PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false));
				}
				else
				{
					// Any other code stops auto-move and shows the message; NotEnoughSp also ends
					// up here.
					PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
					var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(errorMessage, null);
				}

				// For NotEnoughSp, the SP stat is also refreshed from the response.
				if(response.ErrorCode == Shared.Adventure.ErrorCode.NotEnoughSp && response.Sp != null)
				{
					PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Sp);
				}
			}
		}, PersistentScene.RequestToServerArgs.HideErrorPanel | PersistentScene.RequestToServerArgs.HandleMissionManually);
	}

	/// <summary>
	/// Brings the logical cell, the avatar and the target cell back to the server's cell, or to the
	/// current one when the response carries none.
	/// </summary>
	private void OnMoveError(Shared.DataClass.UserAreaMapData areaMapData)
	{
		if(areaMapData != null)
		{
			PlayerPosition.SetPosition(areaMapData.CellX, areaMapData.CellY);
		}
		FixPlayerPosition(PlayerPosition.GetPosition());
		PlayerTargetPosition.SetPosition(PlayerPosition.CellX, PlayerPosition.CellY);
	}

	/// <summary>
	/// Runs a hand-made response through ProcessEvent. Missing map data is created, and Exp and
	/// Money are copied from the account, so applying its stats leaves those unchanged.
	/// </summary>
	public void ProcessEventForTest(Shared.Adventure.Response response)
	{
		DebugWrapper.Log("Test processing : " + response.MapEvenType);

		if(response.AreaMapData == null)
			response.AreaMapData = new UserAreaMapData();
		
		response.AreaMapData.Exp = PersistentScene.Static.AccountInfo.Exp;
		response.AreaMapData.Money = PersistentScene.Static.AccountInfo.Money;

		ProcessEvent(response);
	}

	/// <summary>
	/// Turns one step response into a walk plus event processors. Inventory changes apply at once;
	/// effects go into two lists run when the walk starts and when it ends, both handed to a new
	/// AdventureUserMoveProcessor. Start list order: pre-event speech, reward (here when
	/// branching), handler items, post-event speech unless deferred, clear speech, and the
	/// non-branching reward last. End list order: level-up effect, handler items, deferred
	/// post-event speech, clear processor.
	/// </summary>
	private void ProcessEvent(Shared.Adventure.Response response)
	{
		var go = true;
		
		HideAllEventPanel();

		var eventType = response.MapEvenType;
		var eventValue = response.MapEvenValue;
		var preEventValue = response.PreEventValue;
		var postEventValue = response.PostEventValue;
		var completed = response.AreaMapData.Completed;

		Log.D("Advance result : " + eventType + " value=" + eventValue);

		var onStartMoveEventList = new List<AdventureProcessor>();
		var onEndMoveEventList = new List<AdventureProcessor>();

		// The counter ties the reward processors to this response, and ApplyResponseForStat
		// applies each index at most once.
		_responseForStat = response;
		_responseIndex++;
		var responseIndex = _responseIndex;

		if(response.AreaMapData.ClearCardData != null)
		{
			foreach (var userCardInfo in response.AreaMapData.ClearCardData)
			{
				PersistentScene.Static.UserCardInfoList.AddInfo(userCardInfo);
			}
		}
		if (response.AreaMapData.ClearItemData != null)
		{
			foreach (var userItemData in response.AreaMapData.ClearItemData)
			{
				PersistentScene.Static.UserItemInfoList.AddInfo(userItemData);
			}
		}

		if (preEventValue > 0)
		{
			var eventProcessor = new AdventureSpeakProcessor() {EventValue = preEventValue};
			onStartMoveEventList.Add(eventProcessor);
		}
		
		if(response.IsBranching)
		{
			var rewardProcessor = new AdventureBasicRewardProcessor() {Response = response, ResponseIndex = responseIndex};
			onStartMoveEventList.Add(rewardProcessor);
		}

		// The level-up effect is queued only when the area isn't also completed; in that case the
		// clear processor gets the level-up info instead. Level-up reward cards and items go into
		// inventory right away.
		var isLevelUp = response.AreaMapData.IsLevelUp();
		if(isLevelUp)
		{
			if(!completed)
			{
				var levelUpEffectProcessor = new AdventureLevelUpEffectProcessor()
				{
					PlayerComponent = PlayerComponent, 
					CanBeSkipped = false,
					LevelUpInfo = response.AreaMapData != null ? response.AreaMapData.LevelUpInfo : null
				};
				onEndMoveEventList.Add(levelUpEffectProcessor);
			}
			
			var userRewardInfo = response.AreaMapData.LevelUpInfo.UserRewardInfo;
			if (userRewardInfo != null)
			{
				if ((userRewardInfo.AddedCardInfos != null && userRewardInfo.AddedCardInfos.Length > 0) ||
				    (userRewardInfo.AddedItemDatas != null && userRewardInfo.AddedItemDatas.Length > 0))
				{
					if (userRewardInfo.AddedCardInfos != null)
					{
						foreach (var userCardInfo in userRewardInfo.AddedCardInfos)
						{
							PersistentScene.Static.UserCardInfoList.AddInfo(userCardInfo);
						}
					}
					if (userRewardInfo.AddedItemDatas != null)
					{
						foreach (var userItemData in userRewardInfo.AddedItemDatas)
						{
							PersistentScene.Static.UserItemInfoList.AddInfo(userItemData);
						}
					}
				}
			}
		}

		// The face-change flags apply to one event only; the handlers below set them.
		CallFaceChangeToBoxContext = false;
		CallFaceChangeToWornContext = false;

		// Encounter and End clear processAddExtraSpeak because they show the post-event speech
		// elsewhere. waitEndEventInAutoMove makes the walk hold auto-move until its end events
		// finish, and moves the post-event speech to the end list. showExtraSpeak is false only
		// when a Speak event had nothing to play, which skips the emotion effect.
		var processAddExtraSpeak = true;
		var waitEndEventInAutoMove = false;
		var showExtraSpeak = true;
		switch(eventType)
		{
			case MapEventType.RecoverSp:
				HandleRecoverSp(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			case MapEventType.GetMoney:
				HandleGetMoney(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			case MapEventType.GetExp:
				HandleGetExp(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			case MapEventType.GetEventPoint:
				HandleGetEventPoint(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			// A battle follows, so SceneMoveExist stops auto steps and later step error handling.
			case MapEventType.EncounterMonster:				
				SceneMoveExist = true;
				waitEndEventInAutoMove = true;
				HandleEncounter(eventValue, postEventValue, onStartMoveEventList, ref processAddExtraSpeak);
				break;
			case MapEventType.MeetPlayer:
				HandleMeetPlayer(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			case MapEventType.GetCard:
				HandleGetCard(eventValue, onStartMoveEventList, onEndMoveEventList, out waitEndEventInAutoMove);
				break;
			case MapEventType.GetItem:
			case MapEventType.GetItemRandom:
				HandleGetItem(eventValue, onStartMoveEventList, onEndMoveEventList, out waitEndEventInAutoMove);
				break;
			case MapEventType.End:
				SceneMoveExist = true;
				waitEndEventInAutoMove = true;
				HandleEnd(eventValue, onStartMoveEventList, ref processAddExtraSpeak);
				break;
			case MapEventType.Speak:
				bool success = HandleSpeak(eventValue, onStartMoveEventList);
				// go is always true, so this keeps the handler's result.
				showExtraSpeak = success == go;
				break;
			case MapEventType.RandomBranch:
				waitEndEventInAutoMove = true;
				HandleRandomBranch(eventValue, onStartMoveEventList, onEndMoveEventList);
				break;
			case MapEventType.GetPiece:
				HandleGetPiece(eventValue, onStartMoveEventList, onEndMoveEventList, out waitEndEventInAutoMove);
				break;
		}

		if (processAddExtraSpeak && postEventValue > 0)
		{
			if (waitEndEventInAutoMove)
			{
				var eventProcessor = new AdventureSpeakProcessor() {EventValue = postEventValue};
				onEndMoveEventList.Add(eventProcessor);
			}
			else
			{
				var eventProcessor = new AdventureSpeakProcessor() {EventValue = postEventValue};
				onStartMoveEventList.Add(eventProcessor);
			}
		}

		//클리어 출력 부분
		if(completed)
		{
			// A completed area adds its clear speech, after a 1 second delay, to the walk start
			// and the clear-end processor to the walk end.
			DebugWrapper.Log("Completed");

			if(_selectedZoneSpeakData != null)
			{
				var eventProcessor = new AdventureSpeakProcessor() {SpeakData = _selectedZoneSpeakData.ClearSpeakData, StartDelay = 1.0f};
				onStartMoveEventList.Add(eventProcessor);
			}

			var successProcessor = new AdventureClearSpeakEndProcessor() {ZoneNumber = _areaId, LevelUpInfo = response.AreaMapData.LevelUpInfo};
			onEndMoveEventList.Add(successProcessor);
		}

		if(!response.IsBranching)
		{
				var rewardProcessor = new AdventureBasicRewardProcessor() {Response = response, ResponseIndex = responseIndex};
				onStartMoveEventList.Add(rewardProcessor);
		}

		onStartMoveEventList.ForEach(e => e.Scene = this);
		onEndMoveEventList.ForEach(e => e.Scene = this);

		// For an encounter, or an End during a solo boss battle, the logical cell becomes the
		// requested target instead of the server's cell.
		if(eventType == MapEventType.EncounterMonster || 
		   eventType == MapEventType.End && PersistentScene.Static.BattleDataManager.IsSoloBossBattle)
		{
			PlayerPosition.SetPosition(PlayerTargetPosition.CellX, PlayerTargetPosition.CellY);    // 적에게 닿을 때 캐릭터는 목표 위치 까지만 이동함
		}
		else
		{
			PlayerPosition.SetPosition(response.AreaMapData.CellX, response.AreaMapData.CellY);
		}

		// RemoveEventCell is set for every event type except an encounter.
		AddNextUserMoveProcessor(new AdventureUserMoveProcessor()
		{
			Scene = this,
			Speed = AvatarGameObjects.SpeedFactor,
			TargetPosition = PlayerTargetPosition.Clone(),
			RemoveEventCell = eventType != MapEventType.EncounterMonster,
			IsBranching = response.IsBranching,
			NextEventType = eventType,
			WaitEndMoveProcessorInAutoMoving = waitEndEventInAutoMove,
			OnStartMoveProcessor = onStartMoveEventList,
			OnEndMoveProcessor = onEndMoveEventList,
			IsLevelUp = isLevelUp
		});

		// The emotion effect runs as its own coroutine beside both queues, delayed by
		// ZoomInCameraDistanceRatio, which is 0.7.
		if (showExtraSpeak)
		{
			var emotionProcessor = new AdventureEmotionProcessor
			{
				Scene = this,
				NextEventType = eventType,
				ShowDelay = ZoomInCameraDistanceRatio
			};
			StartCoroutine(emotionProcessor.Process());
		}

		if (!DisableProgressUpdate)
		{
			UpdateProgress(false);
		}

		if (response.IsBranching)
		{
			DebugWrapper.Log("BRANCHING!!!");
		}
	}

	/// <summary>
	/// Applies a response's stats once per index: once index 3 is applied, later calls with 3 or
	/// less return at once. Only the index check and its update happen under the lock. A level-up
	/// sets the level stats; otherwise SP is set when present. Exp, Money and missions follow.
	/// CardCount is set to 0 on every call that passes the check, even with a null response.
	/// </summary>
	public void ApplyResponseForStat(Shared.Adventure.Response response, int responseIndex)
	{
		lock (_applyResponseLock)
		{
			if (responseIndex <= _applyedResponseIndex)
				return;
			_applyedResponseIndex = responseIndex;
		}

		if(response != null)
		{
			if(response.AreaMapData.IsLevelUp())
			{
				PersistentScene.Static.SetLevelUpStat(response.AreaMapData.LevelUpInfo);
			}
			else if(response.Sp != null)
			{
				PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Sp);
			}

			PersistentScene.Static.SetStat(StatType.Exp, response.AreaMapData.Exp);
			PersistentScene.Static.SetStat(StatType.Money, response.AreaMapData.Money);
			
			PersistentScene.Static.HandleMission(response);
		}

		PersistentScene.Static.SetStat(StatType.CardCount, 0);
	}

	/// <summary>
	/// Shared setup for small pickups. The walk starts with the given animation (RunHappy by
	/// default) after 0.8 seconds without waiting for it to end, and ends with an effect processor
	/// at effectDistance. Effect height is 0.12, or 0 for Jump. Callers attach OnCollideProcessor
	/// to the returned processor.
	/// </summary>
	private AdventureEventRecoverEffectProcessor AddDefaultRecoverEffectProcessors(List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList, 
	                                                                               string untouchedEffectName, string touchedEffectName, string animName = "RunHappy", float effectDistance = 0.45f)
	{
		onStartMoveEventList.Add(new AdventureAnimationProcessor() {AnimName = animName, WaitAnimEnd = false, DelayTime = 0.8f});
		var effectHeight = 0.12f;
		if(animName == "Jump")
		{
			effectHeight = 0.0f;
		}
		var effectProcessor = new AdventureEventRecoverEffectProcessor(this, untouchedEffectName, touchedEffectName, TileHelper.TileSize);
		effectProcessor.EffectHeight = effectHeight;
		effectProcessor.EffectDistance = effectDistance;
		effectProcessor.InitEffectObject();
		onEndMoveEventList.Add(effectProcessor);

		return effectProcessor;
	}

	/// <summary>
	/// The first piece of its item (count 0 before adding) gets the box-open sequence and a piece
	/// processor. A completed set also passes the removed pieces' data to AddInfo and, when a
	/// reward card id and card info exist, queues the card. Later copies get the plain pickup
	/// effect. Inventory is updated before the item lookup, so an unknown item is still added but
	/// shows nothing.
	/// </summary>
	private void HandleGetPiece(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList, out bool waitEndEventInAutoMove)
	{
		waitEndEventInAutoMove = false;
		
		AdventureGetPieceData adventureGetPieceData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out adventureGetPieceData, true))
		{
			var pieceItem = adventureGetPieceData.PieceItemData;
			var firstTime = PersistentScene.Static.UserItemInfoList.GetItemCount(pieceItem.Number) <= 0;
			PersistentScene.Static.UserItemInfoList.AddInfo(pieceItem);

			var itemData = PersistentScene.Static.ItemDataManager.GetItemData(pieceItem.Number);
			if(itemData == null)
				return;

			if(firstTime)
			{
				CallFaceChangeToBoxContext = true;
				waitEndEventInAutoMove = true;
				var itemProcessor = new AdventureEventItemProcessor() {PlayerAnimName = "BoxOpen"};
				itemProcessor.CreateItem(PlayerTargetPosition.GetPosition());
				onEndMoveEventList.Add(itemProcessor);
				
				var pieceData = PersistentScene.Static.PieceDataManager.GetPieceData(adventureGetPieceData.PieceId);

				// Counts the user's pieces after the new piece was added, for the piece panel.
				var userPieceCountDictionary = AreaListScene.GetUserPieceCount(pieceData);
				
				var pieceProcessor = new AdventureEventGetPieceProcessor
				{
					PieceId = adventureGetPieceData.PieceId, 
					ItemId = pieceItem.Number, 
					CompleteCard = adventureGetPieceData.AllPiecesExist, 
					UserPieceCountDictionary = userPieceCountDictionary,
					EventToRaiseAfter = ClientEventType.GetPiece
				};
				onEndMoveEventList.Add(pieceProcessor);

				UIHelper.SetUiLabelText(ItemPanelGameObjects.PieceNameLabel, itemData.Name);
				
				if(adventureGetPieceData.AllPiecesExist)
				{	// remove pieces
					foreach(var removedPiece in adventureGetPieceData.RemovedPieceItemData)
					{
						PersistentScene.Static.UserItemInfoList.AddInfo(removedPiece);
					}
					
					var reward = adventureGetPieceData.RewardCardInfo;
					var reawardCardId = adventureGetPieceData.RewardCardId;
					if(reawardCardId > 0 && reward != null)
					{
						PersistentScene.Static.UserCardInfoList.AddInfo(reward);
						
						var cardData = PersistentScene.Static.CardDataManager.GetCardData(reward.CardNumber);
						var cardName = cardData != null ? cardData.GetFullName() : string.Empty;
						
						var cardProcessor = new AdventureEventCardProcessor() {UserCardInfo = reward, ShowCardAnimation = false, EventToRaiseAfter = ClientEventType.CompletePiece };
						onEndMoveEventList.Add(cardProcessor);
					}
				}
			}
			else
			{
				var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Wh", "FX/Rz_ExpGet", "RunHappy");
				effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() {TimeDelay = 0.3f, EventToRaiseAfter = ClientEventType.GetPiece};
			}
		}
	}

	/// <summary>
	/// After 1 second shows the branch panel for the popup id and zooms in; at the end of the walk
	/// it plays Select and waits 0.5 seconds. The delegate, animation and wait are non-skippable,
	/// so move input stays blocked until they finish. The prop ahead is swapped for its branching
	/// variant right away.
	/// </summary>
	private void HandleRandomBranch(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		AdventureRandomBranchData subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			onStartMoveEventList.Add(new AdventureDelegateProcessor{Delay = 1.0f, CanBeSkipped = false, OnAction = () => 
			{
				SetBranchPanel(subData.PopupId);
			}});
			onStartMoveEventList.Add(new AdventureZoomPlayerProcessor{DelayTime = .5f, EnableSpinePortrait = false, IsZoomIn = true});
			onEndMoveEventList.Add(new AdventureAnimationProcessor(){AnimName = "Select", CanBeSkipped = false, WaitAnimEnd = false});
			onEndMoveEventList.Add(new AdventureWaitProcessor{CanBeSkipped = false, WaitTime = .5f});
			ChangePropForBranching(PlayerTargetPosition.GetPosition());
		}
	}

	/// <summary>
	/// Reads EventValue from the JSON (MiniJSON gives numbers as long) and queues that speech with
	/// a 1 second delay only when the zone has a non-empty entry for it. Returns whether it queued
	/// one.
	/// </summary>
	private bool HandleSpeak(string eventValueJson, List<AdventureProcessor> onStartMoveEventList)
	{
		var jsonDic = MiniJSON.Json.Deserialize(eventValueJson) as System.Collections.IDictionary;
		if(jsonDic != null)
		{
			var speakId = (int)(long)jsonDic["EventValue"];

			SpeakData[] speakData = null;
			if(_selectedZoneSpeakData != null && _selectedZoneSpeakData.EventZoneSpeakDataDictionary.TryGetValue(speakId, out speakData) && speakData.Length > 0)
			{
				var eventProcessor = new AdventureSpeakProcessor() {EventValue = speakId, StartDelay = 1.0f};
				onStartMoveEventList.Add(eventProcessor);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Decides whether this is a first-time pickup. Worn items and summon stones count when none
	/// was owned before; other types never count, except BoxOpen items, which always do. First-time
	/// items open a box between a zoom-in and a zoom-out, and worn items and summon stones add a
	/// panel processor. Other pickups get the plain effect, and a worn item raises GetWornCard
	/// after the collision.
	/// </summary>
	private void HandleGetItem(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList, out bool waitEndEventInAutoMove)
	{
		waitEndEventInAutoMove = false;

		RewardItemData subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			var itemData = PersistentScene.Static.ItemDataManager.GetItemData(subData.Number);
			if(itemData != null)
			{
				if(itemData.ItemType == ItemType.Worn)
					CallFaceChangeToWornContext = true;

				var firstTime = PersistentScene.Static.UserItemInfoList.GetItemCount(subData.Number) <= 0;
				if((itemData.ItemType != ItemType.Worn && itemData.ItemType != ItemType.SummonStone))
					firstTime = false;
				if(itemData.ItemType == ItemType.BoxOpen)
					firstTime = true;

				PersistentScene.Static.UserItemInfoList.AddInfo(subData);

				//처음 얻는거같은유물을 상자에서 얻으면 
				if(firstTime)
				{
				    waitEndEventInAutoMove = true;
				    CallFaceChangeToBoxContext = true;

					//소환석이거나 초월 유물로 아이템 박스 대신 표시하는 소환석 또는 초월 유물 카드 연출
					if(itemData.ItemType == ItemType.Worn || itemData.ItemType == ItemType.SummonStone)
					{
						var itemProcessor = new AdventureEventItemProcessor() {PlayerAnimName = "BoxOpen"};
						itemProcessor.CreateItem(PlayerTargetPosition.GetPosition());

						onEndMoveEventList.Add(new AdventureZoomPlayerProcessor{EnableSpinePortrait = false, IsZoomIn = true});
						onEndMoveEventList.Add(itemProcessor);
						onEndMoveEventList.Add(new AdventureZoomPlayerProcessor{EnableSpinePortrait = true, IsZoomIn = false});

						if(itemData.ItemType == ItemType.Worn)
						{
							var decorator = new WornCardDecorator(itemData);
							// A worn card with no faction is shown as Progress.
							var faction = (int)decorator.GetFaction();
							if(faction == (int)Faction.None) 
							{
								faction = (int)Faction.Progress;
							}
							var itemProcessor2 = new AdventureEventGetWornCardProcessor() {WordCardName = itemData.Name, Faction = faction};
							onEndMoveEventList.Add(itemProcessor2);
						}
						else
						{
							var itemProcessor2 = new AdventureEventGetSummonStoneProcessor() {SummonStoneName = itemData.Name};
							onEndMoveEventList.Add(itemProcessor2);
						}
					}
					else
					{
						var itemProcessor = new AdventureEventItemProcessor() {PlayerAnimName = "BoxOpen"};
						itemProcessor.CreateItem(PlayerTargetPosition.GetPosition());
						onEndMoveEventList.Add(new AdventureZoomPlayerProcessor{EnableSpinePortrait = false, IsZoomIn = true});
						onEndMoveEventList.Add(itemProcessor);
						onEndMoveEventList.Add(new AdventureZoomPlayerProcessor{EnableSpinePortrait = true, IsZoomIn = false});
					}
				}
				else
				{
					var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Wh", "FX/Rz_ExpGet", "RunHappy");
		    		effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() {TimeDelay = 0.3f, 
						EventToRaiseAfter = itemData.ItemType == ItemType.Worn ? ClientEventType.GetWornCard : ClientEventType.None};
				}
			}
		}
	}

	/// <summary>
	/// Ownership is checked before adding. A card number already owned gets the pickup effect; a
	/// new one gets the box-open sequence and card display, and holds auto-move until they finish.
	/// </summary>
	private void HandleGetCard(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList, out bool waitEndEventInAutoMove)
	{
		waitEndEventInAutoMove = false;

		UserCardInfo subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			var sameCardExist = PersistentScene.Static.UserCardInfoList.CheckInfoExistByCardNumber(subData.CardNumber);
			
			PersistentScene.Static.UserCardInfoList.AddInfo(subData);

			var cardData = PersistentScene.Static.CardDataManager.GetCardData(subData.CardNumber);
			if(cardData != null)
			{
				if(sameCardExist)
				{
					var cardName = cardData.GetFullName();

					var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Wh", "FX/Rz_ExpGet", "RunHappy");
					effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() {TimeDelay = 0.3f, EventToRaiseAfter = ClientEventType.GetCard};
				}
				else
				{
				    waitEndEventInAutoMove = true;
				    CallFaceChangeToBoxContext = true;
					var itemProcessor = new AdventureEventItemProcessor() {PlayerAnimName = "BoxOpen"};
					itemProcessor.CreateItem(PlayerTargetPosition.GetPosition());
					onEndMoveEventList.Add(itemProcessor);
					
					var cardProcessor = new AdventureEventCardProcessor() {UserCardInfo = subData, ShowCardAnimation = false, EventToRaiseAfter = ClientEventType.GetCard };
					onEndMoveEventList.Add(cardProcessor);
				}
			}
		}
	}

	/// <summary>
	/// Queues the FP gain and the friend meeting, keeps the friend for the panel buttons, and
	/// updates the FP stat at once. Invalid data, or data with no friend info, hides the friend
	/// panel.
	/// </summary>
	private void HandleMeetPlayer(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		
		AdventureFriendData subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			onStartMoveEventList.Add(new AdventureEventRecoverProcessor() {Value = (int)subData.Fp, IncValue = subData.AddedFp, Type = StatType.Fp});
			_friendInfo = subData.FriendInfo;
			PersistentScene.Static.SetStat(StatType.Fp, subData.Fp);
			
			onStartMoveEventList.Add(new AdventureMeetFriendProcessor(){FriendInfo = _friendInfo, DelayTime = 0.5f});
		}
		else
		{	// invalid data
			_friendInfo = null;
		}

		if(_friendInfo == null)
		{
			ShowFriendPanel(false);
		}
	}

	/// <summary>
	/// Syncs battle data and queues an encounter effect processor that disables both anchors. A
	/// post-event speech is saved in the context with this area and the battle id, so
	/// AddPostMapEvent can show it on return; showPostEvent is cleared so ProcessEvent doesn't
	/// queue it now. PropContainer drops invisible props first.
	/// </summary>
	private void HandleEncounter(string eventValueJson, int postEventValue, List<AdventureProcessor> onStartMoveEventList, ref bool showPostEvent)
	{
		BattleDataTransfer subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(subData);
			
			if(postEventValue > 0)
			{
				PersistentScene.Static.AdventureContext.AdventureEncounterAreaId = _areaId;
				PersistentScene.Static.AdventureContext.AdventureEncounterBattleId = subData.BattleData.BattleId;
				PersistentScene.Static.AdventureContext.AdventureEncounterPostEventValue = postEventValue;
				PersistentScene.Static.AdventureContext.ShowAdventurePostEvent = false; // we don't want to show post event on the adventure scene. it will be shown on return from battle 
				PersistentScene.Static.AdventureContext.SoloBattleResultType = BattleResultType.None;
			}
			showPostEvent = false; 

			PropContainer.RemoveInvisibleProp();

			var encounterEffectProcessor = new AdventureEncounterEffectProcessor() {BackToCurrentScene = true, DelayTime = 1.0f};
			encounterEffectProcessor.DisableGameObjectList.Add(CameraObjects.AnchorUi.gameObject);
			encounterEffectProcessor.DisableGameObjectList.Add(CameraObjects.Anchor3D.gameObject);

			onStartMoveEventList.Add(encounterEffectProcessor);
		}
	}

	/// <summary>
	/// Like an encounter, but flagged as a solo boss battle and with the encounter context cleared;
	/// AddBossClearEvent handles the result on return.
	/// </summary>
	private void HandleEnd(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, ref bool showPostEvent)
	{
		BattleDataTransfer subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(subData);
			PersistentScene.Static.BattleDataManager.IsSoloBossBattle = true;

			PersistentScene.Static.AdventureContext.AdventureEncounterAreaId = 0;
			PersistentScene.Static.AdventureContext.AdventureEncounterBattleId = 0;
			PersistentScene.Static.AdventureContext.AdventureEncounterPostEventValue = 0;
			PersistentScene.Static.AdventureContext.ShowAdventurePostEvent = false;
			PersistentScene.Static.AdventureContext.SoloBattleResultType = BattleResultType.None;

			showPostEvent = false;

			var encounterEffectProcessor = new AdventureEncounterEffectProcessor() {BackToCurrentScene = true, DelayTime = 1.0f};
			encounterEffectProcessor.DisableGameObjectList.Add(CameraObjects.AnchorUi.gameObject);
			encounterEffectProcessor.DisableGameObjectList.Add(CameraObjects.Anchor3D.gameObject);

			onStartMoveEventList.Add(encounterEffectProcessor);
		}
	}

	/// <summary>
	/// A zero event value adds nothing; otherwise the pickup effect raises the event point stat on
	/// collision.
	/// </summary>
	private void HandleGetEventPoint(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		EventStatUp subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			if(subData.GetEventValue() == 0)
				return;

			var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Wh", "FX/Rz_ExpGet", "RunHappy");
			effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() {Value = (int)subData.FinalValue, IncValue = subData.GetEventValue(), Type = StatType.EventPoint, TimeDelay = 0.3f};
		}

	}
	
	/// <summary>
	/// A zero event value adds nothing. The hurdle effect is FX/Rz_Hurdle unless the zone names its
	/// own. The avatar jumps with an effect distance of 0.5, and the portrait face changes at once
	/// instead of through a processor.
	/// </summary>
	private void HandleGetExp(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		EventStatUp subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			if(subData.GetEventValue() == 0)
				return;

			var effectName = "FX/Rz_Hurdle";
			if(_currentZoneData != null && !string.IsNullOrEmpty(_currentZoneData.HurdleEffectName))
				effectName = string.Format("FX/{0}", _currentZoneData.HurdleEffectName);

			// 경험치 획득 퍼블 요청 (face spine change)
			SetSpinePortraitFace(AvatarAdventureEventType.ExpBonus);
			DebugWrapper.Log("FACE CALL BY [HandleGetExp]");

			var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, effectName, string.Empty, "Jump", 0.50f);
			effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor()
			{
				Value = (int) subData.FinalValue, 
				IncValue = subData.GetEventValue(), 
				GainBaseValue = subData.AddedValue, 
				GainBonusValue = subData.AddedBonusValue, 
				Type = StatType.Exp, 
				TimeDelay = 0.3f
			};
		}
	}

	/// <summary>
	/// Skipped when AddedValue is 0; otherwise the gold pickup effect raises the money stat on
	/// collision.
	/// </summary>
	private void HandleGetMoney(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		EventStatUp subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			if(subData.AddedValue == 0)
				return;

			var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Gold", "FX/Rz_GoldGet", "RunHappy");
			effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() 
			{
				Value = (int)subData.FinalValue, 
				IncValue = subData.GetEventValue(), 
				GainBaseValue = subData.AddedValue, 
				GainBonusValue = subData.AddedBonusValue, 
				Type = StatType.Money, 
				TimeDelay = 0.3f
			};
		}
	}

	/// <summary>
	/// Skipped when AddedValue is 0; otherwise the SP pickup effect raises the current SP stat on
	/// collision.
	/// </summary>
	private void HandleRecoverSp(string eventValueJson, List<AdventureProcessor> onStartMoveEventList, List<AdventureProcessor> onEndMoveEventList)
	{
		EventStatUp subData;
		if(JsonDeserializer.ParseJsonObject(eventValueJson, out subData, true))
		{
			if(subData.AddedValue == 0)
				return;

			var effectProcessor = AddDefaultRecoverEffectProcessors(onStartMoveEventList, onEndMoveEventList, "FX/Rz_Sign_Sp", "FX/Rz_SpGet", "RunHappy");
			effectProcessor.OnCollideProcessor = new AdventureEventRecoverProcessor() {Value = (int)subData.FinalValue, IncValue = subData.GetEventValue(), Type = StatType.CurrentSp, TimeDelay = 0.3f};
		}

	}

	/// <summary>
	/// Finds the prop half a tile ahead (+z) of a point, matching within 0.1 units.
	/// </summary>
	private PropInfo GetPropOnPosition(Vector3 position)
	{
		var checkPropPosition = position + PositionClass.GetNormalMoveDirection() * TileHelper.TileSize * 0.5f;
		var propInfo = _propList.Find(e => Vector3.Distance(e.Position, checkPropPosition) < 0.1f);
		return propInfo;
	}

	/// <summary>
	/// Replaces the last two characters of the prop name: "RoadXY" becomes "Road_C_DOWN" when that
	/// prefab exists, in the editor prefabs or the bundle container, and "Road_C" otherwise.
	/// IsDownwardBranching records which variant was used, and NeedReload makes UpdateProp load it.
	/// </summary>
	public void ChangePropForBranching(Vector3 position)
	{
		var propInfo = GetPropOnPosition(position);
		if (propInfo == null)
			return;

		var originalPropName = propInfo.Name;

		var branchingPropName = originalPropName.Substring(0, originalPropName.Length - 2) + "_C_DOWN";
		var existBranchingPropPrefab = false;
		if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor && !PersistentScene.Static.ForceBundleLoad)
		{
			existBranchingPropPrefab = TileHelper.GetPropPrefab(branchingPropName) != null;
		}
		else
		{
			existBranchingPropPrefab = PropContainer.IsPropExist(branchingPropName);
		}

		if (existBranchingPropPrefab)
		{
			DebugWrapper.Log("Change prop from " + originalPropName + " to " + branchingPropName + " (" + position + ")");
			propInfo.Name = branchingPropName;
			propInfo.NeedReload = true;
			
			PersistentScene.Static.AdventureContext.IsDownwardBranching = true;
		}
		else
		{
			var sameSelectedPath = originalPropName.Substring(0, originalPropName.Length - 2) + "_C";
			DebugWrapper.Log("Change prop from " + originalPropName + " to " + sameSelectedPath + " (" + position + ")");
			propInfo.Name = sameSelectedPath;
			propInfo.NeedReload = true;

			PersistentScene.Static.AdventureContext.IsDownwardBranching = false;
		}
	}

	/// <summary>
	/// Puts the prop ahead back to its original name and reloads it.
	/// </summary>
	public void RestoreChangedPropForBranching(Vector3 position)
	{
		var propInfo = GetPropOnPosition(position);
		if (propInfo == null)
			return;

		propInfo.Name = propInfo.OriginalName;
		propInfo.NeedReload = true;
	}

	/// <summary>
	/// Closes every event panel, and the friend panel with its buttons.
	/// </summary>
	public void HideAllEventPanel()
	{
		HideBranchButton();
		HidePiecePanel();
		HideWornCardPanel();
		HideSummonStonePanel();
		HideCompletePanel();
		ShowFriendPanel(false);
	}

	public void HideBranchButton()
	{
		UIHelper.EnableGameObject(SelectRouteObjects.Panel, false);
	}

	/// <summary>
	/// Disables the move button and shows the route panel. "{value}" in the popup text and the SP
	/// cost label both take the zone's first popup argument, or 0 when there is none.
	/// </summary>
	public void SetBranchPanel(int popupId)
	{
		EnableMoveButton(false);

		UIHelper.EnableGameObject(SelectRouteObjects.Panel, true);
		var popupData = PersistentScene.Static.PopupDataManager.GetPopupData(popupId);
		if(popupData != null)
		{
			var message = popupData.Content;
			var spDamageValue = 0;
			if(_currentZoneData != null && _currentZoneData.PopupArgs != null && _currentZoneData.PopupArgs.Length > 0)
			{
				spDamageValue = _currentZoneData.PopupArgs[0];
			}
			message = message.Replace("{value}", spDamageValue.ToString());
			UIHelper.SetUiLabelText(SelectRouteObjects.DescriptionLabel, message);
			
			message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_USE_SP, 
				"value", spDamageValue);
			UIHelper.SetUiLabelText(SelectRouteObjects.SpCostLabel, message);
		}
	}

	/// <summary>
	/// Queues the non-skippable first-visit speech and clears IsNewMap, so it plays once per new
	/// map.
	/// </summary>
	private void CreateStartSpeakEvent()
	{
		if(_selectedZoneSpeakData == null || _selectedZoneSpeakData.StartSpeakData == null)
			return;
		

		if(!PersistentScene.Static.AdventureContext.IsNewMap)
			return;

		var eventProcessor = new AdventureSpeakProcessor() {Scene = this, SpeakData = _selectedZoneSpeakData.StartSpeakData, CanBeSkipped = false};
		AddNextProcessor(eventProcessor);

		PersistentScene.Static.AdventureContext.IsNewMap = false;
	}

	/// <summary>
	/// Fills the completion panel. With a next zone, its button is shown but disabled; otherwise
	/// the move button is shown but disabled. The reward thumbnail shows the first non-null item,
	/// or cards when there is no item. Exp is always shown; event points when above 0, money
	/// otherwise. showReviewPanel is true for a review-required zone when no review reward time is
	/// recorded.
	/// </summary>
	public void PrepareCompletePanel(bool nextZoneExist, out bool rewardExist, out bool showReviewPanel)
	{
		rewardExist = false;

		var userAreaMapData = PersistentScene.Static.AdventureContext.UserAreaMapData;
		
		UIHelper.EnableGameObject(CompleteObjects.RewardPanel, false);
		UIHelper.EnableGameObject(CompleteObjects.ExpObject.RootPanel, false);
		UIHelper.EnableGameObject(CompleteObjects.PointObject.RootPanel, false);

		if(nextZoneExist)
		{
			UIHelper.EnableGameObject(CompleteObjects.NextZoneButton, true);
			UIHelper.EnableGameObject(AdventureGameObjects.MoveButton, false);
			CompleteObjects.NextZoneButton.SetButtonEnable(false);
		}
		else
		{
			UIHelper.EnableGameObject(AdventureGameObjects.MoveButton, true);
			UIHelper.EnableGameObject(CompleteObjects.NextZoneButton, false);
			EnableMoveButton(false);
		}

		var itemRewardExist = false;
		if(userAreaMapData.ClearItemData != null)
		{
			foreach (var clearItemData in userAreaMapData.ClearItemData)
			{
				if (clearItemData == null)
					continue;

				var itemData = PersistentScene.Static.ItemDataManager.GetItemData(clearItemData.Number);
				PersistentScene.Static.BuildItemImage(itemData, Vector3.one * CompleteObjects.RewardItemSize, CompleteObjects.RewardThumbPosition.transform);

				UIHelper.SetUiLabelText(CompleteObjects.RewardTitleLabel, 
					UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_ITEM));

				if(CompleteObjects.RewardNameDynamicLabel != null)
				{
					CompleteObjects.RewardNameDynamicLabel.text = itemData.Name;
					CompleteObjects.RewardNameDynamicLabel.StartRolling();
				}

				UIHelper.SetUiLabelText(CompleteObjects.RewardItemCountLabel, clearItemData.Count);

				UIHelper.EnableGameObject(CompleteObjects.RewardThumbPosition, true);
				UIHelper.EnableGameObject(CompleteObjects.RewardItemCountPanel, true);
				UIHelper.EnableGameObject(CompleteObjects.RewardCardCountPanel, false);

				itemRewardExist = true;

				break;
			}
		}

		var cardRewardExist = false;
		if(userAreaMapData.ClearCardData != null && !itemRewardExist)
		{
			var cardCount = 0;
			var cardNumber = 0;

			// Counts the first card as 1 and each card equal to the one before as one more; a new
			// card number keeps the count and builds its thumbnail. So [A,A] gives 2 and shows the
			// count panel, [A,B] gives 1 and hides it, and [A,A,B] gives 2.
			foreach (var clearCardData in userAreaMapData.ClearCardData)
			{
				if (clearCardData == null)
					continue;

				if (cardNumber == clearCardData.CardNumber)
				{
					cardCount++;
					continue;
				}

				if (cardCount == 0)
				{
					cardCount++;
				}
				
				cardNumber = clearCardData.CardNumber;

				var cardData = PersistentScene.Static.CardDataManager.GetCardData(clearCardData.CardNumber);

				var thumbInfo = new BuildCardInfo(clearCardData, cardData, Vector3.one * CompleteObjects.RewardCardSize, 
					CompleteObjects.RewardThumbPosition.transform);
				PersistentScene.Static.BuildCardThumbnailImage(thumbInfo);

				UIHelper.SetUiLabelText(CompleteObjects.RewardTitleLabel, 
					UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_CARD));
				if(CompleteObjects.RewardNameDynamicLabel != null)
				{
					CompleteObjects.RewardNameDynamicLabel.text = cardData.GivenName;
					CompleteObjects.RewardNameDynamicLabel.StartRolling();
				}

				UIHelper.EnableGameObject(CompleteObjects.RewardThumbPosition, true);
				cardRewardExist = true;
			}

			UIHelper.EnableGameObject(CompleteObjects.RewardItemCountPanel, false);

			if(cardCount > 1)
			{
				UIHelper.SetUiLabelText(CompleteObjects.RewardCardCountLabel, cardCount);
				UIHelper.EnableGameObject(CompleteObjects.RewardCardCountPanel, true);
			}
			else
			{
				UIHelper.EnableGameObject(CompleteObjects.RewardCardCountPanel, false);
			}
		}

		if(cardRewardExist || itemRewardExist)
		{
			rewardExist = true;
		}

		// exp, event, money
		CompleteObjects.ExpObject.SetUILabel(userAreaMapData.ClearExp, userAreaMapData.ClearBonusExp);

		var hasEventPoint = userAreaMapData.ClearEventPoint > 0;
		if(hasEventPoint)
		{
			UIHelper.SetUiLabelText(CompleteObjects.PointObject.TitleLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_EVENT));
			UIHelper.SetUiLabelText(CompleteObjects.PointObject.NormalValueLabel, userAreaMapData.ClearEventPoint);
		}
		else
		{
			UIHelper.SetUiLabelText(CompleteObjects.PointObject.TitleLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_REWARD_GET_MONEY));
			CompleteObjects.PointObject.SetUILabel(userAreaMapData.ClearMoney, userAreaMapData.ClearBonusMoney);
		}
		
		UIHelper.EnableGameObject(CompleteObjects.Panel, true);
		showReviewPanel = userAreaMapData.IsReviewRequiredZone() && (PersistentScene.Static.AccountInfo.ReviewRewardTime == 0);
	}
	
	/// <summary>
	/// Plays the zone speech for an event value. With no such speech, onEnd runs at once. Otherwise
	/// auto-move stops, the speech goes to SpeakProcessorManager, and the portrait hides when there
	/// is at least one line.
	/// </summary>
	public void HandleSpeakEvent(int eventValue, SpeakProcessor.EndDelegate onEnd = null)
	{
		if(_selectedZoneSpeakData == null || !_selectedZoneSpeakData.EventZoneSpeakDataDictionary.ContainsKey(eventValue))
		{
			if(onEnd != null)
				onEnd();
			
			return;
		}

		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

		var speakData = _selectedZoneSpeakData.EventZoneSpeakDataDictionary[eventValue];
		speakData = ClientZoneSpeakDataManager.InitSpeakData(SpeakProcessorManager, speakData, true);
		SpeakProcessorManager.AddSpeakData(speakData, onEnd);
		
		if(speakData != null && speakData.Length > 0)
		{
			SetSpinePortrait(false, true);
		}
	}

	/// <summary>
	/// Deactivates every trigger event (non-zero id) and clears its objects, so
	/// UpdateEventActiveState starts from a known state.
	/// </summary>
	private void ClearEventActiveState()
	{
		foreach (var eventComponent in _areaInfo.EventList)
		{
			if (eventComponent.EventId != 0)
			{
				eventComponent.Active = false;
				eventComponent.ClearEventObject();
			}
		}

		_activeEventList.Clear();
	}

	/// <summary>
	/// Creates the objects of an event that became active, or clears those of one that became
	/// inactive. _activeEventList makes both actions happen once per change.
	/// </summary>
	private void UpdateEventActiveState(int eventId)
	{
		var eventComponent = _areaInfo.GetEvent(eventId);
		if (eventComponent != null)
		{
			if (eventComponent.Active)
			{
				if (!_activeEventList.Contains(eventId))
				{
					_activeEventList.Add(eventId);
					eventComponent.InitEventObject();
					DebugWrapper.Log("ACTIVE EVENT : " + eventComponent.EventId);
				}
			}
			else
			{
				if (_activeEventList.Contains(eventId))
				{
					_activeEventList.Remove(eventId);
					eventComponent.ClearEventObject();
					DebugWrapper.Log("DEACTIVE EVENT : " + eventComponent.EventId);
				}
			}
		}
	}

	/// <summary>
	/// Brings each trigger event's Active flag in line with the context's active trigger list;
	/// events with id 0 are left alone.
	/// </summary>
	private void UpdateEventActiveState()
	{
		var activeTriggerEventList = PersistentScene.Static.AdventureContext.ActiveTriggerEventList;
		foreach (var eventComponent in _areaInfo.EventList)
		{
			if (eventComponent.EventId != 0)			
			{
				var newActive = activeTriggerEventList.Contains(eventComponent.EventId);
				if (eventComponent.Active != newActive)
				{
					eventComponent.Active = newActive;
					UpdateEventActiveState(eventComponent.EventId);
				}
			}
		}
	}

	/// <summary>
	/// Converts a tile index to a cell and removes that tile's event.
	/// </summary>
	public void RemoveEventCell(int tileIndex)
	{
		if(_areaInfo != null)
		{
			int cellX, cellY;
			AreaMapCalculator.GetTileCell(tileIndex, out cellX, out cellY);
			_areaInfo.RemoveEventFromTile(cellX, cellY);
		}
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Swaps prop materials for cheaper ones. The terrain shader is kept; lightmap shaders get
	/// their low variants, with _Diffuse and _Lightmap copied and a grey tint of 135/255. Anything
	/// else becomes unlit, taking its texture from mainTexture, then _Diffuse, Base, _Base and
	/// _MainTex in that order. The whole list is assigned at the end.
	/// </summary>
	private void ConvertToLowMaterial(PropInfo propInfo)
	{
		if(propInfo.Component == null)
			return;

		MeshRenderer[] meshRenderers = propInfo.Component.GetComponentsInChildren<MeshRenderer>();
		if(meshRenderers != null && meshRenderers.Length > 0)
		{
			foreach(MeshRenderer mesh in meshRenderers)
			{
				List<Material> targetMaterial = new List<Material>();
				foreach(Material mat in mesh.materials)
				{
					if(mat.shader.name == "IO_BG_TerrainDiffuse")
					{
						targetMaterial.Add(mat);
						continue;
					}

					if(MaterialObjects.LightMap && MaterialObjects.LightMap.shader.name == mat.shader.name)
					{
						Texture diffuseTexture = mat.GetTexture("_Diffuse");
						Texture lightmapTexture = mat.GetTexture("_Lightmap");
						Material lowMaterial = new Material(MaterialObjects.Low_LightMap);
						lowMaterial.SetTexture("_MainTex", diffuseTexture);
						lowMaterial.SetTexture("_LightMap", lightmapTexture);
						lowMaterial.color = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1.0f);
						mesh.material = lowMaterial;
						targetMaterial.Add(lowMaterial);
					}
					else if(MaterialObjects.LightMapTransparent && MaterialObjects.LightMapTransparent.shader.name == mat.shader.name)
					{
						Texture diffuseTexture = mat.GetTexture("_Diffuse");
						Texture lightmapTexture = mat.GetTexture("_Lightmap");
						Material lowMaterial = new Material(MaterialObjects.Low_LightMapTransparent);
						lowMaterial.SetTexture("_MainTex", diffuseTexture);
						lowMaterial.SetTexture("_LightMap", lightmapTexture);
						lowMaterial.color = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1.0f);
						mesh.material = lowMaterial;
						targetMaterial.Add(lowMaterial);
					}
					else
					{
						Texture diffuseTexture = mat.mainTexture;
						
						if(diffuseTexture == null && mat.HasProperty("_Diffuse"))
							diffuseTexture = mat.GetTexture("_Diffuse");
						if(diffuseTexture == null && mat.HasProperty("Base"))
							diffuseTexture = mat.GetTexture("Base");
						if(diffuseTexture == null && mat.HasProperty("_Base"))
							diffuseTexture = mat.GetTexture("_Base");
						if(diffuseTexture == null && mat.HasProperty("_MainTex"))
							diffuseTexture = mat.GetTexture("_MainTex");
						
						Material lowMaterial = new Material(MaterialObjects.UnlitTexture);
						lowMaterial.SetTexture("_MainTex", diffuseTexture);
						mesh.material = lowMaterial;
						targetMaterial.Add(lowMaterial);
					}
				}
				mesh.materials = targetMaterial.ToArray();
			}
		}
	}

	/// <summary>
	/// Asks the running processor to stop and turns auto-move off.
	/// </summary>
	private void OnClickProcessStop()
	{
		if (_currentProcessor != null)
			_currentProcessor.StopRequest = true;

		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
	}

	/// <summary>
	/// One step forward, one cell along y. It is ignored during a long press, before loading ends,
	/// and while speech or a cut scene runs. A hard failure from ProcessMoveTo turns auto-move off.
	/// </summary>
	private void OnClickMove(bool isBranching = false)
	{
		if(_autoMovePressed)
			return;
		if(!_resourceLoaded)
			return;
		if(SpeakProcessorManager.IsSpeakProcessorExist())
			return;
		if(PersistentScene.Static.CutSceneProcessor.IsInProgress())
			return;

		var nextPosition = PlayerPosition.GetNextPosition();

		// process event from server request and change position after response arrived
		if (!ProcessMoveTo(nextPosition.CellX, nextPosition.CellY, isBranching))
		{
			PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
		}
	}

	private void OnButtonStopAuto()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
	}

	/// <summary>
	/// Taking the branch stops auto-move before stepping with the branching flag.
	/// </summary>
	private void OnBranchBranch()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
		OnClickMove(true);
	}

	/// <summary>
	/// Going forward is a normal step, so auto-move stays as it was.
	/// </summary>
	private void OnBranchForward()
	{
		OnClickMove();
	}

	/// <summary>
	/// Once the scene is ready, fades out, moves to the area list, and fades in there.
	/// </summary>
	public override void OnClickBack()
	{
		if(!IsSceneReady())
			return;

		PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(0.2f, Color.black, () => 
			PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, 
				() => PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black, null), false, false));
	}

	/// <summary>
	/// Opens the summon scene only while the summon stone panel is showing.
	/// </summary>
	private void OnClickSummonScene()
	{
		if(ItemPanelGameObjects.SummonStonePanel.gameObject.activeInHierarchy)
		{
			PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeBattleSummon, true, null, true, true);
		}
	}

	private void OnClickConfirmSummonStoneButton()
	{
		HideSummonStonePanel();
	}

	/// <summary>
	/// Opens the recovery list only while the worn card panel is showing.
	/// </summary>
	private void OnClickRecoverScene()
	{
		if(ItemPanelGameObjects.WornCardPanel.gameObject.activeInHierarchy)
		{
			PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecoveryList, true, null, true, true);
		}
	}
	
	private void OnClickConfirmWornCardButton()
	{
		HideWornCardPanel();
	}

	/// <summary>
	/// Hiding the panel also drops the friend and the card image object. The back button is
	/// disabled while the panel is shown.
	/// </summary>
	public void ShowFriendPanel(bool bShow)
	{
		UIHelper.EnableGameObject(FriendGameObjects.FriendInfoPanel, bShow);
		if(!bShow)
		{
			FriendCardImageObject = null;
			_friendInfo = null;
		}
		ShowRequestFriendButton(bShow);
		ShowRequestBattleButton(bShow);

		BaseMenuTemplateComponent.SetUseBackButton(!bShow);
	}

	/// <summary>
	/// The friend request button stays hidden for someone already on the friend list.
	/// </summary>
	public void ShowRequestFriendButton(bool bShow)
	{
		if(_friendInfo != null && PersistentScene.Static.FriendInfoList.GetInfo(_friendInfo.LoginId) != null)
			bShow = false;
		
		UIHelper.EnableGameObject(FriendGameObjects.RequestFriendButton, bShow);
	}

	public void ShowRequestBattleButton(bool bShow)
	{
		// this button function is removed currently
		UIHelper.EnableGameObject(FriendGameObjects.RequestBattleButton, false);
	}
	
	/// <summary>
	/// Stops auto-move; without a friend it just closes the panel.
	/// </summary>
	private void OnClickRequestFriend()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

		if(_friendInfo == null)
		{
			ShowFriendPanel(false);
			return;
		}

		FriendScene.SendFriendRequest(_friendInfo.LoginId, ProcessRequestFriendSuccess, ProcessRequestFriendError);
	}

	/// <summary>
	/// Hides the request button, confirms with a popup, then fades the panel out after 0.5 seconds
	/// over 0.5 seconds.
	/// </summary>
	private void ProcessRequestFriendSuccess(Shared.FriendRequest.Response response, FriendTemplateComponent friendTemplate)
	{
		ShowRequestFriendButton(false);

		var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.FRIEND_REQUEST_SENT, "nickname", response.FriendInfo.NickName);
		PersistentScene.Static.ShowGeneralPopup(message, null, false);

		StartCoroutine(YieldShowFriendPanel(false, 0.5f, 0.5f));
	}

	private void ProcessRequestFriendError(Shared.FriendRequest.Response response)
	{
		var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
		PersistentScene.Static.ShowErrorPopup(errorMessage, null);
	}

	/// <summary>
	/// Stops auto-move and opens the user info scene for the met friend.
	/// </summary>
	private void OnClickViewUserInfo()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

		if(_friendInfo == null)
			return;

		PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo = true;
		PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.LoginId = _friendInfo.LoginId;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeUserInfo, true, null, true, true);
	}

	/// <summary>
	/// Shows the panel, waits for the delay, then fades every child panel's alpha in or out. When
	/// hiding, alpha goes back to 1 before the panel is disabled, so the next show starts opaque.
	/// </summary>
	private IEnumerator YieldShowFriendPanel(bool enable, float delay, float fadeDuration)
	{
		if(FriendGameObjects.FriendInfoPanel == null)
			yield break;

		UIHelper.EnableGameObject(FriendGameObjects.FriendInfoPanel, true);

		var panels = FriendGameObjects.FriendInfoPanel.GetComponentsInChildren<UIPanel>();
		if(panels != null)
		{
			// wait
			ClientNormalTimeManager waitTimer = new ClientNormalTimeManager(delay);

			while(waitTimer.CheckProcessNotEnd())
				yield return null;

			// panel alpha
			ClientNormalTimeManager fadeTimer = new ClientNormalTimeManager(fadeDuration);

			while(fadeTimer.CheckProcessNotEnd())
			{
				var currentAlpha = enable ? fadeTimer.GetDeltaTimeRatio() : 1.0f - fadeTimer.GetDeltaTimeRatio();
				foreach (var panel in panels)
				{
					if (panel == null)
						continue;
					panel.alpha = currentAlpha;
				}
				yield return null;
			}

			if(!enable)
			{
				foreach (var panel in panels)
				{
					if (panel == null)
						continue;
				    panel.alpha = 1.0f;
				}
			}
		}

		UIHelper.EnableGameObject(FriendGameObjects.FriendInfoPanel, enable);
	}

	/// <summary>
	/// Stops auto-move and shows the not-implemented message.
	/// </summary>
	private void OnClickRequestBattle()
	{
		PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
		PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.NOT_YET_IMPELMENTED), null);
	}
	
	/// <summary>
	/// Tapping the friend card stops the running processor and auto-move.
	/// </summary>
	public void RegisterFriendCardEvent()
	{
		UIHelper.RegisterUIButtonHandler(FriendCardImageObject, gameObject, OnClickProcessStop);
	}

	/// <summary>
	/// Fades the camera-attached black overlay from clear to opaque.
	/// </summary>
	public void BeginFadeOut(float duration)
	{
		StopCoroutine("BeginFadeCoroutine");
		StartCoroutine(BeginFadeCoroutine(duration, 0.0f, 1.0f));
	}

	public void BeginFadeIn(float duration)
	{
		StopCoroutine("BeginFadeCoroutine");
		StartCoroutine(BeginFadeCoroutine(duration, 1.0f, 0.0f));
	}

	/// <summary>
	/// Creates the overlay on first use: a 2×2 black texture on an object parented to the camera,
	/// 1.01 × the near plane in front of it, on the camera's layer and scaled by 10. It then lerps
	/// alpha over the duration and ends exactly on toAlpha.
	/// </summary>
	private IEnumerator BeginFadeCoroutine(float duration, float fromAlpha, float toAlpha)
	{
		var timeManager = new ClientNormalTimeManager(0);

		if(_fadeUITexture == null)
		{
			var fadeObject = new GameObject("Fade");

			fadeObject.transform.parent = CameraObjects.Camera3D.transform;
			fadeObject.transform.localRotation = Quaternion.identity;
			fadeObject.transform.localPosition = Vector3.forward * (CameraObjects.Camera3D.near * 1.01f);
			fadeObject.transform.localScale = Vector3.one * 10.0f;
			fadeObject.layer = CameraObjects.Camera3D.gameObject.layer;

			var texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			texture.SetPixels(new[] { Color.black, Color.black, Color.black, Color.black });
			texture.Apply();

			var material = new Material(MaterialObjects.UnlitTransparentColored);
			material.mainTexture = texture;

			_fadeUITexture = fadeObject.AddComponent<UITexture>();
			_fadeUITexture.material = material;
			_fadeUITexture.alpha = 0.0f;
		}

		timeManager.SetEndTime(duration);
		while(timeManager.CheckProcessNotEnd())
		{
			var ratio = Mathf.Clamp01(timeManager.GetDeltaTime() / duration);
			var alpha = Mathf.Lerp(fromAlpha, toAlpha, ratio);
			_fadeUITexture.alpha = alpha;
			yield return null;
		}
		_fadeUITexture.alpha = toAlpha;

		yield return null;
	}

	/// <summary>
	/// Enables the move button only when a step would be accepted and auto-move is off; while it is
	/// disabled the idle timer keeps restarting. Base UI input is enabled only when both the
	/// running walk and the running processor allow it.
	/// </summary>
	private void UpdateUiState()
	{
		var enable = CanAcceptNextMoveInput() && !PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
		EnableMoveButton(enable);
		if(!enable)
		{
			_moveButtonHighlightTimerStartTime = Time.time;
		}

		if(BaseMenuTemplateComponent != null)
		{
			var uiInputEnabled = true;
			if (_currentMoveProcessor != null)
				uiInputEnabled = uiInputEnabled && _currentMoveProcessor.CanAcceptBaseUiInput;
			if (_currentProcessor != null)
				uiInputEnabled = uiInputEnabled && _currentProcessor.CanAcceptBaseUiInput;

			if(uiInputEnabled != _baseUiInputEnabled)
			{
				_baseUiInputEnabled = uiInputEnabled;
				SetBaseUiEnabled(_baseUiInputEnabled);
			}
		}

		var autoProcessEnabled = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
		AdventureGameObjects.AutoMoveButton.SetButtonEnable(autoProcessEnabled);
		
		// Countdown text: 125 seconds left gives minute 2 and sec 5, "2 min 5 s"; 120 drops the
		// seconds; 45 shows only seconds. When the time runs out, the label turns grey and shows
		// the expired text once.
		if(_endTimeMs > 0)
		{
			var time = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs) - DateTime.Now;
			var second = (int)time.TotalSeconds;
			var expired = second < 0;
			if(_expired != expired)
			{
				_expired = expired;
				
				if(!_expired)
				{
					UIHelper.SetUiWidgetColor(AdventureGameObjects.LimitTimeLabel, Color.white);
				}
				else
				{
					UIHelper.SetUiWidgetColor(AdventureGameObjects.LimitTimeLabel, Color.gray);
					UIHelper.SetUiLabelText(AdventureGameObjects.LimitTimeLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_EXPIRED));
				}
			}

			if(!_expired)
			{
				var minute = second / 60;
				var sec = second % 60;

				var timeLeftMsg = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_LEFT_TIME) + " ";
				if(minute > 0)
				{
					timeLeftMsg += minute + UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_MINUTE) + " ";
					if(sec > 0)
						timeLeftMsg = timeLeftMsg + sec + UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_SECOND);
				}
				else
				{
					timeLeftMsg = timeLeftMsg + sec + UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.TIME_SECOND);
				}

				UIHelper.SetUiLabelText(AdventureGameObjects.LimitTimeLabel, timeLeftMsg);
			}
		}

		// A pulse starts after more than MoveButtonMaxIdleTime seconds with the button usable and
		// no pulse running.
		var moveButtonHighlightIdleTime = Time.time - _moveButtonHighlightTimerStartTime;
		if(moveButtonHighlightIdleTime > MoveButtonMaxIdleTime && !_isMoveButtonAnimating)
		{
			StartCoroutine(AnimateMoveButtonHighlightCoroutine());
		}
	}

	/// <summary>
	/// Switches the base menu, its back button and the deck button's collider together.
	/// </summary>
	private void SetBaseUiEnabled(bool enableUi)
	{
		BaseMenuTemplateComponent.SetUiEnable(enableUi);
		BaseMenuTemplateComponent.SetUseBackButton(enableUi);

		UIHelper.EnableUiCollider(DeckChangeButton, enableUi);
	}

	/// <summary>
	/// Waits for a whole-screen tap after minTime. Taps during minTime are discarded, because the
	/// flag is cleared afterwards. The wait also ends when maxTime passes or auto-move turns on.
	/// The handler is removed only if it is still this scene's.
	/// </summary>
	public IEnumerator WaitAndReceiveClickCoroutine(float minTime, float maxTime)
	{
		UIHelper.RegisterWholeScreenClickHandler(gameObject, OnReceiveWholeScreenClick);
		UIHelper.SetWholeScreenClickSound(UIHelper.ClickSoundType.Ok);
		yield return new WaitForSeconds(minTime);

		_wholeScreenClicked = false;
		var timeManager = new ClientNormalTimeManager(maxTime);
		while(!_wholeScreenClicked && timeManager.CheckProcessNotEnd() && !PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
			yield return null;

		if(UIHelper.GetWholeScreenClickTargetObject() == gameObject)
		{
			UIHelper.UnregisterWholeScreenClickHandler();
			UIHelper.SetWholeScreenClickSound(UIHelper.ClickSoundType.Idle);
		}
	}

	private bool _wholeScreenClicked;
	private void OnReceiveWholeScreenClick()
	{
		_wholeScreenClicked = true;
	}

	/// <summary>
	/// Ends a pending WaitAndReceiveClickCoroutine as if the screen was tapped.
	/// </summary>
	public void StopWaitingWholeScreenTouch()
	{
		OnReceiveWholeScreenClick();
	}

	/// <summary>
	/// Updates the running processor and, once it ends, takes the next one. When the queue is empty
	/// right after one ended, the portrait is moved to the visibility last requested.
	/// </summary>
	private void UpdateProcessor()
	{
		var processorCleared = false;
		if(_currentProcessor != null)
		{
			_currentProcessor.Update();
			if(_currentProcessor.IsEnd())
			{
				processorCleared = true;
				_currentProcessor = null;
			}

		}

		if(_currentProcessor == null)
		{
			var nextProcessor = GetNextProcessor();
			if(nextProcessor != null)
			{
				_currentProcessor = nextProcessor;
			}
			else if(processorCleared)
			{
				RefreshSpinePortraitPosition();
			}
		}
	}
	
	/// <summary>
	/// Takes the oldest queued processor under the queue lock, or returns null.
	/// </summary>
	private AdventureProcessor GetNextProcessor()
	{
		AdventureProcessor processor = null;
		lock (_reservedProcessor)
		{
			if (_reservedProcessor.Count > 0)
			{
				processor = _reservedProcessor[0];
				_reservedProcessor.RemoveAt(0);
			}
		}
		return processor;
	}

	/// <summary>
	/// Adds to the end of the queue, or to the front when addToFirst is set, and binds the
	/// processor to this scene.
	/// </summary>
	public void AddNextProcessor(AdventureProcessor processor, bool addToFirst = false)
	{
		processor.Scene = this;
		lock (_reservedProcessor)
		{
			if (addToFirst)
				_reservedProcessor.Insert(0, processor);
			else
				_reservedProcessor.Add(processor);
		}
	}

	/// <summary>
	/// Same as the single version; a list added to the front keeps its own order.
	/// </summary>
	public void AddNextProcessor(List<AdventureProcessor> processorList, bool addToFirst = false)
	{
		processorList.ForEach(e => e.Scene = this);
		lock (_reservedProcessor)
		{
			if (addToFirst)
				_reservedProcessor.InsertRange(0, processorList);
			else
				_reservedProcessor.AddRange(processorList);
		}
	}
	
	public bool HasNextProcessor()
	{
		return _reservedProcessor.Count > 0;
	}

	public bool HasReservedProcessorOfType(Type type)
	{
		return _reservedProcessor.Any(e => e.GetType() == type);
	}
	
	/// <summary>
	/// Runs only after completion; the button's collider is disabled first so a second tap can't
	/// repeat the LeaveArea event and scene move.
	/// </summary>
	private void OnClickComplete()
	{
		if(!IsComplete)
			return;
		
		UIHelper.EnableUiCollider(CompleteObjects.CompleteButton.ButtonEnable, false);

		PersistentScene.Static.HandleClientEvent(ClientEventType.LeaveArea, new LeaveAreaEventData() {ZoneId = _areaId}, 
			() => PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, 
				() => PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black, null), false, false));
	}

	/// <summary>
	/// On success, stores the map data, resets the facing to forward, sets the area number, applies
	/// SP and cash values that are present (cash below 0 is not applied) and replaces the trigger
	/// list only when the response has one. Re-entering a known map first shows a popup, and its
	/// confirm continues. A custom move action replaces the default scene switch, and a custom
	/// error action replaces ProcessErrorOnAreaEnter.
	/// </summary>
	private static void RequestEnterArea(Shared.AreaEnter.Request request, Action<Shared.AreaEnter.Response> customMoveAction = null, 
		Action<Shared.AreaEnter.Response> customErrorAction = null)
	{
		PersistentScene.RequestToServer<Shared.AreaEnter.Request, Shared.AreaEnter.Response>(request, (response)=> 
		{
			_lastAdventureResponseTime = Time.time;

			var adventureContext = PersistentScene.Static.AdventureContext;
			var userAreaMapData = response.UserAreaMapData;
				
			adventureContext.UserAreaMapData = userAreaMapData;
			adventureContext.UserAreaMapViewTargetPosition = Vector3.forward;
				
			PersistentScene.Static.CurrentAreaNumber = userAreaMapData.ZoneNumber;
			if(response.Sp != null)
				PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Sp);
			if(response.Cash >= 0)
				PersistentScene.Static.SetStat(StatType.Cash, response.Cash);
			if(response.FreeCash >= 0)
				PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);

			if(userAreaMapData.ActiveTriggerEvents != null)
			{
				adventureContext.ActiveTriggerEventList.Clear();
				adventureContext.ActiveTriggerEventList.AddRange(userAreaMapData.ActiveTriggerEvents);
			}

			adventureContext.IsNewMap = response.IsNewMap;
			adventureContext.EventPoint = response.EventPoint;
			adventureContext.EventExist = response.EventExist;

			if(!adventureContext.IsNewMap)
			{
				var messageReEnter = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_ENTER_ALREADY_ENTERED);
				
				PersistentScene.Static.ShowGeneralPopup(messageReEnter, 
					()=> 
					{
						if(customMoveAction != null)
							customMoveAction(response);
						else
							MoveToAdventureScene(response);
					}, false);
			}
			else if(customMoveAction != null)
			{
				customMoveAction(response);
			}
			else
			{
				MoveToAdventureScene(response);
			}
		}, (response)=>
		{
			if(customErrorAction != null)
			{
				customErrorAction(response);
			}
			else
			{
				ProcessErrorOnAreaEnter(response, customMoveAction);
			}
		}, PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

	/// <summary>
	/// Area number and type are stored before the guards, so they change even when the request is
	/// skipped. The request is kept in _lastRequest for later retries.
	/// </summary>
	public static void RequestEnterArea(int areaId, AdventureAreaType areaType, string eventKey, EventTriggerByType eventType, Action<Shared.AreaEnter.Response> customMoveAction = null, Action<Shared.AreaEnter.Response> customErrorAction = null)
	{
		PersistentScene.Static.CurrentAreaNumber = areaId;
		PersistentScene.Static.AreaType = areaType;

		if(ServiceRequest.IsProgressing(_currentAdventureRequest))
			return;

		// skip request when double clicked
		if(Time.time < _lastAdventureResponseTime + 0.5f)
			return;

		var request = new Shared.AreaEnter.Request() {AreaId = areaId, AreaType = areaType, EventKey = eventKey, Type = eventType, DailyCountChecked = false};
		_lastRequest = request;
		RequestEnterArea(request, customMoveAction, customErrorAction);
	}

	/// <summary>
	/// Fades out, reloads the adventure scene, raises SelectSmallZone and turns auto-move off.
	/// </summary>
	public static void MoveToAdventureScene(Shared.AreaEnter.Response response)
	{
		PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(0.2f, Color.black, ()=>
		{
			PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAdventure, true, null, false, false);
			PersistentScene.Static.HandleClientEvent(ClientEventType.SelectSmallZone, new SelectSmallZoneEventData() {ZoneId = response.UserAreaMapData.ZoneNumber, IsNewMap =  response.IsNewMap}, null);
			PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
		});
	}

	/// <summary>
	/// Already passes the battle host info to BattleDataManager; Reload shows the message and then
	/// the area list. NotEnoughSp refreshes SP, offers recovery, and on recovery resends
	/// _lastRequest with the same custom move action. CheckDailyCount goes to
	/// ProcessCheckDailyCount; anything else shows the message.
	/// </summary>
	public static void ProcessErrorOnAreaEnter(Shared.AreaEnter.Response response, Action<Shared.AreaEnter.Response> customMoveAction)
	{
		if (response.ErrorCode == Shared.AreaEnter.ErrorCode.Already)
		{
			PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, 
				PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true, null, null);
		}
		else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.Reload)
		{
			var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			PersistentScene.Static.ShowErrorPopup(errorMessage, 
				() => PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, null, true, true));
		}
		else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.NotEnoughSp)
		{
			if (response.Sp != null)
				PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Sp);
			BaseMenuTemplateComponent.RequestSpRecover(
				Shared.ClientTextKey.MessageKey.POTION_RECOVER_SP_REQUEST_ON_ADV, 
				Shared.ClientTextKey.MessageKey.CASH_RECOVER_SP_REQUEST_ON_ADV,
				() =>
				{
					if (_lastRequest != null)
					{
						RequestEnterArea(_lastRequest, customMoveAction);
					}
				});
		}
		else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.CheckDailyCount)
		{
			ProcessCheckDailyCount(response.DailyZoneInfo, _lastRequest, customMoveAction);
		}
		else 
		{
			var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			PersistentScene.Static.ShowErrorPopup(errorMessage, null);
		}
	}

	/// <summary>
	/// Null info or entries left resends the request without the custom move action. With a cash
	/// cost that cash plus free cash covers, a confirm popup marks the request as checked and
	/// resends it. A cost that can't be covered offers the shop, and no cost and no entries just
	/// shows a message.
	/// </summary>
	private static void ProcessCheckDailyCount(DailyZoneEnterCountInfo countInfo, Shared.AreaEnter.Request lastRequest, Action<Shared.AreaEnter.Response> customMoveAction)
	{
		if (countInfo == null || countInfo.LeftCount > 0)
		{
			RequestEnterArea(lastRequest);
		}
		else if (countInfo.CashCost > 0)
		{
			var costCashValue = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
			if (costCashValue >= countInfo.CashCost)
			{
				var confirmMessage = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_DAILY_CASH_CONFIRM,
					"value", countInfo.CashCost, "count", costCashValue, "reset", countInfo.CashUseCount);
				PersistentScene.Static.ShowConfirmPopup(confirmMessage, () =>
				{
					if (lastRequest != null)
					{
						lastRequest.DailyCountChecked = true;
						RequestEnterArea(lastRequest, customMoveAction);
					}
				}, null, false);
			}
			else
			{
				var confirmMessage = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_DAILY_CASH_NOT_ENOUGH);
				PersistentScene.Static.ShowConfirmPopup(confirmMessage, () => PersistentScene.Static.ShowShopPopup(), null, false);
			}
		}
		else
		{
			var confirmMessage = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_DAILY_NO_COUNT);
			PersistentScene.Static.ShowGeneralPopup(confirmMessage, null, false);
		}
	}

	/// <summary>
	/// Next zone is this area's number plus one; play again reuses this area's number.
	/// </summary>
	private void OnClickNextZone()
	{
		_lastZoneId = _areaId;
		_lastNextAreaId = _areaId + 1;
		MoveZone(_lastZoneId, _lastNextAreaId);
	}

	private void OnClickPlayAgain()
	{
		_lastZoneId = _areaId;
		_lastNextAreaId = _areaId;
		MoveZone(_lastZoneId, _lastNextAreaId);
	}



	private float _moveZoneRequestedTime;
	/// <summary>
	/// Requests the next area. On success ProcessMoveZoneResponseSuccess leaves this one; errors
	/// get the same handling as ProcessErrorOnAreaEnter, with a LeaveArea event first for Already
	/// and Reload.
	/// </summary>
	private void MoveZone(int zoneId, int nextAreaId, bool ignoreRequestedTime = false)
	{
		// for security
		if(!IsComplete)
		{
			return;
		}

		// time limit on one click
		if(!ignoreRequestedTime && Time.time - _moveZoneRequestedTime < MessageRefreshDelay)
			return;
		// With the 3 second MessageRefreshDelay, a second call 1 second after the first returns;
		// the SP recovery retry passes true to skip this.
		_moveZoneRequestedTime = Time.time;
		
		RequestEnterArea(nextAreaId, AdventureAreaType.Default, string.Empty, EventTriggerByType.None, (response) =>
		{
			ProcessMoveZoneResponseSuccess(response);
		}, (response) =>
		{
			if (response.ErrorCode == Shared.AreaEnter.ErrorCode.Already)
			{
				UIHelper.EnableUiCollider(CompleteObjects.NextZoneButton.ButtonEnable, false);
				PersistentScene.Static.HandleClientEvent(ClientEventType.LeaveArea, new LeaveAreaEventData() {ZoneId = zoneId},
					() => PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black, 
						() => PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, 
							PersistentScene.Static.UserCardDeckManager.CurrentDeckNo, true, null, null)));
			}
			else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.Reload)
			{
				UIHelper.EnableUiCollider(CompleteObjects.NextZoneButton.ButtonEnable, false);
				PersistentScene.Static.HandleClientEvent(ClientEventType.LeaveArea, new LeaveAreaEventData() {ZoneId = zoneId},
					() => PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black, () =>
					{
						var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
						PersistentScene.Static.ShowErrorPopup(errorMessage, 
							() => PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList, false, null, true, true));
					}));
			}
			else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.NotEnoughSp)
			{
				if (response.Sp != null)
					PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Sp);
				BaseMenuTemplateComponent.RequestSpRecover(
					Shared.ClientTextKey.MessageKey.POTION_RECOVER_SP_REQUEST_ON_ADV, 
					Shared.ClientTextKey.MessageKey.CASH_RECOVER_SP_REQUEST_ON_ADV,
					() => MoveZone(_lastZoneId, _lastNextAreaId, true));
			}
			else if (response.ErrorCode == Shared.AreaEnter.ErrorCode.CheckDailyCount)
			{
				ProcessCheckDailyCount(response.DailyZoneInfo, _lastRequest, ProcessMoveZoneResponseSuccess);
			}
			else
			{
				var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				PersistentScene.Static.ShowErrorPopup(errorMessage, null);
			}
		});
	}

	/// <summary>
	/// Disables the next zone button, raises LeaveArea for the old zone, and in its callback
	/// reloads the adventure scene, raises SelectSmallZone and turns auto-move off.
	/// </summary>
	private void ProcessMoveZoneResponseSuccess(Shared.AreaEnter.Response response)
	{
		UIHelper.EnableUiCollider(CompleteObjects.NextZoneButton.ButtonEnable, false);
		PersistentScene.Static.HandleClientEvent(ClientEventType.LeaveArea, new LeaveAreaEventData() {ZoneId = _lastZoneId},
			() =>
			{
				PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAdventure, true, null, false, false);
				PersistentScene.Static.HandleClientEvent(ClientEventType.SelectSmallZone, new SelectSmallZoneEventData() {ZoneId = response.UserAreaMapData.ZoneNumber, IsNewMap =  response.IsNewMap}, null);
				PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
			});
	}

	/// <summary>
	/// Runs the current walk and starts the next queued one, giving it its first update in the same
	/// frame. Then, if nothing holds it back, takes an auto step.
	/// </summary>
	private void UpdateUserMoveProcessor()
	{
		var processorCleared = false;
		if(_currentMoveProcessor != null)
		{
			_currentMoveProcessor.Update();

			if(_currentMoveProcessor.IsEnd())
			{
				processorCleared = true;
				_currentMoveProcessor = null;
			}
		}

		// A queued or running non-skippable processor delays the next walk and every auto step.
		if(HasNonSkippableProcessor())
			return;

		if(_currentMoveProcessor == null)
		{
			var nextProcessor = GetNextUserMoveProcessor();
			if(nextProcessor != null)
			{
				_currentMoveProcessor = nextProcessor;
				_currentMoveProcessor.Update();
			}
		}

		// A walk whose end events must finish first keeps auto-move from stepping until it ends.
		if (_currentMoveProcessor != null && _currentMoveProcessor.WaitEndMoveProcessorInAutoMoving)
			return;

		// Battle result UI mode or a pending scene move also stops auto steps.
		if(PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode || SceneMoveExist)
			return;
		
		// With auto-move on, OnClickMove is called each frame, and ProcessMoveTo turns down the
		// calls that come too early. In demo mode the space key also steps.
		if(PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled() ||
			(PersistentScene.Static.GameDebugManager.DemoMode && Input.GetKeyDown(KeyCode.Space)))
		{
			OnClickMove();
		}
	}

	/// <summary>
	/// Takes the oldest queued walk under the queue lock, or returns null.
	/// </summary>
	private AdventureUserMoveProcessor GetNextUserMoveProcessor()
	{
		AdventureUserMoveProcessor processor = null;
		lock (_reservedMoveProcessor)
		{
			if (_reservedMoveProcessor.Count > 0)
			{
				processor = _reservedMoveProcessor[0];
				_reservedMoveProcessor.RemoveAt(0);
			}
		}
		return processor;
	}
	
	/// <summary>
	/// Sets CancelStopMotion on the running walk, so a walk already queued behind it can follow on,
	/// then binds and queues the new walk.
	/// </summary>
	private void AddNextUserMoveProcessor(AdventureUserMoveProcessor processor)
	{
		if (_currentMoveProcessor != null)
		{
			_currentMoveProcessor.CancelStopMotion = true;
		}
		processor.Scene = this;
		lock (_reservedMoveProcessor)
		{
			_reservedMoveProcessor.Add(processor);
		}
	}

	/// <summary>
	/// Shows the reward result UI for cards and items and does nothing when both are null. Its UI
	/// disabled mode also pauses auto steps in UpdateUserMoveProcessor until the UI is destroyed.
	/// </summary>
	public void BuildBattleResultComponent(IEnumerable<UserCardInfo> userCardInfos, IEnumerable<UserItemData> userItemDatas, bool useAdventureEffect = false)
	{
		if (userCardInfos == null && userItemDatas == null)
		{
			// nothing to do
			return;
		}

		PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(component =>
		{
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
			component.AutoProcess = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
			component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
			component.AddRewardScene(userCardInfos, userItemDatas, useAdventureEffect, true);
			component.OnClickCloseFunc = OnClickBattleResult;
			component.Started = true;
		}, OnClickBattleResult);
	}

	private void OnClickBattleResult()
	{
		PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
	}

	/// <summary>
	/// Only true shows the review request popup.
	/// </summary>
	public void ShowReviewRewardPopup(bool show)
	{
		if (!show)
			return;
		
		var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REVIEW_REQUEST);
		PersistentScene.Static.ShowConfirmPopup(message, OnClickReceivReviewReward, OnClickCancelReviewReward, false);
	}

	/// <summary>
	/// Opens the market review page on mobile when the URL is set, then reports the review.
	/// </summary>
	private void OnClickReceivReviewReward()
	{
		if (PersistentScene.IsMobile() &&
			!String.IsNullOrEmpty(PersistentScene.MarketReviewUrl))
		{
			Application.OpenURL(PersistentScene.MarketReviewUrl);
		}
		RequestReceiveReviewReward(true);
	}

	private void OnClickCancelReviewReward()
	{
		RequestReceiveReviewReward(false);
	}

	/// <summary>
	/// Reports whether the player reviewed; a thank-you popup follows only for a review.
	/// </summary>
	private void RequestReceiveReviewReward(bool reviewed)
	{
		var request = new Shared.ReviewReward.Request {Reviewed = reviewed};
		PersistentScene.RequestToServer<Shared.ReviewReward.Request, Shared.ReviewReward.Response>(request, (Shared.ReviewReward.Response response) =>
		{
			if (reviewed)
			{
				var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REVIEW_REWARDED);
				PersistentScene.Static.ShowGeneralPopup(message, null, false);
			}
		}, (response) =>
		{
		}, PersistentScene.RequestToServerArgs.None);
		// Stored right away, without waiting for the response, so PrepareCompletePanel won't ask
		// again.
		PersistentScene.Static.AccountInfo.ReviewRewardTime = (int)Shared.Helper.Time.ToTimeSecond(DateTime.Now);
	}

	/// <summary>
	/// The piece panel is shown only when AreaListScene managed to build it.
	/// </summary>
	public void ShowPiecePanel(PieceData pieceData, Dictionary<int, int> userPieceCountDictionary = null, int itemId = 0)
	{
		var created = AreaListScene.BuildZonePiecePanel(ItemPanelGameObjects.PieceObjects, pieceData, userPieceCountDictionary, itemId);
		UIHelper.EnableGameObject(ItemPanelGameObjects.PieceObjects.Root, created);
	}

	public void HidePiecePanel()
	{
		UIHelper.EnableGameObject(ItemPanelGameObjects.PieceObjects.Root, false);
	}

	/// <summary>
	/// Shows the worn card panel and activates only the type object whose index equals the faction.
	/// </summary>
	public void ShowWornCardPanel(string wornCardName, int faction)
	{
		UIHelper.EnableGameObject(ItemPanelGameObjects.RecoverWornCardButton, true);
		UIHelper.EnableGameObject(ItemPanelGameObjects.WornCardPanel, true);
		UIHelper.SetUiLabelText(ItemPanelGameObjects.WornCardLabel, wornCardName);
		for(int i = 0; i < ItemPanelGameObjects.WornCardTypeObject.Length; ++i)
		{
			UIHelper.EnableGameObject(ItemPanelGameObjects.WornCardTypeObject[i], i == faction);
		
		}
	}

	public void HideWornCardPanel()
	{
		UIHelper.EnableGameObject(ItemPanelGameObjects.WornCardPanel, false);
	}

	/// <summary>
	/// Shows the summon stone panel with the stone's name and its summon button.
	/// </summary>
	public void ShowSummonStonePanel(string summonStoneName)
	{
		UIHelper.EnableGameObject(ItemPanelGameObjects.SummonSummonStoneButton, true);
		UIHelper.EnableGameObject(ItemPanelGameObjects.SummonStonePanel, true);
		UIHelper.SetUiLabelText(ItemPanelGameObjects.SummonStoneLabel, summonStoneName);
	}

	public void HideSummonStonePanel()
	{
		UIHelper.EnableGameObject(ItemPanelGameObjects.SummonStonePanel, false);
	}

	public void HideCompletePanel()
	{
		UIHelper.EnableGameObject(CompleteObjects.Panel, false);
	}

	/// <summary>
	/// True while the route panel is active in the hierarchy.
	/// </summary>
	public bool IsBranchPopupOn()
	{
		const bool popupIsOn = true;
		
		return SelectRouteObjects.Panel.gameObject.activeInHierarchy == popupIsOn;
	}

	/// <summary>
	/// Closing the branch popup means going forward.
	/// </summary>
	public void CloseBranchPopup()
	{
		OnBranchForward();
	}
	
	/// <summary>
	/// Moves to the next deck that has active slots, in dictionary order. With 3 decks and current
	/// 2, it tries 0, then 1. Reaching 2 again stops without a change. The index and the button
	/// change only after the server confirms.
	/// </summary>
	private void OnChooseDeck()
	{
		var deckPreference = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();
		if(deckPreference.Count == 0)
			return;

		var nextDeckIndex = _currentDeckIndex + 1;
		nextDeckIndex %= deckPreference.Count;

		while(_currentDeckIndex != nextDeckIndex)
		{
			var currentDeckInfo = deckPreference.ElementAt(nextDeckIndex);
			if(currentDeckInfo.Value.ActiveSlotIndexList.Count > 0)
			{
				DeckSettingScene.RequestChangeDeck(currentDeckInfo.Key, ()=>
				{
					_currentDeckIndex = nextDeckIndex;
					RefreshDeckState(currentDeckInfo.Key, currentDeckInfo.Value);
				});
				break;
			}
			nextDeckIndex = (nextDeckIndex+1) % deckPreference.Count;
		}
	}

	/// <summary>
	/// Shows the deck's status and animates its name; the deck number isn't used here.
	/// </summary>
	private void RefreshDeckState(int deckNo, UserCardDeck userCardDeck)
	{
		if (DeckChangeButton == null)
			return;
		
		DeckChangeButton.SetDeckStatus(userCardDeck);
		DeckChangeButton.BeginDeckNameTweening();
	}
	
	/// <summary>
	/// Builds the portrait from the skin in the shared context.
	/// </summary>
	public void BuildSpinePortrait()
	{
		StartCoroutine(BuildSpinePortraitCoroutine(PersistentScene.Static.AdventureContext.AvatarSkinData));
	}

	/// <summary>
	/// Destroys any existing portrait and builds a new one, scaled and offset by the skin data, at
	/// SpinePosition. The callback flips it when the skin asks, takes the idle face from variation
	/// 0 of the Idle data, starts it off screen, and plays the idle face. The coroutine waits for
	/// that callback.
	/// </summary>
	private IEnumerator BuildSpinePortraitCoroutine(AvatarSkinData avatarData)
	{
		if(avatarData == null) // userdata is not ready yet
			yield break;
		
		if(avatarData.SpineNumber <= 0)
			yield break;

		if(_spinePortrait != null)
		{
			Destroy(_spinePortrait);
			_spinePortrait = null;
		}

		PersistentScene.Static.AdventureContext.AvatarSkinData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData(_currentZoneData, PersistentScene.Static.AccountInfo.AvatarIndex);

		var scale = Vector3.one * avatarData.AdventureSpineScale;
		var offset = new Vector3(avatarData.AdventureSpineCenterX, avatarData.AdventureSpineCenterY);
		var loaded = false;
		TextSpeakData.BuildSpinePortrait(avatarData.SpineNumber.ToString(), AvatarSkinData.IsBaseSpine(avatarData.SpineNumber), scale, offset, AdventureGameObjects.SpinePosition, spineAnimation =>
		{
			_spinePortrait = (CustomSkeletonAnimation)spineAnimation;
			if(_spinePortrait != null)
			{
				if(avatarData.AdventureFlipHorizontal)
				{
					var currentScale = _spinePortrait.transform.localScale;
					_spinePortrait.transform.localScale = new Vector3(-currentScale.x, currentScale.y, currentScale.z);
				}

				var idleInfo = PersistentScene.Static.AdventurePortraitDataManager.GetData(AvatarAdventureEventType.Idle, avatarData.Owner);
				if(idleInfo != null)
				{
					int stopTime;
					_idleFaceName = idleInfo.GetFaceName(0, out stopTime);
				}
				
				ForceSetSpinePortraitPosition(false);

				_spinePortrait.SetAnimation(_idleFaceName);
			}
			
			loaded = true;
		});
		
		while(!loaded)
			yield return null;
	}

	/// <summary>
	/// Idle face shown between event faces; BuildSpinePortraitCoroutine replaces it from the Idle
	/// data when there is any. _faceCallTimeStamp is the time of the latest face call.
	/// </summary>
	private string _idleFaceName = "EyeDown";
	private CustomSkeletonAnimation _spinePortrait;
	private float _faceCallTimeStamp;
	
	/// <summary>
	/// Shows a random face variation for the event and avatar owner and returns its index, or
	/// FaceIndexNullValue when there is no data. An index comes back even when its face name is
	/// empty, but then no face is shown.
	/// </summary>
	public int SetSpinePortraitFaceRandom(AvatarAdventureEventType eventType)
	{
		const int nullValue = FaceIndexNullValue;
		var selectedIndex = nullValue;
		var data = PersistentScene.Static.AdventurePortraitDataManager.GetData(eventType, PersistentScene.Static.AdventureContext.AvatarSkinData.Owner);
		if(data == null)
			return selectedIndex;
		
		selectedIndex = PersistentScene.Static.Random.Next(data.Face.Length);
		int durationMs;
		string faceName = data.GetFaceName(selectedIndex, out durationMs);
		if(string.IsNullOrEmpty(faceName))
			return selectedIndex;

		DebugWrapper.Log("SPINE PORTRAIT. Face = " + faceName + " | dur. = " + durationMs + " | event = " + eventType + " " + selectedIndex + " (random)");
		
		StartCoroutine(SpineFaceTimerCoroutine(faceName, durationMs));
		return selectedIndex;
	}

	/// <summary>
	/// FaceIndexNullValue becomes variation 0.
	/// </summary>
	public void SetSpinePortraitFace(AvatarAdventureEventType eventType, int variationIndex = FaceIndexNullValue)
	{
		if(variationIndex == FaceIndexNullValue)
			variationIndex = 0;
		
		StartCoroutine(SetSpineFaceCoroutine(eventType, variationIndex));
	}
	
	/// <summary>
	/// Shows the face and, after the duration, the idle face again. A later call stamps a newer
	/// time, and this loop then exits without restoring idle, so the newer face stays. A duration
	/// of 0 keeps the face until the next call.
	/// </summary>
	private IEnumerator SpineFaceTimerCoroutine(string faceName, int durationMs)
	{
		if(_spinePortrait == null)
			yield break;
		
		var timeStamp = Time.time;
		_faceCallTimeStamp = timeStamp;

		_spinePortrait.SetAnimation(faceName);

		if(durationMs == 0)
			yield break;

		var faceTimer = new ClientNormalTimeManager(durationMs);
		while(faceTimer.CheckProcessNotEnd())
		{
			if(timeStamp < _faceCallTimeStamp)
			{
				yield break;
			}
			yield return null;
		}

		_spinePortrait.SetAnimation(_idleFaceName);
	}

	/// <summary>
	/// Looks up the face name for the event, owner and variation, and hands it to the timer; a
	/// negative variation, missing data or an empty name does nothing.
	/// </summary>
	private IEnumerator SetSpineFaceCoroutine(AvatarAdventureEventType eventType, int variationIndex)
	{
		if(_spinePortrait == null)
			yield break;

		if(variationIndex < 0)
			yield break;
		
		var portraitInfo = PersistentScene.Static.AdventurePortraitDataManager.GetData(eventType, PersistentScene.Static.AdventureContext.AvatarSkinData.Owner);
		if(portraitInfo == null)
			yield break;
		
		int durationMs;
		string faceName = portraitInfo.GetFaceName(variationIndex, out durationMs);
		
		if(string.IsNullOrEmpty(faceName))
			yield break;
		
		DebugWrapper.Log("SPINE PORTRAIT. Face = " + faceName + " | dur. = " + durationMs + " | event = " + eventType + " " + variationIndex);
		
		yield return SpineFaceTimerCoroutine(faceName, durationMs);
	}

	/// <summary>
	/// Records the wanted visibility. Without immidiate it is applied when the general queue next
	/// runs empty, through RefreshSpinePortraitPosition.
	/// </summary>
	public void SetSpinePortrait(bool enable, bool immidiate = false)
	{
		SpinePortraitTargetState = enable;
		if(immidiate)
			EnableSpinePortrait(enable);
	}

	private void RefreshSpinePortraitPosition()
	{
		EnableSpinePortrait(SpinePortraitTargetState);
	}

	/// <summary>
	/// Plays the SpinePosition tweener forward to show the portrait, or in reverse to hide it. Each
	/// direction restarts the tween unless it is already at that end or playing that way.
	/// </summary>
	private void EnableSpinePortrait(bool enable)
	{
		if(_spinePortrait == null)
			return;
		if(AdventureGameObjects.SpinePosition == null)
			return;

		var tweener = AdventureGameObjects.SpinePosition.GetComponent<EasyTweener>();
		if(tweener == null)
			return;

		const bool verbose = true;
		if(verbose) DebugWrapper.Log("SPINE PORTRAIT / " + enable + " / CurrentState = " + tweener.CurrentState + " / PlayingForward = " + tweener.IsPlayingForward() + " / PlayingReverse = " + tweener.IsPlayingReverse());

		if(enable)
		{
			if(tweener.CurrentState != EasyTweener.TweenState.End && !tweener.IsPlayingForward())
			{
				tweener.Reset();
				tweener.Play();
			}
		}
		else
		{
			if(tweener.CurrentState != EasyTweener.TweenState.Start && !tweener.IsPlayingReverse())
			{
				tweener.Reset();
				tweener.PlayReverse();
			}
		}
	}

	/// <summary>
	/// Jumps the portrait to the shown or hidden end of its tween with no animation.
	/// </summary>
	public void ForceSetSpinePortraitPosition(bool inScreen)
	{
		if(_spinePortrait == null)
			return;
		if(AdventureGameObjects.SpinePosition == null)
			return;

		var tweener = AdventureGameObjects.SpinePosition.GetComponent<EasyTweener>();
		if(tweener == null)
			return;

		if(inScreen)
		{
			tweener.SetToEndTransform();
		}
		else
		{
			tweener.SetToStartTransform();
		}
	}

	/// <summary>
	/// An integer cell on the tile grid. x maps to world x and y to world z, each multiplied by
	/// TileSize at height 0. A forward step is y + 1, which is +z, matching GetNormalMoveDirection.
	/// </summary>
	public class PositionClass
	{
		private int _cellX;
		private int _cellY;

		public PositionClass()
		{
		}

		public PositionClass(int cellX, int cellY)
		{
			SetPosition(cellX, cellY);
		}

		public int CellX
		{
			get { return _cellX; }
		}

		public int CellY
		{
			get { return _cellY; }
		}

		public Vector3 GetPosition()
		{
			var x = _cellX * TileHelper.TileSize;
			var z = _cellY * TileHelper.TileSize;
			return new Vector3(x, 0, z);
		}

		public void SetPosition(int cellX, int cellY)
		{
			_cellX = cellX;
			_cellY = cellY;
		}

		public override bool Equals(object obj)
		{
			var other = obj as PositionClass;
			if(other != null && _cellX == other.CellX && _cellY == other.CellY)
				return true;

			return false;
		}

		/// <summary>
		/// Cell (3,7) hashes to 30007; cells with y between 0 and 9999 get distinct hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return CellX * 10000 + CellY;
		}

		public PositionClass Clone()
		{
			var clone = new PositionClass(_cellX, _cellY);
			return clone;
		}

		public PositionClass GetNextPosition()
		{
			return new PositionClass(_cellX, _cellY + 1);
		}

		public static Vector3 GetNormalMoveDirection()
		{
			return Vector3.forward;
		}

		/// <summary>
		/// The branch direction is world left.
		/// </summary>
		public static Vector3 GetBranchDirection()
		{
			return Vector3.left;
		}

		/// <summary>
		/// Rounds half away from zero in tile units: a ratio of 2.6 becomes 3.1 and truncates to 3,
		/// -2.6 becomes -3.1 and truncates to -3, and 0 becomes -0.5 and truncates to 0.
		/// </summary>
		public static int GetCellByPosition(float position)
		{
			var roundOffset = position > 0 ? 0.5f : -0.5f;
			return (int)(position / TileHelper.TileSize + roundOffset);
		}
	}

	/// <summary>
	/// Camera objects; OffsetFactor scales the base camera offset in GetCameraOffsetFromPlayer.
	/// </summary>
	[Serializable]
	public class CameraObjectContainer
	{
		public UIAnchor AnchorUi;
		public UIAnchor Anchor3D;
		public Camera Camera3D;
		public float OffsetFactor = 1.0f;
	}

	[Serializable]
	public class BaseGameObjectContainer
	{
		public GameObject UiPanel;
		public GameObject EffectPanel;
	}

	/// <summary>
	/// Source materials for the fade overlay and for ConvertToLowMaterial's low-quality swaps.
	/// </summary>
	[Serializable]
	public class MaterialObjectContainer
	{
		public Material UnlitTexture;
		public Material UnlitTransparent;
		public Material UnlitTransparentColored;
		public Material LightMap;
		public Material LightMapTransparent;
		public Material Low_LightMap;
		public Material Low_LightMapTransparent;
	}

	/// <summary>
	/// HUD objects for the map name, move and auto buttons, progress, timer, event points and the
	/// portrait anchor.
	/// </summary>
	[Serializable]
	public class AdventureGameObjectContainer
	{
		public UILabel MapNameLabel;
		public GameObject ProcessStopPanel;
		public UIPanel OpeningSeqPanel;
		public UILabel OpeningSeqLabel;
		public UIButtonController MoveButton;
		public GameObject[] MoveButtonTouchBox;
		public UIPanel BasicRewardPanel;
		public UILabel BaseRewardLabel;
		public UILabel BonusRewardLabel;
		public UISlider ProgressSlider;
		public UILabel PlayerNameLabel;
		public UIButtonController AutoMoveButton;
		public UILabel LimitTimeLabel;
		public UILabel LevelLabel;
		public GameObject EventPointPanel;
		public UILabel EventPointLabel;
		public Transform SpinePosition;
	}

	/// <summary>
	/// Popup objects for pieces, worn cards and summon stones; WornCardTypeObject is indexed by
	/// faction.
	/// </summary>
	[Serializable]
	public class ItemPanelGameObjectContainer
	{
		public UIPanel Panel;
		public UIPanel IllustPanel;
		public UITexture IllustTexture;
		public UIGrid PieceListGrid;
		public SimpleWidgetIndexerComponent PieceTemplate;
		public AreaListScene.PieceInfoObjectContainer PieceObjects;
		public UILabel PieceNameLabel;
		public UIPanel WornCardPanel;
		public UILabel WornCardLabel;
		public GameObject[] WornCardTypeObject;
		public GameObject RecoverWornCardButton;
		public GameObject ConfirmWornCardButton;
		public UIPanel SummonStonePanel;
		public UILabel SummonStoneLabel;
		public GameObject SummonSummonStoneButton;
		public GameObject ConfirmSummonStoneButton;
	}

	/// <summary>
	/// SpeedFactor sets the walk speed of each step processor.
	/// </summary>
	[Serializable]
	public class AvatarGameObjectContainer
	{
		public Vector3 ProjectorOffset;
		public float SpeedFactor;
	}

	/// <summary>
	/// Friend meeting panel and its buttons; ButtonStopAuto is optional.
	/// </summary>
	[Serializable]
	public class FriendGameObjectObjectContainer
	{
		public UIPanel FriendInfoPanel;
		public UILabel FriendNameLabel;
		public UILabel FriendLevelLabel;
		public UILabel FriendGreetMessageLabel;
		public GameObject FriendPortraitPositionPanel;
		public UITexture FriendPortraitTexture;
		public UITexture FriendPortraitSilhouette;
		public Color FriendSilhouetteColor;
		public Shader SilhouetteShader;
		public GameObject RequestFriendButton;
		public GameObject RequestBattleButton;
		public GameObject ViewInfoButton;
		public GameObject[] ButtonStopAuto;
	}

	/// <summary>
	/// Route selection panel, with its description, SP cost label and the stop, branch and forward
	/// buttons.
	/// </summary>
	[Serializable]
	public class SelectRouteObjectContainer
	{
		public GameObject Panel;
		public UILabel PanelTitleLabel;
		public UILabel DescriptionLabel;
		public UILabel SpCostLabel;
		public GameObject ButtonStopAuto;
		public GameObject ButtonBranch;
		public GameObject ButtonForward;
	}

	/// <summary>
	/// Footstep sound names per ground type, and the jump sources the avatar's sound sequences use.
	/// </summary>
	[Serializable]
	public class AdventureSoundObjectContainer
	{
		public string[] RunHardFloorSoundNames;
		public string[] RunSoftFloorSoundNames;
		public string[] RunDirtFloorSoundNames;
		public AudioSource AvatarStateAudioSource;
		public AudioSource JumpStartAudioSource;
		public AudioSource JumpEndAudioSource;
	}
}
