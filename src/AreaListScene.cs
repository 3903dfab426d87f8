/*
 * Runs the adventure area-selection scene, an NGUI screen that moves between a world map, a
 * middle-zone list, a small-zone list and a challenge menu. The current screen is tracked in the
 * private StateUI value, and only SetStateUI changes it. Awake wires the buttons and hides every
 * panel, and Start sends a booster request and an area-list request. The area-list response stores
 * the blocked buttons and comic data, then InitAreaData copies the server state into the shared
 * adventure context, builds the world map and picks the opening screen. Clicks flow downward from
 * a world-map button to a middle-zone list, then a small-zone list, then the detail panels, and
 * finally an entry request. Each list redraw is skipped when the same key is clicked again.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Shared;

/// <summary>
/// Scene component for the area-selection screen. IsSceneReady gates its per-frame work until the
/// background image and the server area list are both in.
/// </summary>
public class AreaListScene : BaseScene
{
    /// <summary>
    /// Inspector-assigned references, grouped per panel. Each nested container is Serializable so
    /// Unity can show it in the inspector and fill it from the scene.
    /// </summary>
    [Serializable]
    public class AreaListObjectContainer
    {
        /// <summary>
        /// Loads the world map image in Awake. Its LoadComplete flag is polled by
        /// WaitForBackgroundImageLoaded.
        /// </summary>
        public LoadingImageLoaderComponent BackgroundImageLoader;
    }

    /// <summary>
    /// References for the world map. Buttons 1 to 8 are bound to zone data in InitializeWorldMap
    /// through CheckWorldMapButtonType. The endless and challenge buttons get fixed subtypes and
    /// handlers in Awake instead.
    /// </summary>
    [Serializable]
    public class WorldMapObjectContainer
    {
        public GameObject Root;
        /// <summary>
        /// Small-zone template reused to show the zone the player left in progress.
        /// SetPrevZoneButton fills it, and OnClickEnterSmallZone compares against it to decide
        /// whether to ask for confirmation.
        /// </summary>
        public SmallZoneTemplateComponent PrevAreaButton;
        public WorldMapButtonTemplateComponent Button1Scenario;
        public WorldMapButtonTemplateComponent Button2Tutorial;
        public WorldMapButtonTemplateComponent Button3Test;
        public WorldMapButtonTemplateComponent Button4Daily;
        public WorldMapButtonTemplateComponent Button5Event;
        public WorldMapButtonTemplateComponent Button6Trigger;
        public WorldMapButtonTemplateComponent Button7SubScenario;
        public WorldMapButtonTemplateComponent Button8ReplayStory;
        public WorldMapButtonTemplateComponent Button9EndlessArea;
        public WorldMapButtonTemplateComponent Button10ChallengeArea;
		/// <summary>
		/// Shown or hidden from the DailyAlert and EndlessAlert flags of the area-list response.
		/// </summary>
		public GameObject AlertMarkDaily;
		public GameObject AlertMarkEndless;
    }

    /// <summary>
    /// The template button is hidden in Awake and only used as the source that each middle-zone
    /// entry is cloned from into the grid.
    /// </summary>
    [Serializable]
    public class MiddleZoneObjectContainer
    {
        public GameObject Root;
        public GameObject RootAnim;
        public GameObject TemplateButton;
        public UIGrid Grid;
    }

    [Serializable]
    public class SmallZoneObjectContainer
    {
        public GameObject Root;
        public GameObject RootAnim;
        public GameObject TemplateButton;
        public UIGrid Grid;
        /// <summary>
        /// Back button shown on the small-zone list. DrawSmallZoneList disables it for comic lists.
        /// </summary>
        public UIButtonController ButtonMiddleZone;
    }

    /// <summary>
    /// Detail panel beside the small-zone list. BuildZoneInfoPanel fills it with the map text, the
    /// boss, the clear rewards and one reward thumbnail for the selected small zone.
    /// </summary>
    [Serializable]
    public class ZoneInfoObjectContainer
    {
        public GameObject Root;
        
        // Map Info
        public GameObject RootMapInfo;
        public UILabel MapInfoLabel;
        /// <summary>
        /// Voice download button. DrawMiddleZoneList shows it only on scenario lists that still
        /// have voice files left, and clicking it starts OnClickVoiceDownload.
        /// </summary>
        public GameObject ButtonSoundDown;

        // Boss Info
        public GameObject RootBoss;
        public UITexture BossImageTexture;
        public UILabel BossNameLabel;

        // Clear Info
        public UILabel ClearRewardTypeLabel;
        /// <summary>
        /// Two label groups share one layout. ExpObject always shows experience, while PointObject
        /// shows either event points or money, depending on which the zone grants.
        /// </summary>
        public ClearInfoContainer ExpObject;
        public ClearInfoContainer PointObject;

        // Reward Info
        public GameObject RewardPanel;
        public UILabel RewardTitleLabel;
        public UILabel RewardNameLabel;
        public GameObject RewardThumbPosition;
        public GameObject RewardCountPanel;
        public UILabel RewardCountLabel;
        /// <summary>
        /// Uniform scale applied to the reward thumbnail. The card size is used for card rewards
        /// and the item size for item rewards.
        /// </summary>
        public float RewardCardSize;
        public float RewardItemSize;
    }

    /// <summary>
    /// Piece collection panel. The static BuildZonePiecePanel clones Template once per piece into
    /// Grid and sets the illustration texture.
    /// </summary>
    [Serializable]
    public class PieceInfoObjectContainer
    {
        public GameObject Root;
        public UIPanel IllustPanel;
        public UITexture IllustTexture;
        public SimpleWidgetIndexerComponent Template;
        public UIGrid Grid;
    }

    /// <summary>
    /// Label group for one clear reward. It has a plain single-value layout and a layout that shows
    /// the base value next to a "+bonus" value.
    /// </summary>
    [Serializable]
    public class ClearInfoContainer
    {
        public GameObject RootPanel;
        public UILabel TitleLabel;
        public UILabel NormalValueLabel;
        public GameObject BonusPanel;
        public UILabel BaseValueLabel;
        public UILabel BonusValueLabel;
        public UISprite BonusBackground;

        /// <summary>
        /// With an added value of zero only the plain label shows, holding baseValue. Otherwise the
        /// bonus panel shows the base value and "+added", and AdjustPosition lays them out. Both
        /// numbers use the N0 format, so base 1200 with added 300 shows as "1,200" and "+300" under
        /// a culture that uses comma separators.
        /// </summary>
        public void SetUILabel(long baseValue, long addedValue = 0)
        {
            if (addedValue == 0)
            {
                UIHelper.EnableGameObject(NormalValueLabel, true);
                UIHelper.EnableGameObject(BonusPanel, false);
                UIHelper.SetUiLabelText(NormalValueLabel, baseValue.ToString("N0"));
            }
            else
            {
                UIHelper.EnableGameObject(NormalValueLabel, false);
                UIHelper.EnableGameObject(BonusPanel, true);
                UIHelper.SetUiLabelText(BaseValueLabel, baseValue.ToString("N0"));
                UIHelper.SetUiLabelText(BonusValueLabel, "+" + addedValue.ToString("N0"));
                AdjustPosition();
            }
        }

        /// <summary>
        /// Fits the bonus background to the bonus label's drawn width plus 20 units of padding. The
        /// base label then takes the background's position, moved left by that width plus a 5 unit
        /// gap. Example: a relative width of 3 at an x scale of 20 gives 80, so the background's x
        /// scale becomes 80 and the base label sits 85 units left of the background.
        /// </summary>
        public void AdjustPosition()
        {
            float bonusPanelWidth = BonusValueLabel.relativeSize.x * BonusValueLabel.transform.localScale.x + 20f;
            
            var bonusBackgroundScale = BonusBackground.transform.localScale;
            bonusBackgroundScale.x = bonusPanelWidth;
            BonusBackground.transform.localScale = bonusBackgroundScale;
            
            var baseValueLabelPos = BonusBackground.transform.localPosition;
            baseValueLabelPos.x -= (bonusPanelWidth + 5f);
            BaseValueLabel.transform.localPosition = baseValueLabelPos;
        }
    }
    /// <summary>
    /// Challenge menu root with its comic, mission and learn buttons. ComicViewerPosition is the
    /// parent under which OnClickOpenComic looks for the comic viewer.
    /// </summary>
    [Serializable]
    public class ChallengeObjectContainer
    {
        public GameObject Root;
        public UIButtonController ComicButtonController;
        public UIButtonController ChallengeButtonController;
        public UIButtonController LearnButtonController;
        public GameObject ComicViewerPosition;
    }

    /// <summary>
    /// Progress popup for the voice download. Its cancel button is routed to
    /// OnClickCancelVoiceDownload.
    /// </summary>
    [Serializable]
    public class VoiceDownloadPopupContainer
    {
        public GameObject Root;
        public UILabel ProgressLabel;
        public GameObject CancelButton;
    }
    /// <summary>
    /// Handle returned by StartCoroutine in OnClickVoiceDownload. OnClickCancelVoiceDownload stops
    /// the download through it.
    /// </summary>
    Coroutine DownloadCoroutine;
    /// <summary>
    /// Replaced on each download progress callback by the file list the callback reports. When the
    /// download is cancelled, this list is written back through UpdateScene.WriteLeftVoiceFileList.
    /// </summary>
    List<string> _checkVoiceFiles = new List<string>();
    
    
    public AreaListObjectContainer AreaListObjects;
    public WorldMapObjectContainer WorldMapObjects;
    public MiddleZoneObjectContainer MiddleZoneObjects;
    public SmallZoneObjectContainer SmallZoneObjects;
    public ZoneInfoObjectContainer ZoneInfoObjects;
    public PieceInfoObjectContainer PieceInfoObjects;
    public ChallengeObjectContainer ChallengeObjects;
    public VoiceDownloadPopupContainer VoiceDownloadPopup;

    /// <summary>
    /// Resource path handed to the audio manager each time the scene becomes active in OnMoved.
    /// </summary>
    private const string WorldMapBgmName = "Sound/bgm_adv_worldmap";
    /// <summary>
    /// Static, so other code can read or change the image name; Awake passes it to the background
    /// loader.
    /// </summary>
    public static string WorldMapImageName = "WorldMapFull";

    /// <summary>
    /// Chooses which detail panel accompanies the small-zone list: the zone reward info or the
    /// piece collection. None hides both panels.
    /// </summary>
    public enum SmallZoneInfoType
    {
        None = 0,
        ZoneInfo,
        PieceData,
    }

    /// <summary>
    /// Reassigned every time a comic episode is opened; it is null until the first one opens.
    /// </summary>
    public ComicViewerComponent ComicViewer { get; private set; }

    /// <summary>
    /// Server buff rates from the area-list response. BuildZoneInfoPanel applies them to
    /// repeat-clear experience and money, while first-clear rewards use a rate of 1.
    /// </summary>
    private double _userExpBuffRate;
    private double _goldBuffRate;
    private double _eventPointBuffRate;
    /// <summary>
    /// Thumbnail built for the zone info reward. It is destroyed at the start of every zone info
    /// rebuild, so only one exists at a time.
    /// </summary>
    private GameObject _zoneInfoRewardItemImage;

    /// <summary>
    /// The Android back key is handled only on the middle-zone and small-zone lists, where it acts
    /// like the back button. Returning false on the other screens reports the key as not handled.
    /// </summary>
    protected override bool ProcessAndroidBackButton()
    {
        switch(_stateUI)
        {
            case StateUI.MiddleZone:
                OnClickBack();
                return true;

            case StateUI.SmallZone:
                OnClickBack();
                return true;
        }

        return false;
    }

    /// <summary>
    /// Runs before Start, so every button handler and hidden panel is in place before any server
    /// response can call SetStateUI.
    /// </summary>
    private void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        // 월드맵
        AreaListObjects.BackgroundImageLoader.Load(WorldMapImageName);

        // 엔드리스 Eventhandler 바인딩
        UIHelper.RegisterUIButtonHandler(SmallZoneObjects.ButtonMiddleZone.ButtonEnable, this.gameObject, OnClickSmallZoneBack);

        // The endless and challenge buttons are optional. They never receive zone data, so their
        // subtype, button type and click handler are fixed here.
        if (WorldMapObjects.Button9EndlessArea != null)
        {
            WorldMapObjects.Button9EndlessArea.ZoneSubType = Shared.DataClass.ZoneSubType.Endless;
            WorldMapObjects.Button9EndlessArea.ButtonType = ZoneButtonType.Endless;
            WorldMapObjects.Button9EndlessArea.OnButtonZone = OnClickEndlessArea;
        }

        if (WorldMapObjects.Button10ChallengeArea != null)
        {
            WorldMapObjects.Button10ChallengeArea.ZoneSubType = Shared.DataClass.ZoneSubType.Challenge;
            WorldMapObjects.Button10ChallengeArea.ButtonType = ZoneButtonType.Challenge;
            WorldMapObjects.Button10ChallengeArea.OnButtonZone = OnClickWorldMapChallengeButton;
        }

        // Enabled by default. DrawSmallZoneList later turns it off only for comic lists.
        SmallZoneObjects.ButtonMiddleZone.SetButtonEnable(true);

        // Every screen root starts hidden; SetStateUI shows exactly one of them once the area list
        // arrives.
        UIHelper.EnableGameObject(WorldMapObjects.Root, false);
        UIHelper.EnableGameObject(WorldMapObjects.PrevAreaButton, false);
        UIHelper.EnableGameObject(MiddleZoneObjects.Root, false);
        // The templates are kept inactive because they are only clone sources for
        // UIHelper.AddListObject.
        UIHelper.EnableGameObject(MiddleZoneObjects.TemplateButton, false);
        UIHelper.EnableGameObject(SmallZoneObjects.Root, false);
        UIHelper.EnableGameObject(SmallZoneObjects.TemplateButton, false);
        UIHelper.EnableGameObject(VoiceDownloadPopup.Root, false);

        UIHelper.RegisterUIButtonHandler(ChallengeObjects.ComicButtonController.ButtonEnable, gameObject, OnClickComicMenu);
        UIHelper.RegisterUIButtonHandler(ChallengeObjects.ChallengeButtonController.ButtonEnable, gameObject, OnClickChallengeMidMenu);
        UIHelper.RegisterUIButtonHandler(ChallengeObjects.LearnButtonController.ButtonEnable, gameObject, OnClickLearnMenu);
        UIHelper.RegisterUIButtonHandler(ZoneInfoObjects.ButtonSoundDown, gameObject, OnClickVoiceDownload);
        UIHelper.RegisterUIButtonHandler(VoiceDownloadPopup.CancelButton, gameObject, OnClickCancelVoiceDownload);

        UIHelper.EnableGameObject(ChallengeObjects.Root, false);
		// Stays hidden until DrawMiddleZoneList draws a scenario list and finds voice files left.
		UIHelper.EnableGameObject (ZoneInfoObjects.ButtonSoundDown, false);
        // Readiness checks run in parallel with the server requests sent in Start.
        StartCoroutine(ResourceLoadCheckCoroutine());
    }

    /// <summary>
    /// Waits up to ten seconds for the background image. _resourceLoaded is then set whether the
    /// image finished or the wait timed out, so a slow image never blocks the scene forever.
    /// </summary>
    private IEnumerator ResourceLoadCheckCoroutine()
    {
        var waitMaxTime = Time.time + 10f;
        yield return StartCoroutine(WaitForBackgroundImageLoaded(waitMaxTime));

        _resourceLoaded = true;
        DebugWrapper.Log("All resources are loaded");
    }

    /// <summary>
    /// Checks once per frame. It ends as soon as the loader reports completion or the game time
    /// passes the deadline.
    /// </summary>
    private IEnumerator WaitForBackgroundImageLoaded(float waitMaxTime)
    {
        while (!AreaListObjects.BackgroundImageLoader.LoadComplete && Time.time < waitMaxTime)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Sends both requests without waiting for either. BuildZoneInfoPanel later reads the
    /// BoosterTotalInfo that the booster callback stores.
    /// </summary>
    void Start()
    {
        RequestBooster();
        RequestAreaList();
    }

    /// <summary>
    /// Ready once resources are loaded and either the area list has arrived or server requests are
    /// disabled. In the second case the area-list response is never waited for.
    /// </summary>
    public override bool IsSceneReady()
    {
        return _resourceLoaded && (_areaListReceived || PersistentScene.Static.DisableServerRequest);
    }
    
    public override void OnMoved()
    {
        PersistentScene.Static.AudioManager.SetBgmClip(WorldMapBgmName);
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// No layout work happens before the scene is ready. After that, the small-zone list is
    /// restacked while it is the visible screen.
    /// </summary>
    private void Update()
    {
        if (!IsSceneReady())
        {
            return;
        }

        if (_stateUI == StateUI.SmallZone)
        {
            UpdateSmallZoneList();
        }
    }

    /// <summary>
    /// Runs only in frames where some small-zone template reports its detail panel resizing. It
    /// restacks the templates downward from y 0, each one below the last by its current bounds
    /// height, and records how far the selected entry moved. It then shifts every template by half
    /// of that movement. Example: if the selected entry was at -300 and lands at -200 after an
    /// entry above it folds, the delta is -100, so all templates move 50 down and the selected one
    /// settles at -250.
    /// </summary>
    public void UpdateSmallZoneList()
    {
        var isResizing = _smallZoneVariables.ZoneButtonList.Any(e => e.IsDetailPanelResizing);
        if (!isResizing)
            return;

        float selectedPositionDeltaY = 0;
        float currentY = 0;
        foreach (var template in _smallZoneVariables.ZoneButtonList)
        {
            // A template without zone data counts as zone 0. It can never match, because a
            // selected number of 0 is excluded below.
            var templateZoneNumber = (template.ZoneData != null) ? template.ZoneData.ZoneNumber : 0;

            var oldPosition = template.transform.localPosition;
            var newPosition = new Vector3(0, currentY, 0);
            template.transform.localPosition = newPosition;

            if (_smallZoneVariables.SelectedSmallZoneNumber != 0 && _smallZoneVariables.SelectedSmallZoneNumber == templateZoneNumber)
            {
                selectedPositionDeltaY = oldPosition.y - newPosition.y;
            }
            // Heights come from widget bounds, so an extending detail panel pushes every later
            // entry further down on each frame.
            var templateHeight = GetSmallZoneTemplateHeight(template);
            currentY -= templateHeight;
        }

        // 선택된 영역이 화면 중앙 정렬되도록 위치 스크롤
        if (!Mathf.Approximately(selectedPositionDeltaY, 0))
        {
            foreach (var template in _smallZoneVariables.ZoneButtonList)
            {
                template.transform.localPosition += Vector3.up * selectedPositionDeltaY * 0.5f;
            }
        }
    }

    /// <summary>
    /// Steps back one screen. The challenge menu returns to the world map, and a middle-zone list
    /// returns to the challenge menu or the world map depending on _isChallengeMenu. Any other
    /// state, including the world map itself, leaves the scene.
    /// </summary>
    public override void OnClickBack()
    {
        switch (_stateUI)
        {
            case StateUI.ChallengeMenu:
            SetStateUI(StateUI.WorldMap);
            break;
            
            case StateUI.MiddleZone:
                SetStateUI((_isChallengeMenu) ? StateUI.ChallengeMenu : StateUI.WorldMap);
                break;

            case StateUI.SmallZone:
                // Comic lists are opened straight from the challenge menu without drawing a
                // middle-zone list, so going back skips the middle-zone screen.
                if (_smallZoneVariables.PrevButtonType == ZoneButtonType.Comic)
                {
                    SetStateUI(_isChallengeMenu ? StateUI.ChallengeMenu : StateUI.WorldMap);
                }
                else
                {
                    SetStateUI(StateUI.MiddleZone);
                }
                break;

            default:
                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                break;
        }
    }

    /// <summary>
    /// Bound to the small-zone back button in Awake; it behaves exactly like the generic back
    /// action.
    /// </summary>
    private void OnClickSmallZoneBack()
    {
        OnClickBack();
    }

    /// <summary>
    /// Builds the middle-zone list for the clicked world-map category. The screen switches only
    /// when the list has at least one entry; an empty list shows the not-exist error and stays on
    /// the current screen.
    /// </summary>
    private void OnClickWorldMapButton(ZoneSubType subType, ZoneButtonType buttonType)
    {
        var isCorrect = DrawMiddleZoneList(subType, buttonType);
        if (isCorrect)
        {
            SetStateUI(StateUI.MiddleZone);
        }
        else
        {
            var message = UtilityLocalize.GetClientTextMessage(
                                ClientTextKey.MessageKey.ADVENTURE_SMALLZONE_NOT_EXIST);
            PersistentScene.Static.ShowErrorPopup(message);
        }
    }

    /// <summary>
    /// Adapter matching the world-map button callback signature.
    /// </summary>
    private void OnClickWorldMapButton(WorldMapButtonTemplateComponent template)
    {
        OnClickWorldMapButton(template.ZoneSubType, template.ButtonType);
    }

    /// <summary>
    /// Handler swapped onto blocked buttons by InitializeWorldMap. It shows the disable message
    /// configured for the button's subtype, and does nothing if no open info is found.
    /// </summary>
    private void OnClickWorldMapButtonDisabled(WorldMapButtonTemplateComponent component)
    {
        var openInfo = PersistentScene.Static.ZoneOpenDataManager.GetData(component.ZoneSubType);
        if (openInfo != null)
        {
            PersistentScene.Static.ShowErrorPopup(openInfo.DisableMessage);
        }
    }

    /// <summary>
    /// Same pattern one level down. The small-zone list is drawn first, and the screen changes only
    /// when the list has entries.
    /// </summary>
    private void OnClickMiddleZone(MiddleZoneData zoneData, ZoneButtonType buttonType)
    {
        var isCorrect = DrawSmallZoneList(zoneData, buttonType);
        if (isCorrect)
        {
            SetStateUI(StateUI.SmallZone);
        }
        else
        {
            var message = UtilityLocalize.GetClientTextMessage(
                                ClientTextKey.MessageKey.ADVENTURE_SMALLZONE_NOT_EXIST);
            PersistentScene.Static.ShowErrorPopup(message);
        }
    }

    private void OnClickMiddleZone(MiddleZoneTemplateComponent zoneTemplate)
    {
        OnClickMiddleZone(zoneTemplate.ZoneData, zoneTemplate.ButtonType);
    }

    /// <summary>
    /// Zones without piece data force the zone-info mode. Because the mode is stored, the piece
    /// view chosen on one zone can fall back to zone info here. The chosen panel is filled, the
    /// clicked template is extended and recorded as selected if it was folded, and every other
    /// extended template is folded, so at most one detail panel stays open. Clicking an already
    /// extended template leaves it open.
    /// </summary>
    private void OnClickSmallZone(SmallZoneTemplateComponent zoneTemplate)
    {
        if (zoneTemplate.PieceData == null)
        {
            _smallZoneVariables.InfoType = SmallZoneInfoType.ZoneInfo;
        }

        if (_smallZoneVariables.InfoType == SmallZoneInfoType.PieceData)
        {
            BuildZonePiecePanel(zoneTemplate);
        }
        else if (_smallZoneVariables.InfoType == SmallZoneInfoType.ZoneInfo)
        {
            BuildZoneInfoPanel(zoneTemplate);
        }
        SetSmallZoneInfoType(_smallZoneVariables.InfoType);

        if (!zoneTemplate.IsExtended())
        {
            zoneTemplate.ExtendDetailPanel();
            _smallZoneVariables.SelectedSmallZoneNumber = (zoneTemplate.ZoneData != null) ? zoneTemplate.ZoneData.ZoneNumber : 0;
        }

        foreach (var otherZoneTemplate in _smallZoneVariables.ZoneButtonList)
        {
            if (otherZoneTemplate.Equals(zoneTemplate))
                continue;

            if (otherZoneTemplate.IsExtended())
                otherZoneTemplate.FoldDetailPanel();
        }
    }

    /// <summary>
    /// 선행 소지역을 클라이언트 액션으로 실행시, 클라이언트 액션 후 소지역으 진입을 하도록 분기
    /// </summary>
    private void OnClickEnterSmallZone(SmallZoneTemplateComponent zoneTemplate)
    {
        // Cutscene-only zones play their cutscene instead of sending an entry request.
        if (zoneTemplate.ZoneData.IsCutSceneOnlyZone())
        {
            ProcessCutSceneOnly(zoneTemplate.ZoneNumber);
        }
        else
        {
            // Entering the zone already in progress, or entering with no zone in progress, needs
            // no confirmation.
            if (WorldMapObjects.PrevAreaButton.ZoneNumber == zoneTemplate.ZoneNumber)
            {
                EnterSmallZoneFinal(zoneTemplate);
                return;
            }

            if (WorldMapObjects.PrevAreaButton.ZoneData == null)
            {
                EnterSmallZoneFinal(zoneTemplate);
                return;
            }

            // Entering a different zone while one is in progress asks for confirmation first.
            // Entry types other than Trigger, Daily and Normal enter directly.
            switch (_prevZoneEnterType)
            {
                case ZoneEnterType.Trigger:
                case ZoneEnterType.Daily:
                    // The Trigger or Daily branch and the Normal branch differ only in which
                    // message key wraps the in-progress zone's name before it is placed in the
                    // shared alert message.
                    var zoneNameAlert = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_ALERT_ZONE_NAME_ALERT,
                        "value", WorldMapObjects.PrevAreaButton.ZoneData.ZoneName);
                    var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_ALERT_MESSAGE,
                        "value", zoneNameAlert);

                    PersistentScene.Static.ShowConfirmPopup(message, () =>
                    {
                        EnterSmallZoneFinal(zoneTemplate);
                    });

                    break;
                case ZoneEnterType.Normal:
                    var zoneName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_ALERT_ZONE_NAME_NORMAL,
                        "value", WorldMapObjects.PrevAreaButton.ZoneData.ZoneName);
                    var msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_ALERT_MESSAGE,
                        "value", zoneName);

                    PersistentScene.Static.ShowConfirmPopup(msg, () =>
                    {
                        EnterSmallZoneFinal(zoneTemplate);
                    });
                    break;
                default:
                    EnterSmallZoneFinal(zoneTemplate);
                    break;
            }
        }
    }

    /// <summary>
    /// Trigger zones are requested with the Trigger area type and a response callback that fades to
    /// black for 0.2 seconds before changing scene. Every other zone is requested with the Default
    /// type and no callback, so what follows that request is left to RequestEnterArea.
    /// </summary>
    private void EnterSmallZoneFinal(SmallZoneTemplateComponent zoneTemplate)
    {
        if (zoneTemplate.ZoneData.IsTriggerZone())
        {
            // 이벤트 지역 진입
            AdventureScene.RequestEnterArea(zoneTemplate.ZoneNumber, Shared.AreaEnter.AdventureAreaType.Trigger, zoneTemplate.EventKey, zoneTemplate.EventType, response =>
            {
                // 화면 이동
                PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(0.2f, Color.black, () =>
                {
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeDimension, true, null, false, false);

                    // Tutorial 단계를 진행시키기 위한 용도
                    PersistentScene.Static.HandleClientEvent(ClientEventType.SelectSmallZone, new SelectSmallZoneEventData() { ZoneId = response.UserAreaMapData.ZoneNumber, IsNewMap = response.IsNewMap });

                    // 연속턴 이닛데이타를 기다리기 위해 멈춤
                    PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                });

            });
        }
        else
        {
            // 일반지역진입
            AdventureScene.RequestEnterArea(zoneTemplate.ZoneNumber, Shared.AreaEnter.AdventureAreaType.Default, zoneTemplate.EventKey, zoneTemplate.EventType);
        }
    }

    /// <summary>
    /// Switches the open detail panel to zone info. The mode is kept in _smallZoneVariables, so
    /// later clicks and newly built templates follow it.
    /// </summary>
    private void OnClickSmallZoneInfo(SmallZoneTemplateComponent zoneTemplate)
    {
        BuildZoneInfoPanel(zoneTemplate);
        SetSmallZoneInfoType(SmallZoneInfoType.ZoneInfo);
    }

    /// <summary>
    /// Same as the info button, but for the piece collection panel.
    /// </summary>
    private void OnClickSmallZonePiece(SmallZoneTemplateComponent zoneTemplate)
    {
        BuildZonePiecePanel(zoneTemplate);
        SetSmallZoneInfoType(SmallZoneInfoType.PieceData);
    }

    /// <summary>
    /// Copies the server state into the shared adventure and battle context, then keeps the buff
    /// rates, alert flags and entry type for this scene. Each list is cleared before it is
    /// refilled, so a later response replaces the data instead of appending to it. The world map is
    /// built before the opening screen is chosen, because the challenge path of
    /// InitializeUiByPrevScene draws from the challenge world-map button. isTutorial only hides the
    /// challenge button.
    /// </summary>
    public void InitAreaData(Shared.AreaList.Response response, bool isTutorial = false)
    {
        PersistentScene.Static.BattleDataManager.BattleData = response.SoloBattleData;
        PersistentScene.Static.AdventureContext.UserAreaMapData = response.UserAreaMapData;
        PersistentScene.Static.AdventureContext.UserAdventureData = response.AreaInfo;
        PersistentScene.Static.AdventureContext.InactiveSmallzoneIds = response.InactiveSmallzoneIds;
        PersistentScene.Static.AdventureContext.RefreshTriggerEvent(response.TriggerEvent);
        PersistentScene.Static.AdventureContext.ShowContentPopup(false);
        _userExpBuffRate = response.UserExpBuffRate;
        _goldBuffRate = response.GoldBuffRate;
        _eventPointBuffRate = response.EventPointBuffRate;
        _endlessAreaActived = response.IsActivedEndlessArea;
        _endlessAlert = response.EndlessAlert;
        _dailyAlert = response.DailyAlert;
        _prevZoneEnterType = response.PrevZoneEnterType;

        _challengeMissionDataList.Clear();
        if (response.ChallengeMission != null)
        {
            _challengeMissionDataList.AddRange(response.ChallengeMission);
        }

        _completedChallengeIndexList.Clear();
        if (response.CompletedChallengeIndex != null)
        {
            _completedChallengeIndexList.AddRange(response.CompletedChallengeIndex);
        }

        _dailyZoneEnterCountInfoDic.Clear();
        if (response.DailyZoneInfo != null)
        {
            // Keyed by zone number. Dictionary.Add throws if the response repeats a zone number.
            foreach (var areaInfo in response.DailyZoneInfo)
            {
                _dailyZoneEnterCountInfoDic.Add(areaInfo.ZoneNumber, areaInfo);
            }
        }

        InitializeWorldMap(isTutorial);
        InitializeUiByPrevScene();
    }

    /// <summary>
    /// When returning from a challenge mission, the scene reopens that mission's small-zone list,
    /// or the challenge menu if the list comes out empty. Otherwise it opens on the world map.
    /// </summary>
    private void InitializeUiByPrevScene()
    {
        var middleZoneNumber = 0;

        var prevStateType = CheckPrevProcessType(out middleZoneNumber);
        switch (prevStateType)
        {
            case ProcessByPrevSceneType.Challenge:
                {
                    _isChallengeMenu = true;
                    var isSelected = DrawChallengeMissionSelected(middleZoneNumber);
                    if (isSelected == true)
                    {
                        SetStateUI(StateUI.SmallZone);
                    }
                    else
                    {
                        SetStateUI(StateUI.ChallengeMenu);
                    }
                }
                break;
            case ProcessByPrevSceneType.None:
            default:
                SetStateUI(StateUI.WorldMap);
                break;
        }
    }

    /// <summary>
    /// Reads the mission index left in the adventure context and immediately resets it to 0, so the
    /// return-to-challenge path runs only once. A positive index is searched for in every mission
    /// group, and the middle zone of the first group containing it is returned. An index of 0 or
    /// less, or one not found, gives None with middleZoneNumber 0.
    /// </summary>
    private ProcessByPrevSceneType CheckPrevProcessType(out int middleZoneNumber)
    {
        middleZoneNumber = 0;

        var index = PersistentScene.Static.AdventureContext.ChallengeMissionIndex;
        PersistentScene.Static.AdventureContext.ChallengeMissionIndex = 0;

        //챌린지 미션 진입
        if (index > 0)
        {
            foreach (var data in _challengeMissionDataList)
            {
                if (data == null)
                    continue;

                var missionData = data.List.FirstOrDefault(e =>
                {
                    return e.Index == index;
                });
                
                if(missionData != null)
                {
                    middleZoneNumber = data.MiddleZone;
                    return ProcessByPrevSceneType.Challenge;
                }
            }
        }

        return ProcessByPrevSceneType.None;
    }

    /// <summary>
    /// Requesting the current state again does nothing, so the slide animation is not replayed.
    /// moveFlag is a constant true, so each case shows one root and hides the other three.
    /// </summary>
    private void SetStateUI(StateUI stateUI)
    {
        if (_stateUI == stateUI)
            return;

        _stateUI = stateUI;

        const bool moveFlag = true;
        switch(stateUI)
        {
            case StateUI.WorldMap:
                // Reaching the world map clears the challenge flag, so later back actions from
                // lists return to the world map and not to the challenge menu.
                _isChallengeMenu = false;
                UIHelper.EnableGameObject(MiddleZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(SmallZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(WorldMapObjects.Root, moveFlag);
                UIHelper.EnableGameObject(ChallengeObjects.Root, !moveFlag);
                break;

            case StateUI.MiddleZone:
                UIHelper.EnableGameObject(WorldMapObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(SmallZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(MiddleZoneObjects.Root, moveFlag);
                UIHelper.EnableGameObject(ChallengeObjects.Root, !moveFlag);

                // Slides the list in from x 380 to x -190 at speed 15, then resets the scroll view
                // once the slide ends.
                if (MiddleZoneObjects.Root != null)
                {
                    StartCoroutine(SlideZoneListCoroutine(MiddleZoneObjects.Root.transform,
                        SlideListStartPositionX, SlideListEndPositionX, 15,
                        () =>
                        {
                            var scrollView = MiddleZoneObjects.Root.GetComponentInChildren<UIDraggablePanel>();
                            if (scrollView != null)
                            {
                                scrollView.ResetPosition();
                            }
                        }));
                }

                // Marks the middle-zone button whose small-zone list was drawn last.
                UpdateHighlitedMiddleZoneButton();
                break;

            case StateUI.SmallZone:
                UIHelper.EnableGameObject(WorldMapObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(MiddleZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(SmallZoneObjects.Root, moveFlag);
                UIHelper.EnableGameObject(ChallengeObjects.Root, !moveFlag);

                if (SmallZoneObjects.Root != null)
                {
                    // The zone info panel is hidden while the list slides in, then restored to
                    // whatever visibility it had before the slide.
                    var zoneInfoRootEnabled = UIHelper.IsUiWidgetVisible(ZoneInfoObjects.Root);
                    UIHelper.EnableGameObject(ZoneInfoObjects.Root, !moveFlag);
    
                    StartCoroutine(SlideZoneListCoroutine(SmallZoneObjects.Root.transform,
                         SlideListStartPositionX, SlideListEndPositionX, 10,
                        () =>
                         {
                             var scrollView = SmallZoneObjects.Root.GetComponentInChildren<UIDraggablePanel>();
                             if (scrollView != null)
                             {
                                 // The scroll view's x is reset to 0 before ResetPosition, so a
                                 // horizontal offset left from an earlier drag does not carry
                                 // over.
                                 scrollView.transform.localPosition = new Vector3(0f, scrollView.transform.localPosition.y, scrollView.transform.localPosition.z);
                                 scrollView.ResetPosition();
                             }
                             UIHelper.EnableGameObject(ZoneInfoObjects.Root, zoneInfoRootEnabled);
                        }));
                }
                break;
            case StateUI.ChallengeMenu:
                {
                    _isChallengeMenu = true;
                    UIHelper.EnableGameObject(WorldMapObjects.Root, !moveFlag);
                    UIHelper.EnableGameObject(MiddleZoneObjects.Root, !moveFlag);
                    UIHelper.EnableGameObject(SmallZoneObjects.Root, !moveFlag);
                    UIHelper.EnableGameObject(ChallengeObjects.Root, moveFlag);

                    // The comic button needs received comic data. The mission button needs at
                    // least one mission group and the challenge content switch turned on. The
                    // learn button needs a ChallengeLearn middle zone seen while building the
                    // world map.
                    var getComicStatusResult = PersistentScene.Static.ContentsSwitchStatusManager.GetStatus(ContentsSwitchStatus.ContentsType.Challenge);
                    ChallengeObjects.ComicButtonController.SetButtonEnable(_challengeComicData != null);
                    ChallengeObjects.ChallengeButtonController.SetButtonEnable(_challengeMissionDataList.Count > 0 && getComicStatusResult);
                    ChallengeObjects.LearnButtonController.SetButtonEnable(_challengeLearnExist == true);
                }
                break;    
            default:
                // none
                UIHelper.EnableGameObject(WorldMapObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(MiddleZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(SmallZoneObjects.Root, !moveFlag);
                UIHelper.EnableGameObject(ChallengeObjects.Root, !moveFlag);
                break;
        }
    }

    /// <summary>
    /// Both list screens slide from 380 to -190, a distance of 570 units.
    /// </summary>
    private const float SlideListStartPositionX = 380;
    private const float SlideListEndPositionX = -190;
    /// <summary>
    /// Eases out: each frame moves the remaining distance by the fraction deltaTime times speed,
    /// and Mathf.Lerp clamps that fraction at 1. The loop ends once within 0.1 percent of the total
    /// distance, which is 0.57 units for the 570 unit slide, then snaps to the end and runs the
    /// callback. At 60 fps with speed 15 each frame covers a quarter of what remains, so the slide
    /// takes about 25 frames. A null transform exits at once without running the callback.
    /// </summary>
    private static IEnumerator SlideZoneListCoroutine(Transform rootTransform, float startPositionX, float endPositionX, float speed, Action onSlide = null)
    {
        if (rootTransform == null)
            yield break;

        var positionY = rootTransform.localPosition.y;
        var positionZ = rootTransform.localPosition.z;
        rootTransform.localPosition = new Vector3(startPositionX, positionY, positionZ);
        while (true)
        {
            var newPositionX = Mathf.Lerp(rootTransform.localPosition.x, endPositionX, Time.deltaTime * speed);
            if (Mathf.Abs(newPositionX - endPositionX) < Mathf.Abs(startPositionX - endPositionX) * 0.001f)
                break;

            rootTransform.localPosition = new Vector3(newPositionX, positionY, positionZ);
            yield return null;
        }

        rootTransform.localPosition = new Vector3(endPositionX, positionY, positionZ);
        if (onSlide != null)
        {
            onSlide();
        }
    }

    /// <summary>
    /// The type is stored even when forceHide hides both panels, so the next click reopens the same
    /// kind of panel.
    /// </summary>
    private void SetSmallZoneInfoType(SmallZoneInfoType type, bool forceHide = false)
    {
        _smallZoneVariables.InfoType = type;
        if (forceHide)
        {
            UIHelper.EnableGameObject(ZoneInfoObjects.Root, false);
            UIHelper.EnableGameObject(PieceInfoObjects.Root, false);
            return;
        }

        switch (type)
        {
            case SmallZoneInfoType.ZoneInfo:
                UIHelper.EnableGameObject(PieceInfoObjects.Root, false);
                UIHelper.EnableGameObject(ZoneInfoObjects.Root, true);
                break;
            case SmallZoneInfoType.PieceData:
                UIHelper.EnableGameObject(ZoneInfoObjects.Root, false);
                UIHelper.EnableGameObject(PieceInfoObjects.Root, true);
                break;
            default:
                UIHelper.EnableGameObject(ZoneInfoObjects.Root, false);
                UIHelper.EnableGameObject(PieceInfoObjects.Root, false);
                break;
        }

        // Every template is told whether it is in zone-info mode, which means any type other than
        // PieceData.
        foreach (var zoneTemplate in _smallZoneVariables.ZoneButtonList)
            zoneTemplate.SetZoneInfoMode(_smallZoneVariables.InfoType != SmallZoneInfoType.PieceData);
    }

    #region Functions to draw data
    /// <summary>
    /// 월드맵
    /// </summary>
    private void InitializeWorldMap(bool isTutorial = false)
    {
        // Endless needs both the server activation flag and the content switch.
        var getEndlessAreaStatusResult = PersistentScene.Static.ContentsSwitchStatusManager.GetStatus(Shared.ContentsSwitchStatus.ContentsType.EndlessArea);

        // Every data-driven button starts hidden and is shown again only when a zone is mapped to
        // it below.
        UIHelper.EnableGameObject(WorldMapObjects.Button1Scenario, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button2Tutorial, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button3Test, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button4Daily, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button5Event, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button6Trigger, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button7SubScenario, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button8ReplayStory, false);
        UIHelper.EnableGameObject(WorldMapObjects.Button9EndlessArea, _endlessAreaActived && getEndlessAreaStatusResult);
        UIHelper.EnableGameObject(WorldMapObjects.Button10ChallengeArea, !isTutorial);

        UIHelper.EnableGameObject(WorldMapObjects.AlertMarkDaily, _dailyAlert);
        UIHelper.EnableGameObject(WorldMapObjects.AlertMarkEndless, _endlessAlert);

        // Records which button types are already configured. Endless and challenge are seeded
        // first, so zone data can never reconfigure them, and they are still included in the
        // blocking pass at the end.
        var buttonDict = new Dictionary<ZoneButtonType, WorldMapButtonTemplateComponent>();
        buttonDict.Add(ZoneButtonType.Endless, WorldMapObjects.Button9EndlessArea);
        buttonDict.Add(ZoneButtonType.Challenge, WorldMapObjects.Button10ChallengeArea);

        // One pass per middle zone the user has progress in. The first zone mapped to a category
        // configures its button, and later zones of that category only add the new mark.
        foreach (var userAdventureData in PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas)
        {
            var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(userAdventureData.ZoneNumber);
            if (middleZoneData == null)
            {
                continue;
            }

            // A cleared zone whose next middle zone exists in both the zone data and the user
            // progress is skipped, so a chain of zones is represented by its latest member.
            // Example: with A cleared and its next zone B present, A is skipped and B is
            // processed.
            var isCleared = CheckMiddleZoneCleared(middleZoneData.ZoneNumber);
            if (isCleared)
            {
                var nextMiddleZone = middleZoneData.NextMiddleZone;
                if (nextMiddleZone > 0)
                {
                    var nextMiddleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(nextMiddleZone);
                    var nextUserAdventureData = PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas.FirstOrDefault(e => e.ZoneNumber == nextMiddleZone);
                    if (nextMiddleZoneData != null && nextUserAdventureData != null)
                        continue;
                }
            }

            ZoneButtonType zoneButtonType;
            WorldMapButtonTemplateComponent templateType;
            CheckWorldMapButtonType(middleZoneData.ZoneSubType, out zoneButtonType, out templateType);

            // Learn zones get no world-map button. They only enable the learn button in the
            // challenge menu.
            if (zoneButtonType == ZoneButtonType.ChallengeLearn)
            {
                _challengeLearnExist = true;
            }

            if (templateType == null)
                continue;

            if (!buttonDict.ContainsKey(zoneButtonType))
            {
                // 현재 활성화 된 소지역 갯수 계산
                var availableSmallZoneCount = 0;
                for (int index = 0; index < middleZoneData.SmallzoneCount; index++)
                {
                    if (index > userAdventureData.ZoneIndex)
                        break;

                    if (PersistentScene.Static.AdventureContext.InactiveSmallzoneIds != null)
                    {
                        // FirstOrDefault returns 0 when the id is not in the inactive list, so any
                        // non-zero result means the zone is inactive.
                        var inactiveZoneNumber = PersistentScene.Static.AdventureContext.InactiveSmallzoneIds.FirstOrDefault(e => e == middleZoneData.SmallzoneStartNumber + index);
                        if (inactiveZoneNumber != 0)
                            continue;
                    }

                    var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(middleZoneData.SmallzoneStartNumber + index);
                    if (smallZoneData == null)
                    {
                        continue;
                    }

                    availableSmallZoneCount++;
                }

                // A category whose first zone has no usable small zone stays hidden, and a later
                // zone of the same category may still configure the button.
                if (availableSmallZoneCount <= 0)
                    continue;

                // 진행중인 소지역이 있으면 진행중인 소지역 갯수를 카운트 한다.
                var visitedCount = 0;
                for (int index = 0; index < middleZoneData.SmallzoneCount; index++)
                {
                    if (userAdventureData.ZoneIndex > index)
                    {
                        visitedCount++;
                    }
                }

                templateType.SetZoneData(middleZoneData, zoneButtonType, visitedCount);
                templateType.OnButtonZone = OnClickWorldMapButton;
                UIHelper.EnableGameObject(templateType.gameObject, true);

                buttonDict.Add(zoneButtonType, templateType);
            }

            var isNewMark = false;
            // Only zones that are not small-zone-open check the new mark. They look at the current
            // small zone at the user's index: a level-locked zone gets no mark, and an unvisited
            // zone sets one.
            if (!middleZoneData.IsSmallZoneOpen())
            {
                var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(middleZoneData.SmallzoneStartNumber + userAdventureData.ZoneIndex);
                if (smallZoneData != null)
                {
                    if (smallZoneData.LimitLevel > 0 &&
                        smallZoneData.LimitLevel > PersistentScene.Static.AccountInfo.Level)
                        {
                            continue;
                        }

                    if (!userAdventureData.IsVisitedSmallZone(middleZoneData, smallZoneData.ZoneNumber))
                        isNewMark = true;
                }
            }

            if (isNewMark)
                UIHelper.EnableGameObject(templateType.NewMark, true);
        }

        foreach (var eventData in PersistentScene.Static.AdventureContext.TriggerEventAdventureDataList)
        {
            // The server end time is converted with the client time offset. Events whose remaining
            // seconds are negative are ignored.
            var remainTimeSpan = PersistentScene.Static.GetOffsetApplyedClientTime(eventData.EndTimeMs) - DateTime.Now;
            var remainTime = (int)remainTimeSpan.TotalSeconds;
            if (remainTime < 0)
                continue;

            var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(eventData.ZoneNumber);
            if (smallZoneData == null)
            {
                continue;
            }

            ZoneButtonType zoneButtonType;
            WorldMapButtonTemplateComponent templateType;
            CheckWorldMapButtonType(smallZoneData.ZoneSubType, out zoneButtonType, out templateType);

            if (templateType == null)
                continue;

            // The first live event of a category configures its button with the trigger middle
            // zone data and zero visited zones.
            if (!buttonDict.ContainsKey(zoneButtonType))
            {
                var triggerMiddleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetTriggerZoneData((Shared.DataClass.ZoneSubType)smallZoneData.ZoneSubType);
                if (triggerMiddleZoneData == null)
                    continue;

                templateType.SetZoneData(triggerMiddleZoneData, zoneButtonType, 0);
                templateType.OnButtonZone = OnClickWorldMapButton;
                UIHelper.EnableGameObject(templateType.gameObject, true);

                buttonDict.Add(zoneButtonType, templateType);
            }

            // With several events on one button, the latest end time is kept. The time label is
            // emptied here and made visible.
            templateType.EndTimeMs = Math.Max(templateType.EndTimeMs, eventData.EndTimeMs);

            UIHelper.SetUiLabelText(templateType.TimeLabel, string.Empty);
            UIHelper.EnableGameObject(templateType.TimeLabel, true);
            UIHelper.EnableGameObject(templateType.NewMark, PersistentScene.Static.AdventureContext.NewTriggerZoneExist);
        }

        #region 진행중 버튼
        // The in-progress zone button is shown only when SetPrevZoneButton finds a valid
        // unfinished zone.
        var prevZoneExist = SetPrevZoneButton();
        UIHelper.EnableGameObject(WorldMapObjects.PrevAreaButton, prevZoneExist);
        #endregion

        // Every configured button whose subtype the server blocked is disabled, and its click
        // shows the disable message instead of opening a list.
        if (_blockedButtonSet.Count > 0)
        {
            foreach(var item in buttonDict.Values)
            {
                if(_blockedButtonSet.Contains(item.ZoneSubType))
                {
                    item.SetButtonEnable(false);
                    item.OnButtonZone = OnClickWorldMapButtonDisabled;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilt from each area-list response before InitAreaData runs, because InitializeWorldMap
    /// reads it.
    /// </summary>
    private readonly HashSet<ZoneSubType> _blockedButtonSet = new HashSet<ZoneSubType>();

    /// <summary>
    /// Fills the in-progress button from the user's map data. It requires the map to be present and
    /// not completed, its small zone to have data, and, for non-trigger zones, a parent middle zone
    /// to exist. On success it binds the enter handler and returns true.
    /// </summary>
    private bool SetPrevZoneButton()
    {
        var areaData = PersistentScene.Static.AdventureContext.UserAreaMapData;
        if (areaData == null || areaData.Completed)
        {
            return false;
        }

        var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(areaData.ZoneNumber);
        if (smallZoneData == null)
        {
            return false;
        }

        if (!smallZoneData.IsTriggerZone())
        {
            var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(smallZoneData.ParentZoneNumber);
            if (middleZoneData == null)
            {
                return false;
            }
        }

        WorldMapObjects.PrevAreaButton.SetPrevAreaData(smallZoneData, PersistentScene.Static.AdventureContext.UserAreaMapData);
        WorldMapObjects.PrevAreaButton.OnButtonEnter = OnClickEnterSmallZone;
        return true;
    }

    /// <summary>
    /// Maps a zone subtype to its world-map button. Normal zones use the Test button, and both
    /// trigger subtypes share the Trigger button. Learn and unknown subtypes get no template, and
    /// unknown ones also get the None type.
    /// </summary>
    private void CheckWorldMapButtonType(int zoneSubType, out ZoneButtonType zoneButtonType, out WorldMapButtonTemplateComponent templateType)
    {
        switch ((ZoneSubType)zoneSubType)
        {
            case ZoneSubType.Normal:
                zoneButtonType = ZoneButtonType.Test;
                templateType = WorldMapObjects.Button3Test;
                break;
            case ZoneSubType.Scenario:
                zoneButtonType = ZoneButtonType.Scenario;
                templateType = WorldMapObjects.Button1Scenario;
                break;
            case ZoneSubType.Event:
                zoneButtonType = ZoneButtonType.Event;
                templateType = WorldMapObjects.Button5Event;
                break;
            case ZoneSubType.Daily:
                zoneButtonType = ZoneButtonType.Daily;
                templateType = WorldMapObjects.Button4Daily;
                break;
            case ZoneSubType.Tutorial:
                zoneButtonType = ZoneButtonType.Tutorial;
                templateType = WorldMapObjects.Button2Tutorial;
                break;
            case ZoneSubType.TriggerSummon:
            case ZoneSubType.Trigger:
                zoneButtonType = ZoneButtonType.Trigger;
                templateType = WorldMapObjects.Button6Trigger;
                break;
            case ZoneSubType.SubScenario:
                zoneButtonType = ZoneButtonType.SubScenario;
                templateType = WorldMapObjects.Button7SubScenario;
                break;
            case ZoneSubType.ReplayStory:
                zoneButtonType = ZoneButtonType.ReplayStory;
                templateType = WorldMapObjects.Button8ReplayStory;
                break;
            case ZoneSubType.ChallengeLearn:
                zoneButtonType = ZoneButtonType.ChallengeLearn;
                templateType = null; // 개별 버튼 만들지 않고 챌린지 메뉴에 있는 버튼으로 사용한다.
                break;
            default:
                zoneButtonType = ZoneButtonType.None;
                templateType = null;
                break;
        }
    }

    /// <summary>
    /// A middle zone counts as cleared once the user's index reaches its small-zone count. Example:
    /// with 5 small zones, index 5 is cleared and index 4 is not. An unknown zone or a zone with no
    /// user record counts as not cleared.
    /// </summary>
    private static bool CheckMiddleZoneCleared(int middleZoneId)
    {
        var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(middleZoneId);
        if (middleZoneData == null)
        {
            return false;
        }

        var userAdventureDataSub = PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas.
                FirstOrDefault(e => e.ZoneNumber == middleZoneId);
        if (userAdventureDataSub == null)
        {
            return false;
        }

        if (userAdventureDataSub.ZoneIndex < middleZoneData.SmallzoneCount)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the middle-zone list for a category and returns whether it has any entry. A repeat
    /// click with the same subtype and button type returns the cached answer without touching the
    /// grid.
    /// </summary>
    private bool DrawMiddleZoneList(Shared.DataClass.ZoneSubType zoneSubType, ZoneButtonType zoneButtonType)
    {
        if (_middleZoneVariables.PrevZoneSubType == zoneSubType &&
            _middleZoneVariables.PrevButtonType == zoneButtonType)
        {
            return _middleZoneVariables.ZoneButtonList.Count > 0;
        }

        UIHelper.EnableGameObject(MiddleZoneObjects.Root, true);
        // Old clones are removed and the cached keys updated before drawing, so a list that comes
        // out empty still caches its key.
        UIHelper.ClearListObjectComponent(MiddleZoneObjects.Grid);

        _middleZoneVariables.Clear();
        _middleZoneVariables.PrevZoneSubType = zoneSubType;
        _middleZoneVariables.PrevButtonType = zoneButtonType;

        switch (zoneButtonType)
        {
            case ZoneButtonType.Trigger:
                // One entry per trigger middle zone. Several live events under the same middle
                // zone are merged by BuildMiddleZoneButton's lookup by zone number.
                foreach (var areaInfo in PersistentScene.Static.AdventureContext.TriggerEventAdventureDataList)
                {
                    var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(areaInfo.ZoneNumber);
                    if (smallZoneData == null)
                    {
                        continue;
                    }

                    var remainTimeSpan = PersistentScene.Static.GetOffsetApplyedClientTime(areaInfo.EndTimeMs) - DateTime.Now;
                    var remainTime = (int)remainTimeSpan.TotalSeconds;
                    if (remainTime < 0)
                        continue;

                    var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetTriggerZoneData((Shared.DataClass.ZoneSubType)smallZoneData.ZoneSubType);
                    if (middleZoneData == null)
                    {
                        continue;
                    }

                    BuildMiddleZoneButton(zoneButtonType, middleZoneData, smallZoneData, null, areaInfo);
                }
                break;

            // One entry per mission group. Each entry gets a fresh copy of the middle zone data
            // holding only its number, name, subtype and chapter.
            case ZoneButtonType.Challenge:
                // 소지역 정보를 생성하기 위해 난이도별 소지역 정보를 사용한다.
                foreach (var missionData in _challengeMissionDataList)
                {
                    if (missionData == null)
                        continue;

                    var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(missionData.MiddleZone);
                    if (middleZoneData == null)
                    {
                        continue;
                    }

                    var middleZoneTemplate = UIHelper.AddListObject<MiddleZoneTemplateComponent>(MiddleZoneObjects.TemplateButton, MiddleZoneObjects.Grid);
                    if (middleZoneTemplate == null)
                        continue;
                    _middleZoneVariables.ZoneButtonList.Add(middleZoneTemplate);

                    middleZoneTemplate.SetZoneData(new MiddleZoneData() { ZoneNumber = middleZoneData.ZoneNumber, ZoneName = middleZoneData.ZoneName, ZoneSubType = middleZoneData.ZoneSubType, Chapter = middleZoneData.Chapter }, zoneButtonType);
                    middleZoneTemplate.OnButtonZone = OnClickMiddleZone;

                    // The lock level is the lowest LimitLevel among the group's missions. A group
                    // with no missions ends at 0 and is never locked.
                    var middleZoneLimitLevel = int.MaxValue;
                    foreach (var item in missionData.List)
                    {
                        middleZoneLimitLevel = Math.Min(middleZoneLimitLevel, item.LimitLevel);
                    }
                    if (middleZoneLimitLevel == int.MaxValue)
                        middleZoneLimitLevel = 0;

                    var currLevel = PersistentScene.Static.AccountInfo.Level;
                    if (currLevel < middleZoneLimitLevel)
                    {
                        middleZoneTemplate.SetLimitLevelInfo(middleZoneLimitLevel);
                    }

                    UIHelper.EnableGameObject(middleZoneTemplate, true);
                    NGUITools.AddWidgetCollider(middleZoneTemplate.gameObject);
                }

                break;

            default:
                var middleZoneDatas = PersistentScene.Static.MiddleZoneDataManager.GetAreaListBySubType((int)zoneSubType);
                if (middleZoneDatas == null)
                {
                    break;
                }

                var maxCount = middleZoneDatas.Count;
                // Walks the subtype's zones from last to first, adding entries in the reverse of
                // the data manager's order.
                for (int index = maxCount - 1; index >= 0; index--)
                {
                    var middleZoneData = middleZoneDatas[index];
                    if (middleZoneData.IsTriggerZone())
                        continue;

                    var adventureDataSub = PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas.
                        FirstOrDefault(userAdventureDataSub => userAdventureDataSub.ZoneNumber == middleZoneData.ZoneNumber);
                    if (adventureDataSub == null)
                    {
                        continue;
                    }

                    // A zone appears only after the middle zone before it is cleared.
                    var prevMiddleZoneNumber = middleZoneData.PrevMiddleZone;
                    if (prevMiddleZoneNumber > 0)
                    {
                        var isCleared = CheckMiddleZoneCleared(prevMiddleZoneNumber);
                        if (!isCleared)
                        {
                            continue;
                        }
                    }

                    // Finds the highest active small zone the user has unlocked. A zone with none
                    // of them gets no entry.
                    SmallZoneData lastSmallZoneData = null;
                    var availableSmallZoneCount = 0;
                    var lastSmallZoneNumber = middleZoneData.SmallzoneStartNumber + adventureDataSub.ZoneIndex;
                    for (int eeIndex = 0; eeIndex < middleZoneData.SmallzoneCount; eeIndex++)
                    {
                        if (eeIndex > adventureDataSub.ZoneIndex)
                            break;

                        if (PersistentScene.Static.AdventureContext.InactiveSmallzoneIds != null)
                        {
                            var inactiveZoneNumber = PersistentScene.Static.AdventureContext.InactiveSmallzoneIds.FirstOrDefault(e => e == middleZoneData.SmallzoneStartNumber + eeIndex);
                            if (inactiveZoneNumber != 0)
                                continue;
                        }

                        var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(middleZoneData.SmallzoneStartNumber + eeIndex);
                        if (smallZoneData == null)
                        {
                            continue;
                        }

                        lastSmallZoneData = smallZoneData;
                        availableSmallZoneCount++;
                    }

                    if (availableSmallZoneCount <= 0)
                        continue;

                    BuildMiddleZoneButton(zoneButtonType, middleZoneData, lastSmallZoneData, adventureDataSub, null);
                }
                break;
        }

        // The voice button shows only on scenario lists, and only when UpdateScene reports voice
        // files still to fetch. The file list gathered for that check is not kept.
        if (zoneSubType == Shared.DataClass.ZoneSubType.Scenario)
        {
			List<string> files = new List<string> ();
			var leftVoice = UpdateScene.IsLeftVoiceFiles (ref files);

			UIHelper.EnableGameObject (ZoneInfoObjects.ButtonSoundDown, leftVoice);
        }
        else
        {
			UIHelper.EnableGameObject (ZoneInfoObjects.ButtonSoundDown, false);
        }

        // A populated list gets drag handling on its grid and scroll view. An empty one hides the
        // root again, since the root was enabled before drawing.
        if (_middleZoneVariables.ZoneButtonList.Count > 0)
        {
            UIHelper.InitDrag(MiddleZoneObjects.Grid);
            var scrollView = MiddleZoneObjects.Root.GetComponentInChildren<UIDraggablePanel>();
            UIHelper.AttachDragablePannelContentRecursively(scrollView);

            return true;
        }
        else
        {
            UIHelper.EnableGameObject(MiddleZoneObjects.Root, false);
            return false;
        }
    }

    /// <summary>
    /// Reuses the entry already built for the same middle zone number, otherwise clones a new one.
    /// Last-only zones need lastSmallZoneData to be the user's current small zone. Trigger calls
    /// pass no user data, which makes the target int.MaxValue, so last-only trigger zones get no
    /// entry. Level locking and the new mark are applied only when user progress is given.
    /// </summary>
    public void BuildMiddleZoneButton(ZoneButtonType buttonType, MiddleZoneData middleZoneData,
        SmallZoneData lastSmallZoneData,
        Shared.DataClass.UserAdventureDataSub userAdventureData, TriggerEventAdventureData eventData)
    {
        var middleZoneTemplate = _middleZoneVariables.ZoneButtonList.Find(
          (MiddleZoneTemplateComponent data) => { return data.ZoneData.ZoneNumber == middleZoneData.ZoneNumber; });

        if (middleZoneTemplate == null)
        {
            var lastZoneNumber = (userAdventureData != null) ? (middleZoneData.SmallzoneStartNumber + userAdventureData.ZoneIndex) : int.MaxValue;
            if (middleZoneData.IsSmallZoneLastOnly() && lastSmallZoneData.ZoneNumber != lastZoneNumber)
                return;

            middleZoneTemplate = UIHelper.AddListObject<MiddleZoneTemplateComponent>(MiddleZoneObjects.TemplateButton, MiddleZoneObjects.Grid);
            if (middleZoneTemplate != null)
            {
                _middleZoneVariables.ZoneButtonList.Add(middleZoneTemplate);
            }
        }

        if (middleZoneTemplate == null)
            return;

        middleZoneTemplate.SetZoneData(middleZoneData, buttonType);
        middleZoneTemplate.SetTriggerEventData(eventData);
        middleZoneTemplate.OnButtonZone = OnClickMiddleZone;

        if (userAdventureData != null)
        {
            // The current small zone number is clamped into the zone's own range. Example: start
            // 2001 with 10 zones and ZoneIndex 12 clamps to 2010.
            var lastAreaZoneNumber = middleZoneData.SmallzoneStartNumber + (middleZoneData.SmallzoneCount - 1);
            var availableAreaZoneNumber = middleZoneData.SmallzoneStartNumber + userAdventureData.ZoneIndex;
            availableAreaZoneNumber = Mathf.Max(availableAreaZoneNumber, 0);
            availableAreaZoneNumber = Mathf.Min(availableAreaZoneNumber, lastAreaZoneNumber);

            // The lock level is the lowest LimitLevel among the unlocked small zones. Example:
            // levels 5 and 10 give 5, so a level 3 player sees the entry locked at 5.
            var middleZoneLimitLevel = int.MaxValue;
            for (int rindex = middleZoneData.SmallzoneStartNumber; rindex <= availableAreaZoneNumber; rindex++)
            {
                var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(rindex);
                if (smallZoneData == null)
                {
                    continue;
                }
                middleZoneLimitLevel = Math.Min(middleZoneLimitLevel, smallZoneData.LimitLevel);
            }
            if (middleZoneLimitLevel == int.MaxValue)
                middleZoneLimitLevel = 0;

            var currLevel = PersistentScene.Static.AccountInfo.Level;
            if (currLevel < middleZoneLimitLevel)
            {
                middleZoneTemplate.SetLimitLevelInfo(middleZoneLimitLevel);
            }
            else
            {
                middleZoneTemplate.ClearLimitLevelInfo();

                if (middleZoneData.IsSmallZoneOpen() == false)
                {
                    // The new mark shows only while both the user's new index and zone index are
                    // 0.
                    var isNewMark = (userAdventureData.NewIndex == 0 && userAdventureData.ZoneIndex == 0);
                    UIHelper.EnableGameObject(middleZoneTemplate.NewMark, isNewMark);
                }
            }
        }

        UIHelper.EnableGameObject(middleZoneTemplate, true);
        NGUITools.AddWidgetCollider(middleZoneTemplate.gameObject);

        _middleZoneVariables.ZoneButtonList.Add(middleZoneTemplate);
    }

    /// <summary>
    /// Compares each entry's zone data by reference against the middle zone whose small-zone list
    /// was drawn last, and shows the selection sprite only on the match.
    /// </summary>
    private void UpdateHighlitedMiddleZoneButton()
    {
        foreach(var middleZoneTemplate in _middleZoneVariables.ZoneButtonList)
        {
            var isSelected = (middleZoneTemplate.ZoneData == _middleZoneVariables.ZoneData);
            UIHelper.EnableGameObject(middleZoneTemplate.SelectedSprite, isSelected);
        }
    }

    /// <summary>
    /// Rebuilds the small-zone list and returns whether it has any entry. The cache key is the zone
    /// number and subtype, so a repeat click with the same key returns the cached answer.
    /// </summary>
    private bool DrawSmallZoneList(MiddleZoneData zoneData, ZoneButtonType zoneButtonType)
    {
        var zoneSubType = (ZoneSubType)zoneData.ZoneSubType;
        if (_smallZoneVariables.PrevZoneNumber == zoneData.ZoneNumber &&
            _smallZoneVariables.PrevZoneSubType == zoneSubType)
        {
            return _smallZoneVariables.ZoneButtonList.Count > 0;
        }

        // Stored before the cache keys change, so UpdateHighlitedMiddleZoneButton can mark this
        // zone when the middle-zone screen is shown again.
        _middleZoneVariables.ZoneData = zoneData;

        UIHelper.EnableGameObject(SmallZoneObjects.Root, true);
        UIHelper.ClearListObjectComponent(SmallZoneObjects.Grid);

        _smallZoneVariables.Clear();
        _smallZoneVariables.PrevZoneSubType = zoneSubType;
        _smallZoneVariables.PrevButtonType = zoneButtonType;
        _smallZoneVariables.PrevZoneNumber = zoneData.ZoneNumber;

        //메뉴버튼처            
        var menuButtonEnabled = true;

        switch (zoneButtonType)
        {
            // Only live events whose trigger middle zone is the clicked zone are listed.
            case ZoneButtonType.Trigger:
                foreach (var areaInfo in PersistentScene.Static.AdventureContext.TriggerEventAdventureDataList)
                {
                    var remainTimeSpan = PersistentScene.Static.GetOffsetApplyedClientTime(areaInfo.EndTimeMs) - DateTime.Now;
                    var remainTime = (int)remainTimeSpan.TotalSeconds;
                    if (remainTime < 0)
                        continue;

                    var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(areaInfo.ZoneNumber);
                    if (smallZoneData == null)
                    {
                        continue;
                    }

                    var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetTriggerZoneData((Shared.DataClass.ZoneSubType)smallZoneData.ZoneSubType);
                    if (middleZoneData == null)
                    {
                        continue;
                    }

                    if (zoneData.ZoneNumber != middleZoneData.ZoneNumber)
                        continue;

                    BuildSmallZoneButton(middleZoneData, smallZoneData, null, 0, areaInfo);
                }
                break;

            case ZoneButtonType.Challenge:
                BuildChallengeAreaSmallzone(zoneData.ZoneNumber);
                break;

            case ZoneButtonType.Comic:
                // Comic lists disable the back-to-middle button, because they have no middle-zone
                // list behind them.
                menuButtonEnabled = false;
                BuildComicSmallZone();
                break;

            default:      
                var tempMiddleZoneData = new List<MiddleZoneData>() { zoneData };
                foreach (var middleZoneData in tempMiddleZoneData)
                {
                    if (middleZoneData.IsTriggerZone())
                        continue;

                    var middleZoneNumber = middleZoneData.ZoneNumber;
                    var adventureDataSub = PersistentScene.Static.AdventureContext.UserAdventureData.SubDatas.
                        FirstOrDefault(userAdventureDataSub => userAdventureDataSub.ZoneNumber == middleZoneNumber);
                    if (adventureDataSub == null)
                        continue;

                    // Walks from the last small zone down, skipping indices beyond the user's
                    // progress and inactive ids. BuildSmallZoneButton applies the remaining
                    // filters.
                    for (int index = middleZoneData.SmallzoneCount - 1; index >= 0; index--)
                    {
                        if (index > adventureDataSub.ZoneIndex)
                            continue;

                        if (PersistentScene.Static.AdventureContext.InactiveSmallzoneIds != null)
                        {
                            var inactiveZoneNumber = PersistentScene.Static.AdventureContext.InactiveSmallzoneIds.FirstOrDefault(e => e == middleZoneData.SmallzoneStartNumber + index);
                            if (inactiveZoneNumber != 0)
                                continue;
                        }

                        var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(middleZoneData.SmallzoneStartNumber + index);
                        if (smallZoneData == null)
                        {
                            continue;
                        }
                        
                        BuildSmallZoneButton(middleZoneData, smallZoneData, adventureDataSub, index, null);
                    }
                }
                break;
        }

        SmallZoneObjects.ButtonMiddleZone.SetButtonEnable(menuButtonEnabled);

        if (_smallZoneVariables.ZoneButtonList.Count > 0)
        {
            UIHelper.InitDrag(SmallZoneObjects.Grid);
            // Positions the entries and opens the first extendable one before the drag helpers
            // attach.
            InitSmallZoneList();

            var scrollView = SmallZoneObjects.Root.GetComponentInChildren<UIDraggablePanel>();
            UIHelper.AttachDragablePannelContentRecursively(scrollView);

            return true;
        }
        else
        {
            UIHelper.EnableGameObject(SmallZoneObjects.Root, false);
            return false;
        }
    }

    /// <summary>
    /// Stacks the templates downward from y 0 by their bound heights. The variable lastTemplate
    /// ends up holding the first template in the list. The first template with UseExtend is opened
    /// through OnClickSmallZone; if none has it, both detail panels are hidden while the stored
    /// mode is kept.
    /// </summary>
    private void InitSmallZoneList()
    {
        float currentY = 0;
        var foundInitialElementPosition = false;
        float initialElementPositionY = 0;
        SmallZoneTemplateComponent lastTemplate = null;
        SmallZoneTemplateComponent firstExtendedTemplate = null;
        foreach (var template in _smallZoneVariables.ZoneButtonList)
        {
            var newPosition = new Vector3(0, currentY, 0);
            var templateHeight = GetSmallZoneTemplateHeight(template);

            template.transform.localPosition = newPosition;
            currentY -= templateHeight;

            if (foundInitialElementPosition == false)
            {
                foundInitialElementPosition = true;
                initialElementPositionY = newPosition.y;

                lastTemplate = template;
            }

            if(firstExtendedTemplate == null && template.UseExtend)
            {
                firstExtendedTemplate = template;
            }
        }

        if(firstExtendedTemplate != null)
        {
            OnClickSmallZone(firstExtendedTemplate);
        }
        else
        {
            SetSmallZoneInfoType(_smallZoneVariables.InfoType, true);
        }

        // 컨텐츠가 화면에 보일 수 있도록 위치 보정
        var scrollView = SmallZoneObjects.Root.GetComponentInChildren<UIDraggablePanel>();
        if (scrollView != null)
        {
            var templateHeight = GetSmallZoneTemplateHeight(lastTemplate);
            var clipRange = scrollView.panel.clipRange;
            // The first entry always sits at y 0, so the scroll view is shifted only when the clip
            // height is less than that entry's height plus 100. Moving the view up and the clip
            // centre down by the same amount moves the content but not the visible window.
            // Example: clip height 300 and entry height 250 give a top of 50, so the shift is 50.
            var topY = -clipRange.w + templateHeight + 100f;
            if (initialElementPositionY < topY)
            {
                var delta = topY - initialElementPositionY;
                scrollView.transform.localPosition += Vector3.up * delta;
                scrollView.panel.clipRange = new Vector4(clipRange.x, clipRange.y - delta, clipRange.z, clipRange.w);
            }
        }
    }

    /// <summary>
    /// Measures the bounds of all widgets under the template, so the height grows while its detail
    /// panel extends. A null template measures 0.
    /// </summary>
    private float GetSmallZoneTemplateHeight(SmallZoneTemplateComponent component)
    {
        if (component == null)
            return 0;

        var bounds = NGUIMath.CalculateRelativeWidgetBounds(component.transform);
        var templateHeight = bounds.size.y;
        return templateHeight;
    }

    public void BuildSmallZoneButton(MiddleZoneData middleZoneData, SmallZoneData smallZoneData,
        Shared.DataClass.UserAdventureDataSub userAdventureData, int index, TriggerEventAdventureData eventData)
    {
        // The user's current small zone number. Without user data it is int.MaxValue, which
        // matches no zone.
        var lastZoneNumber = (userAdventureData != null) ? (middleZoneData.SmallzoneStartNumber + userAdventureData.ZoneIndex) : int.MaxValue;
        var isNew = (userAdventureData != null) ? (userAdventureData.IsVisitedSmallZone(middleZoneData, smallZoneData.ZoneNumber) == false) : false;

        if (PersistentScene.Static.ShowAllMap == false && smallZoneData.ZoneSubType == (int)ZoneSubType.Scenario && smallZoneData.ZoneNumber != lastZoneNumber)
        {
            // 디버그용 기능. 전체 스테이지 표시.
            return;
        }

        // 마지막 방문 지역을 최상단에 표시하는 기능
        if (middleZoneData.IsSmallZoneLastOnly() && smallZoneData.ZoneNumber != lastZoneNumber)
            return;

        var smallZoneTemplate = UIHelper.AddListObject<SmallZoneTemplateComponent>(SmallZoneObjects.TemplateButton, SmallZoneObjects.Grid);
        if (smallZoneTemplate == null)
            return;
        // Every new entry starts folded; InitSmallZoneList or a click extends it later.
        smallZoneTemplate.FoldDetailPanel();

        // 소지역 스테이지 정보 설정
        smallZoneTemplate.SetZoneData(smallZoneData);
        smallZoneTemplate.SetTriggerEventData(eventData);
        smallZoneTemplate.SetZoneInfoMode(_smallZoneVariables.InfoType != SmallZoneInfoType.PieceData);
        smallZoneTemplate.MiddleZoneData = middleZoneData;
        smallZoneTemplate.UserAdventureData = userAdventureData;

        // 지역 타입 이름
        var middleZoneName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ADVENTURE_ZONE_MIDDLE, "zone", middleZoneData.ZoneName);
        UIHelper.SetUiLabelText(smallZoneTemplate.AreaTypeLabel, middleZoneName);

        //지역 레벨 제한 체크
        if (smallZoneData.LimitLevel > 0 && smallZoneData.LimitLevel > PersistentScene.Static.AccountInfo.Level)
        {
            smallZoneTemplate.SetLimitLevelInfo(smallZoneData.LimitLevel);
        }
        else
        {
            // 소지역 입장 버튼
            smallZoneTemplate.OnButtonEnter = OnClickEnterSmallZone;
            if (middleZoneData.IsSmallZoneOpen() == false && isNew == true)
            {
                UIHelper.EnableGameObject(smallZoneTemplate.AlertMark, true);
            }

            DailyZoneEnterCountInfo zoneEnterCountInfo;
            if (_dailyZoneEnterCountInfoDic.TryGetValue(smallZoneData.ZoneNumber, out zoneEnterCountInfo))
            {
                smallZoneTemplate.SetDailyCountInfo(zoneEnterCountInfo);
            }
        }

        UIHelper.EnableGameObject(smallZoneTemplate, true);
        NGUITools.AddWidgetCollider(smallZoneTemplate.gameObject);

        // zone info
        smallZoneTemplate.OnButtonZone = OnClickSmallZone;
        smallZoneTemplate.OnButtonZoneInfo = OnClickSmallZoneInfo;
        if (smallZoneTemplate.PieceData != null)
            smallZoneTemplate.OnButtonPiece = OnClickSmallZonePiece;

        _smallZoneVariables.ZoneButtonList.Add(smallZoneTemplate);
    }

    /// <summary>
    /// Fills the zone info panel and skips the rebuild when the same zone is already shown. Trigger
    /// middle zones count as a first clear. When both the middle zone and the user data are known,
    /// the completion record decides instead. The first-clear or repeat reward fields are then
    /// chosen together.
    /// </summary>
    private void BuildZoneInfoPanel(SmallZoneTemplateComponent zoneTemplate)
    {
        var zoneData = zoneTemplate.ZoneData;
        var bossData = zoneTemplate.BossData;

        if (_smallZoneVariables.ZoneData != null
            && zoneData != null
            && _smallZoneVariables.ZoneData.ZoneNumber == zoneData.ZoneNumber)
        {
            return;
        }

        UIHelper.EnableGameObject(ZoneInfoObjects.Root, true);
        // The previous reward thumbnail is destroyed before any early exit below, so a stale
        // thumbnail never stays next to new text.
        Destroy(_zoneInfoRewardItemImage);
        _smallZoneVariables.ZoneData = zoneData;

        if (zoneData != null)
        {
            #region Map Info
            if (!string.IsNullOrEmpty(zoneData.ZoneInfoDesc))
            {
                UIHelper.EnableGameObject(ZoneInfoObjects.RootMapInfo, true);
                UIHelper.SetUiLabelText(ZoneInfoObjects.MapInfoLabel, zoneData.ZoneInfoDesc);
            }
            else
            {
                UIHelper.EnableGameObject(ZoneInfoObjects.RootMapInfo, false);
            }
            #endregion

            #region Boss Info
            bool enableBossInfoEnabled = false;
            if (bossData != null)
            {
                enableBossInfoEnabled = true;

                // set boss image
                var material = PersistentScene.Static.CreateCardMaterial(CardMaterialSizeType.Thumbnail, bossData.ImageIndex, (CardEvolutionLevel)bossData.ImageGrade);
                if (material != null)
                {
                    UIHelper.EnableGameObject(ZoneInfoObjects.BossImageTexture, true);
                    ZoneInfoObjects.BossImageTexture.material = material;
                }
                else
                {
                    UIHelper.EnableGameObject(ZoneInfoObjects.BossImageTexture, false);
                }

                // set boss name
                UIHelper.SetUiLabelText(ZoneInfoObjects.BossNameLabel, bossData.GetFullName());
            }
            UIHelper.EnableGameObject(ZoneInfoObjects.RootBoss, enableBossInfoEnabled);
            #endregion

            #region Exp Info
            bool isFirstClear = false;

            if (zoneTemplate.MiddleZoneData != null && zoneTemplate.MiddleZoneData.IsTriggerZone())
            {
                isFirstClear = true;
            }

            if (zoneTemplate.MiddleZoneData != null &&
                zoneTemplate.UserAdventureData != null)
            {
                isFirstClear = !zoneTemplate.UserAdventureData.IsCompletedSmallZone(zoneTemplate.MiddleZoneData, zoneData.ZoneNumber);
            }

            int expValue;
            int eventPointValue;
            int money;
            int itemNo;
            int itemCount;
            int unitCardNo;
            int rewardCardNo;

            if (isFirstClear)
            {
                expValue = zoneData.FirstClearExp;
                eventPointValue = zoneData.FirstClearEventPoint;
                money = zoneData.FirstClearMoney;

                // Reward arrays hold the id at index 0 and the count at index 1. A missing id
                // gives 0, meaning no item, and a missing count gives 1.
                itemNo = (zoneData.FirstClearItem != null && zoneData.FirstClearItem.Length > 0) ? zoneData.FirstClearItem[0] : 0;
                itemCount = (zoneData.FirstClearItem != null && zoneData.FirstClearItem.Length > 1) ? zoneData.FirstClearItem[1] : 1;
                unitCardNo = zoneData.FirstClearCard;
                rewardCardNo = (zoneData.FirstClearReward != null && zoneData.FirstClearReward.Length > 0) ? zoneData.FirstClearReward[0] : 0;
            }
            else
            {
                expValue = zoneData.ClearExp;
                eventPointValue = zoneData.ClearEventPoint;
                money = zoneData.ClearMoney;

                itemNo = (zoneData.ClearItem != null && zoneData.ClearItem.Length > 0) ? zoneData.ClearItem[0] : 0;
                itemCount = (zoneData.ClearItem != null && zoneData.ClearItem.Length > 1) ? zoneData.ClearItem[1] : 1;
                unitCardNo = zoneData.ClearCard;
                rewardCardNo = (zoneData.ClearReward != null && zoneData.ClearReward.Length > 0) ? zoneData.ClearReward[0] : 0;
            }

            UIHelper.EnableGameObject(ZoneInfoObjects.ClearRewardTypeLabel, isFirstClear);
            UIHelper.EnableGameObject(ZoneInfoObjects.ExpObject.RootPanel, (expValue > 0));

            // First clears pass a rate of 1 instead of the server buff, and the account experience
            // booster is passed in both cases. SetUILabel then chooses the plain layout or the
            // bonus layout, depending on whether the computed added value is zero.
            double expBuffRate = isFirstClear ? 1d : _userExpBuffRate;
            var expValueWithBonus = Shared.Helper.BuffCalculator.CalcAddedValue(expValue, expBuffRate, PersistentScene.Static.BoosterTotalInfo.GetValue(BoosterType.ExpAccount));
            ZoneInfoObjects.ExpObject.SetUILabel(expValue, expValueWithBonus);

            #endregion

            #region Point Info
            // Event points take the money slot and are shown without any buff. Money shows only
            // when the zone grants none.
            if (eventPointValue > 0)
            {
                UIHelper.EnableGameObject(ZoneInfoObjects.PointObject.RootPanel, true);
                UIHelper.SetUiLabelText(ZoneInfoObjects.PointObject.NormalValueLabel, eventPointValue);
                UIHelper.SetUiLabelText(ZoneInfoObjects.PointObject.TitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDMAP_ZONEINFO_EVENT));
            }
            else
            {
                UIHelper.EnableGameObject(ZoneInfoObjects.PointObject.RootPanel, (money > 0));
                double moneyBuffRate = isFirstClear ? 1d : _goldBuffRate;
                UIHelper.SetUiLabelText(ZoneInfoObjects.PointObject.TitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDMAP_ZONEINFO_MONEY));
                var moneyValueWithBonus = Shared.Helper.BuffCalculator.CalcAddedValue(money, moneyBuffRate, PersistentScene.Static.BoosterTotalInfo.GetValue(BoosterType.Money));
                ZoneInfoObjects.PointObject.SetUILabel(money, moneyValueWithBonus);
            }
            #endregion

            #region Reward Info
            // Only one reward is shown, checked in this order: item, then unit card, then random
            // reward card. The count text is replaced only for items, since the card branches hide
            // the count panel.
            UIHelper.SetUiLabelText(ZoneInfoObjects.RewardCountLabel, "????");
            bool isRewardInfoEnabled = false;
            if (itemNo > 0)
            {
                isRewardInfoEnabled = true;
                UIHelper.SetUiLabelText(ZoneInfoObjects.RewardTitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDMAP_ZONEINFO_ITEM));
                UIHelper.SetUiLabelText(ZoneInfoObjects.RewardCountLabel, itemCount);
                UIHelper.EnableGameObject(ZoneInfoObjects.RewardCountPanel, true);

                var itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemNo);
                if (itemData != null)
                {
                    if (_smallZoneVariables.RewardImageObject != null)
                    {
                        Destroy(_smallZoneVariables.RewardImageObject);
                        _smallZoneVariables.RewardImageObject = null;
                    }

                    // The thumbnail is parented under RewardThumbPosition and kept so the next
                    // rebuild can destroy it.
                    _zoneInfoRewardItemImage = PersistentScene.Static.BuildItemImage(itemData, Vector3.one * ZoneInfoObjects.RewardItemSize, ZoneInfoObjects.RewardThumbPosition.transform);
                    UIHelper.EnableGameObject(ZoneInfoObjects.RewardThumbPosition, true);
                    UIHelper.SetUiLabelText(ZoneInfoObjects.RewardNameLabel, itemData.Name);
                }
                else
                {
                    UIHelper.EnableGameObject(ZoneInfoObjects.RewardThumbPosition, false);
                    UIHelper.SetUiLabelText(ZoneInfoObjects.RewardNameLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN));
                }
            }
            else if (unitCardNo > 0)
            {
                isRewardInfoEnabled = true;
                UIHelper.SetUiLabelText(ZoneInfoObjects.RewardTitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDMAP_ZONEINFO_CARD));
                UIHelper.EnableGameObject(ZoneInfoObjects.RewardCountPanel, false);

                var cardData = PersistentScene.Static.CardDataManager.GetCardData(unitCardNo);

                if (cardData != null)
                {
                    if (_smallZoneVariables.RewardImageObject != null)
                    {
                        Destroy(_smallZoneVariables.RewardImageObject);
                        _smallZoneVariables.RewardImageObject = null;
                    }

                    UserCardInfo info = new UserCardInfo(cardData);

                    var buildinfo = new BuildCardInfo(info, cardData,
                         Vector3.one * ZoneInfoObjects.RewardCardSize,
                         ZoneInfoObjects.RewardThumbPosition.transform);

                    _zoneInfoRewardItemImage = PersistentScene.Static.BuildCardThumbnailImage(buildinfo);

                    UIHelper.EnableGameObject(ZoneInfoObjects.RewardThumbPosition, true);
                    UIHelper.SetUiLabelText(ZoneInfoObjects.RewardNameLabel, cardData.GetFullName());
                }
                else
                {
                    UIHelper.EnableGameObject(ZoneInfoObjects.RewardThumbPosition, false);
                    UIHelper.SetUiLabelText(ZoneInfoObjects.RewardNameLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN));
                }
            }
            else if (rewardCardNo > 0)
            {
                isRewardInfoEnabled = true;
                UIHelper.SetUiLabelText(ZoneInfoObjects.RewardTitleLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDMAP_ZONEINFO_RANDOM));
                UIHelper.EnableGameObject(ZoneInfoObjects.RewardCountPanel, false);

                UIHelper.EnableGameObject(ZoneInfoObjects.RewardThumbPosition, false);
                UIHelper.SetUiLabelText(ZoneInfoObjects.RewardNameLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN));
            }

            UIHelper.EnableGameObject(ZoneInfoObjects.RewardPanel, isRewardInfoEnabled);
            #endregion
        }
    }

    /// <summary>
    /// Static, so any scene with its own container can draw a piece panel. The pieces are
    /// consecutive item ids starting at ItemId, listed from the last to the first. Counts default
    /// to the user's inventory. The piece matching a non-zero itemId is coloured yellow, and pieces
    /// the user lacks are grey. It returns true even when pieceData is null.
    /// </summary>
    public static bool BuildZonePiecePanel(PieceInfoObjectContainer objectContainer, Shared.DataClass.PieceData pieceData, Dictionary<int, int> userPieceCountDictionary = null, int itemId = 0)
    {
        UIHelper.EnableGameObject(objectContainer.Root, true);
        UIHelper.ClearListObjectComponent(objectContainer.Grid);

        if (pieceData != null)
        {
            // set piece character illust
            int pieceCardNo = pieceData.RewardCardId;
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(pieceCardNo);
            // If the reward card has no data, its id is used directly as the image index.
            var pieceCardIndex = (cardData != null) ? cardData.ImageIndex : pieceCardNo;
            var material = PersistentScene.Static.CreateCardMaterial(CardMaterialSizeType.Small, pieceCardIndex, CardEvolutionLevel.Normal);
            if (material != null && objectContainer.IllustTexture)
            {
                objectContainer.IllustTexture.material = material;
            }

            if (userPieceCountDictionary == null)
                userPieceCountDictionary = GetUserPieceCount(pieceData);

            UIHelper.EnableGameObject(objectContainer.Template, false);
            for (int index = pieceData.PieceCount - 1; index >= 0; index--)
            {
                var itemNo = pieceData.ItemId + index;
                var itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemNo);
                var itemName = (itemData != null) ? itemData.Name : UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);
                // A piece missing from the supplied dictionary counts as 0 and is drawn grey.
                var userItemCount = userPieceCountDictionary.ContainsKey(itemNo) ? userPieceCountDictionary[itemNo] : 0;

                var itemCountText = "x " + userItemCount;

                var isTargetItem = itemNo == itemId && itemId != 0;
                var pieceTemplate = UIHelper.AddListObject<SimpleWidgetIndexerComponent>(objectContainer.Template.gameObject, objectContainer.Grid);
                if (pieceTemplate == null)
                    continue;

                UIHelper.EnableGameObject(pieceTemplate, true);
                var piceTextLabel = pieceTemplate.GetWidget<UILabel>("NameLabel");
                UIHelper.SetUiLabelText(piceTextLabel, itemName);
                if(isTargetItem)
                {
                    UIHelper.SetUiWidgetColor(piceTextLabel, Color.yellow);
                }
                else if(userItemCount == 0)
                {
                    UIHelper.SetUiWidgetColor(piceTextLabel, Color.gray);
                }

                var pieceCountLabel = pieceTemplate.GetWidget<UILabel>("CountLabel");
                UIHelper.SetUiLabelText(pieceCountLabel, itemCountText);
                if (isTargetItem)
                {
                    UIHelper.SetUiWidgetColor(pieceCountLabel, Color.yellow);
                }
                else if (userItemCount == 0)
                {
                    UIHelper.SetUiWidgetColor(pieceCountLabel, Color.gray);
                }
            }
            UIHelper.InitDrag(objectContainer.Grid);
        }

        return true;
    }

    /// <summary>
    /// Skips the rebuild when the same piece set is already shown.
    /// </summary>
    private bool BuildZonePiecePanel(SmallZoneTemplateComponent zoneTemplate)
    {
        var pieceData = zoneTemplate.PieceData;
        if (_smallZoneVariables.PieceData != null
            && pieceData != null
            && _smallZoneVariables.PieceData.PieceId == pieceData.PieceId)
        {
            return true;
        }

        _smallZoneVariables.PieceData = pieceData;
        return BuildZonePiecePanel(PieceInfoObjects, pieceData);
    }

    /// <summary>
    /// Maps each piece item id to the user's count. Example: ItemId 500 with 3 pieces gives keys
    /// 500, 501 and 502. Null piece data gives an empty dictionary.
    /// </summary>
    public static Dictionary<int, int> GetUserPieceCount(Shared.DataClass.PieceData pieceData)
    {
        var dictionary = new Dictionary<int, int>();

        if (pieceData != null)
        {
            for (int index = 0; index < pieceData.PieceCount; index++)
            {
                var itemNo = pieceData.ItemId + index;
                var itemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(itemNo);
                dictionary.Add(itemNo, itemCount);
            }
        }

        return dictionary;
    }
    #endregion

    /// <summary>
    /// Replaces the shared booster totals when the reply arrives. No failure handler is passed
    /// here.
    /// </summary>
    private void RequestBooster()
    {
        PersistentScene.RequestToServer<Shared.MyInfoDetail.Request, Shared.MyInfoDetail.Response>(null, response =>
        {
            PersistentScene.Static.BoosterTotalInfo = new BoosterTotalInfo(response.BoosterInfos);
        });
    }

    /// <summary>
    /// On success the blocked set and the comic data are stored before InitAreaData, because
    /// building the world map and the challenge menu read them. _areaListReceived is set last, so
    /// IsSceneReady turns true only after everything is drawn. On failure an error popup is shown,
    /// and closing it returns to the home scene.
    /// </summary>
    private void RequestAreaList()
    {
        var request = new Shared.AreaList.Request();
        var serviceRequest = PersistentScene.RequestToServer<Shared.AreaList.Request, Shared.AreaList.Response>(request, response =>
        {
            _blockedButtonSet.Clear();
            if(response.BlockButton != null)
            {
                foreach(var button in response.BlockButton)
                {
                    _blockedButtonSet.Add((ZoneSubType)button);
                }
            }

            _challengeComicData = response.ChallengeComicData;

            InitAreaData(response);
            _areaListReceived = true;
        }, response =>
        {
            var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMessage, () =>
            {
                PersistentScene.Static.SceneMoveManager.MoveToHomeScene(true);
            });
        }, PersistentScene.RequestToServerArgs.HideErrorPanel);

        // A null request handle while server requests are enabled is treated as a network failure
        // and takes the same popup and home route.
        if (!PersistentScene.Static.DisableServerRequest && serviceRequest == null)
        {
            var errorMessage = UtilityLocalize.GetErrorMessage(Shared.BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE, "");
            PersistentScene.Static.ShowErrorPopup(errorMessage, () =>
            {
                PersistentScene.Static.SceneMoveManager.MoveToHomeScene(true);
            });
        }
    }

    /// <summary>
    /// Ignored while a cutscene is running unless isNextCutscene is set. Otherwise the screen fades
    /// to black over 0.2 seconds, the SelectSmallZone event is raised as a new map, and
    /// ProcessCutSceneEnd fades the screen back in afterwards.
    /// </summary>
    public static void ProcessCutSceneOnly(int zoneNumber, bool isNextCutscene = false)
    {
        if (PersistentScene.Static.CutSceneProcessor.IsInProgress() && !isNextCutscene)
            return;
        
        PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(0.2f, Color.black, () =>
        {
            PersistentScene.Static.HandleClientEvent(ClientEventType.SelectSmallZone, new SelectSmallZoneEventData() { ZoneId = zoneNumber, IsNewMap = true}, ProcessCutSceneEnd);
        });
    }

    public static void ProcessCutSceneEnd()
    {
        PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(0.2f, Color.black);
    }

    /// <summary>
    /// Opens the endless area scene directly, with no list screens in between.
    /// </summary>
    public void OnClickEndlessArea(WorldMapButtonTemplateComponent component)
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeEndlessArea, useScreenCaptureEffect: true);
    }


    #region stateUI = Challenge
    /// <summary>
    /// Clear keeps the previous-key fields, so DrawMiddleZoneList must set them after clearing.
    /// </summary>
    private class MiddleZoneVariableContainer
    {
        public MiddleZoneData ZoneData;
        public readonly List<MiddleZoneTemplateComponent> ZoneButtonList = new List<MiddleZoneTemplateComponent>();
        public ZoneSubType PrevZoneSubType;
        public ZoneButtonType PrevButtonType;

        public MiddleZoneVariableContainer()
        { }

        public void Clear()
        {
            ZoneData = null;
            ZoneButtonList.Clear();
        }
    }

    /// <summary>
    /// Clear keeps InfoType, SelectedSmallZoneNumber and the previous-key fields, so the chosen
    /// panel mode carries over from list to list. It destroys the reward image it holds.
    /// </summary>
    private class SmallZoneVariableContainer
    {
        public SmallZoneInfoType InfoType = SmallZoneInfoType.ZoneInfo;
        public SmallZoneData ZoneData;
        public PieceData PieceData;
        public readonly List<SmallZoneTemplateComponent> ZoneButtonList = new List<SmallZoneTemplateComponent>();
        public GameObject RewardImageObject;
        public int SelectedSmallZoneNumber;
        public ZoneSubType PrevZoneSubType;
        public ZoneButtonType PrevButtonType;
        public int PrevZoneNumber;

        public void Clear()
        {
            ZoneData = null;
            PieceData = null;
            ZoneButtonList.Clear();
            if (RewardImageObject != null)
            {
                GameObject.Destroy(RewardImageObject);
                RewardImageObject = null;
            }
        }
    }

    /// <summary>
    /// Draws the mission group's small-zone list. If the list has entries, the challenge
    /// middle-zone list is also drawn behind it, so going back from the mission list lands on a
    /// populated middle-zone screen.
    /// </summary>
    private bool DrawChallengeMissionSelected(int middleZoneNumber)
    {
        var middleZoneData = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(middleZoneNumber);
        if (middleZoneData != null)
        {
            var isSelected = DrawSmallZoneList(middleZoneData, ZoneButtonType.Challenge);
            if (isSelected == true)
            {
                var challengeButton = WorldMapObjects.Button10ChallengeArea.GetComponent<WorldMapButtonTemplateComponent>();
                if (challengeButton != null)
                {
                    challengeButton.ButtonType = ZoneButtonType.Challenge;
                    DrawMiddleZoneList(challengeButton.ZoneSubType, challengeButton.ButtonType);
                }

                return true;
            }
        }

        return false;
    }

    private void BuildChallengeAreaSmallzone(int zoneNumber)
    {
        // A group missing from the mission list adds nothing, and DrawSmallZoneList then reports
        // an empty list.
        var missionListData = _challengeMissionDataList.FirstOrDefault(data => data.MiddleZone == zoneNumber);
        if (missionListData != null)
        {
            // Missions are added from the last to the first.
            for (int index = missionListData.List.Length - 1; index >= 0; index--)
            {
                var missionMiniData = missionListData.List[index];
                BuildChallengeAreaSmallzone(missionMiniData);
            }
        }
    }

    /// <summary>
    /// The mission index is stored as the zone number, so the click handler can look the mission up
    /// again. Info mode is off, and UseExtend is false so InitSmallZoneList never opens one on its
    /// own. Unfinished missions show the alert mark, and level-locked missions get no entry
    /// handlers.
    /// </summary>
    private void BuildChallengeAreaSmallzone(ChallengeMissionMiniData missionMiniData)
    {
        var smallZoneTemplate = UIHelper.AddListObject<SmallZoneTemplateComponent>(SmallZoneObjects.TemplateButton, SmallZoneObjects.Grid);
        smallZoneTemplate.FoldDetailPanel();

        // ZoneSubType 은 더미 값
        smallZoneTemplate.SetZoneData(new SmallZoneData { ZoneNumber = missionMiniData.Index, ZoneName = missionMiniData.Name, ZoneSubType = 100 });
        smallZoneTemplate.SetZoneInfoMode(false);
        smallZoneTemplate.UseExtend = false;

        UIHelper.SetUiLabelText(smallZoneTemplate.AreaTypeLabel, missionMiniData.Type.ToString());

        if (missionMiniData.LimitLevel > 0 && missionMiniData.LimitLevel > PersistentScene.Static.AccountInfo.Level)
        {
            smallZoneTemplate.SetLimitLevelInfo(missionMiniData.LimitLevel);
        }
        else
        {
            var isComplete = _completedChallengeIndexList.Contains(missionMiniData.Index);
            UIHelper.EnableGameObject(smallZoneTemplate.AlertMark, !isComplete);

            // light icon panel click
            smallZoneTemplate.OnButtonZone = OnClickChallengeAreaSmallzone;
            // name label click
            smallZoneTemplate.OnButtonEnter = OnClickChallengeAreaSmallzone;
        }

        UIHelper.EnableGameObject(smallZoneTemplate, true);
        NGUITools.AddWidgetCollider(smallZoneTemplate.gameObject);

        // info button
        smallZoneTemplate.OnButtonZoneInfo = OnClickSmallZoneInfo;

        _smallZoneVariables.ZoneButtonList.Add(smallZoneTemplate);
    }

    /// <summary>
    /// Finds the mission by the index stored as the template's zone number, searching every group.
    /// If found, it hands the index and its completion state to the battle data and opens the
    /// challenge scene; otherwise it shows the selection error.
    /// </summary>
    private void OnClickChallengeAreaSmallzone(SmallZoneTemplateComponent templateComponent)
    {
        ChallengeMissionMiniData missionMiniData = null;
        foreach(var middleZoneMissionData in _challengeMissionDataList)
        {
            if (middleZoneMissionData == null)
                continue;

            missionMiniData = middleZoneMissionData.List.FirstOrDefault(data => data.Index == templateComponent.ZoneData.ZoneNumber);
            if (missionMiniData != null)
                break;
        }

        if(missionMiniData != null)
        {
            PersistentScene.Static.BattleDataManager.ChallengeMissionIndex = missionMiniData.Index;
            PersistentScene.Static.BattleDataManager.ChallengeMissionCompleted = _completedChallengeIndexList.Contains(missionMiniData.Index);
            PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeChallengeArea, true, null, useScreenCaptureEffect: true);
        }
        else
        {
            var errorMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CHALLENGE_MISSION_SELECT_ERROR);
            PersistentScene.Static.ShowErrorPopup(errorMessage);
        }
    }

    private void OnClickWorldMapChallengeButton(WorldMapButtonTemplateComponent template)
    {
        SetStateUI(StateUI.ChallengeMenu);
    }

    private void OnClickComicMenu()
    {
        // middle button
        var middleZoneData = new MiddleZoneData { ZoneNumber = 0, ZoneSubType = 99 };
        OnClickMiddleZone(middleZoneData, ZoneButtonType.Comic);
    }

    private void OnClickChallengeMidMenu()
    {
        OnClickWorldMapButton(ZoneSubType.Challenge, ZoneButtonType.Challenge);
    }

    /// <summary>
    /// Lists the learn zones through the default subtype branch of DrawMiddleZoneList, using the
    /// SubScenario button type.
    /// </summary>
    private void OnClickLearnMenu()
    {
        OnClickWorldMapButton(ZoneSubType.ChallengeLearn, ZoneButtonType.SubScenario);
    }

    /// <summary>
    /// Starts the voice download. Each progress report shows the popup and the button while count
    /// is below total and hides both when done. It also shows the percentage with one decimal, so 3
    /// of 8 reads 37.5 %, and keeps the reported file list for a possible cancel.
    /// </summary>
    private void OnClickVoiceDownload()
    {
		_checkVoiceFiles.Clear ();

        var onProgressCallback = new Action<int, int, List<string>>
        ((int count, int total, List<string> fileList) =>
        {
			bool enable = (count < total);
			UIHelper.EnableGameObject(VoiceDownloadPopup.Root,  enable);
			UIHelper.EnableGameObject(ZoneInfoObjects.ButtonSoundDown, enable);

		    float ratio = ((float)count / (float)total) * 100.0f;
            UIHelper.SetUiLabelText(VoiceDownloadPopup.ProgressLabel, string.Format("{0:F1} %", ratio));
			_checkVoiceFiles = fileList;
        });

        DownloadCoroutine = StartCoroutine(UpdateScene.VoiceDownload(onProgressCallback));
    }

    /// <summary>
    /// Stops the download, saves the remaining file list reported last, and closes the popup.
    /// </summary>
    private void OnClickCancelVoiceDownload()
    {
        StopCoroutine(DownloadCoroutine);
        UpdateScene.WriteLeftVoiceFileList(_checkVoiceFiles);
		UIHelper.EnableGameObject (VoiceDownloadPopup.Root, false);
    }
    #endregion


    #region go zone comics
    /// <summary>
    /// One list entry per comic episode; nothing is added when no comic data has arrived.
    /// </summary>
    private void BuildComicSmallZone()
    {
        if (_challengeComicData == null)
            return;

        foreach(var episode in _challengeComicData.Episode)
        {
            BuildSingleComicSmallZone(episode);
        }
    }

    /// <summary>
    /// The episode index is stored as the zone number, and selection, entry and info all open the
    /// comic viewer at that episode.
    /// </summary>
    private void BuildSingleComicSmallZone(ComicEpisodeData comicData)
    {
        if (comicData == null)
            return;

        var smallZoneTemplate = UIHelper.AddListObject<SmallZoneTemplateComponent>(SmallZoneObjects.TemplateButton, SmallZoneObjects.Grid);
        smallZoneTemplate.FoldDetailPanel();

        // ZoneSubType 은 더미 값
        smallZoneTemplate.SetZoneData(new SmallZoneData { ZoneNumber = comicData.Index, ZoneName = comicData.Title, ZoneSubType = 99 });
        smallZoneTemplate.SetZoneInfoMode(false);
        smallZoneTemplate.UseExtend = false;

        UIHelper.SetUiLabelText(smallZoneTemplate.AreaTypeLabel, string.Empty);
        UIHelper.EnableGameObject(smallZoneTemplate.AlertMark, false);
        NGUITools.AddWidgetCollider(smallZoneTemplate.gameObject);

        smallZoneTemplate.OnButtonZone = OnClickOpenComic;
        smallZoneTemplate.OnButtonEnter = OnClickOpenComic;
        smallZoneTemplate.OnButtonZoneInfo = OnClickOpenComic;

        _smallZoneVariables.ZoneButtonList.Add(smallZoneTemplate);
    }

    /// <summary>
    /// Looks up the viewer under the challenge comic position and returns if there is none. The
    /// viewer is shown as a popup that hides itself when closed, starting at the episode stored in
    /// the template.
    /// </summary>
    private void OnClickOpenComic(SmallZoneTemplateComponent smallZoneTemplate)
    {
        if (smallZoneTemplate == null)
            return;

        ComicViewer = GetComicViewerComponent(ChallengeObjects.ComicViewerPosition.transform);
        if (ComicViewer == null)
            return;

        UIHelper.EnableGameObject(ComicViewer, true);
        ComicViewer.Setup(ComicViewerComponent.ViewerType.Popup, _challengeComicData, () =>
        {
            UIHelper.EnableGameObject(ComicViewer, false);
        });
        ComicViewer.Process(smallZoneTemplate.ZoneNumber);
    }
    #endregion
    
    #region declate variables
    /// <summary>
    /// These caches belong to the scene for its whole life and are only cleared, never replaced.
    /// </summary>
    private readonly MiddleZoneVariableContainer _middleZoneVariables = new MiddleZoneVariableContainer();
    private readonly SmallZoneVariableContainer _smallZoneVariables = new SmallZoneVariableContainer();
    /// <summary>
    /// Set by ResourceLoadCheckCoroutine and read by IsSceneReady.
    /// </summary>
    private bool _resourceLoaded;

    /// <summary>
    /// Comic data from the area-list response. It enables the comic button and feeds the comic list
    /// and viewer.
    /// </summary>
    private Shared.DataClass.ComicGroupRefineData _challengeComicData;
    /// <summary>
    /// Set while building the world map when any ChallengeLearn middle zone is found; it enables
    /// the learn button.
    /// </summary>
    private bool _challengeLearnExist = false;

    /// <summary>
    /// Set at the end of a successful area-list response.
    /// </summary>
    private bool _areaListReceived;

    private bool _processUIAnimation;
    /// <summary>
    /// Mission groups from the server. Each group holds a middle zone number and its list of
    /// missions.
    /// </summary>
    private List<ChallengeMissionListData> _challengeMissionDataList = new List<ChallengeMissionListData>();
    private List<int> _completedChallengeIndexList = new List<int>();

    /// <summary>
    /// Daily entry counts keyed by small zone number. BuildSmallZoneButton attaches them to
    /// matching entries.
    /// </summary>
    private Dictionary<int, DailyZoneEnterCountInfo> _dailyZoneEnterCountInfoDic = new Dictionary<int, DailyZoneEnterCountInfo>();
    private bool _endlessAreaActived = false;

	private bool _endlessAlert = false;
	private bool _dailyAlert = false;

    /// <summary>
    /// Entry type of the zone left in progress. It chooses the confirmation wording in
    /// OnClickEnterSmallZone.
    /// </summary>
    private ZoneEnterType _prevZoneEnterType;

    /// <summary>
    /// True while the lists were opened from the challenge menu, so back actions return there
    /// instead of the world map.
    /// </summary>
    private bool _isChallengeMenu = false;

    /// <summary>
    /// Result of CheckPrevProcessType: whether the scene should reopen a challenge mission list.
    /// </summary>
    private enum ProcessByPrevSceneType
    {
        None = 0,
        Challenge,
    }

    #region stateUI
    private enum StateUI
    {
        None = 0,
        WorldMap,
        MiddleZone,
        SmallZone,
        ChallengeMenu,
    }
    /// <summary>
    /// Starts as None, so the first SetStateUI call always applies.
    /// </summary>
    private StateUI _stateUI = StateUI.None;
    #endregion
    #endregion
}
