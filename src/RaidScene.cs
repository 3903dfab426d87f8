/*
 * Drives the raid lobby screen. It fetches either the battle list or the battle report list from
 * the server one page at a time, fills a single scrollable grid with copies of row templates, and
 * lets the player choose one of up to four decks and join a battle. Awake wires the tab, refresh
 * and deck buttons, and Start selects the Battle tab, which sends the first request. Each request
 * turns the tab buttons off until the response has arrived and one more second has passed; Update
 * checks this every frame. Join buttons on battle rows are rechecked against the selected deck
 * whenever rows are added or the deck changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.BattleRegisterUser;
using System.Runtime;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.GetBattleList;
using Shared.GetReportList;
using Shared.Helper;
using UnityEngine;

public class RaidScene : BaseScene
{
    /// <summary>
    /// Minimum gap between refresh clicks. UpdateRefreshTimer keeps the refresh button off until
    /// more than this many milliseconds have passed since _refreshClickedMs.
    /// </summary>
    public const int RefreshButtonCoolTimeMs = 3000;

    /// <summary>
    /// Inspector-assigned references for the list screen. The template objects are hidden in Awake
    /// and are only used as sources for AddListObject clones.
    /// </summary>
    [Serializable]
    public class ListGameObjectContainer
    {
        public GameObject EncounterTemplate;
        public GameObject ReportTemplate;
        public GameObject EliteTemplate;
        public GameObject EliteMinorTemplate;

        public UIDraggablePanel ListPanel;
        public UIGrid Grid;

        public UILabel NoListItemLabel;

        /// <summary>
        /// Tab entries indexed by position: element 0 is the Battle tab and element 1 is the Report
        /// tab, as used in Awake and SetMenu.
        /// </summary>
        public MenuGameObjectContainer[] MenuGameObjects;
        public BattleLogPanelComponent BattleLogPanel;
        public GameObject ReportUIMovePanel;
        /// <summary>
        /// Subtracted from half the screen width to give the panel's x position while a report is
        /// shown, in ManageReportState.
        /// </summary>
        public int ReportUIMoveOffset;
        public UIGrid DeckButtonGrid;
        public GameObject DeckButtonTemplate;
        public GameObject WorldBossTemplate;
        public UIButtonController RefreshButton;
        public GameObject ButtonRecoverBp;
    }

    [Serializable]
    public class MenuGameObjectContainer
    {
        public GameObject MenuButton;
        public GameObject MenuEnableBack;
        public GameObject MenuDisableBack;
    }

    private enum MenuType
    {
        None = -1,
        Battle,
        Report
    }

    public ListGameObjectContainer ListGameObjects;
    public BattleLogPanelComponent BattleLogPanel;

    /// <summary>
    /// Starts as None so that the first SetMenu(Battle) call from Start passes the same-menu guard
    /// and sends a request.
    /// </summary>
    private MenuType _menuType = MenuType.None;

    /// <summary>
    /// Page bounds that ChangePage(bool) keeps the offset within, from 0 up to _maxOffset.
    /// OnClickRefresh requests the page at _currentOffset.
    /// </summary>
    private int _currentOffset;
    private int _maxOffset;

    /// <summary>
    /// Earliest moment the tab buttons may be turned back on. Each response or failure sets it to
    /// one second after its arrival.
    /// </summary>
    private DateTime _uiEnableTime = DateTime.Now;

    private string _reportBattleHashId = string.Empty;

    /// <summary>
    /// Time of the last refresh click in milliseconds, from Time.ToTimeMs. It starts at 0, so the
    /// refresh cooldown has already passed when the scene opens.
    /// </summary>
    private long _refreshClickedMs;

    /// <summary>
    /// Setting this also turns every tab button on or off, which blocks tab switching while a list
    /// request is pending.
    /// </summary>
    public virtual bool UIEnabled
    {
        get
        {
            return _uiEnabled;
        }
        set
        {
            _uiEnabled = value;
            foreach (var menuGameObjectContainer in ListGameObjects.MenuGameObjects)
            {
                UIHelper.EnableUiWidget(menuGameObjectContainer.MenuButton, _uiEnabled);
            }
        }
    }

    private bool _uiEnabled = false;
    /// <summary>
    /// Set false when a request is sent and true when it succeeds or fails. UpdateUiEnableTimer
    /// needs it before re-enabling the UI.
    /// </summary>
    private bool _requestEnded = false;
    private bool _showReport = false;
    /// <summary>
    /// One-shot flag consumed by LateUpdate to run RefreshDrag on the grid once more after rows are
    /// rebuilt.
    /// </summary>
    private bool _gridNeedsRefresh;
    
    /// <summary>
    /// Deck buttons in creation order. CheckJoinButtonValid and the join-failure handlers index
    /// this list by deck number.
    /// </summary>
    private readonly List<RaidListDeckButtonComponent> _raidListDeckButtonList = new List<RaidListDeckButtonComponent>();
    /// <summary>
    /// Rows that carry join buttons (elite and normal battles only) so their button state can be
    /// rechecked when the deck changes. Report and world boss rows are not tracked here.
    /// </summary>
    private readonly List<EncounterTemplateComponent> _battleButtonList = new List<EncounterTemplateComponent>();

    private int _currentDeckNo;

    private void Awake()
    {
        // Each optional component is null-checked. The back button of the battle log and the
        // menu-open delegate both close the report view.
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        if (ListGameObjects.BattleLogPanel != null)
        {
            ListGameObjects.BattleLogPanel.OnClickBackFunc = OnClickReportClose;
        }

        if (BaseMenuTemplateComponent != null)
        {
            BaseMenuTemplateComponent.CallOnMenuOpenDelegate = OnClickReportClose;
        }

        UIHelper.SetWholePanelDraggable(ListGameObjects.ListPanel, OnRaidListDrag, null);

        // Main Menu
        UIHelper.RegisterUIButtonHandler(ListGameObjects.MenuGameObjects[0].MenuButton, gameObject, OnClickBattle, true, true);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.MenuGameObjects[1].MenuButton, gameObject, OnClickReport, true, true);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.RefreshButton.ButtonEnable, gameObject, OnClickRefresh, true, true);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.ButtonRecoverBp, gameObject, OnClickRecoverBp, true, true);

        // The templates and the empty-list label start hidden. Copies are made visible by their
        // own setup code.
        UIHelper.EnableGameObject(ListGameObjects.EncounterTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.ReportTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.EliteTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.EliteMinorTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.DeckButtonTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.WorldBossTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, false);

        // Update recomputes this state on every frame from the cooldown and the current menu.
        ListGameObjects.RefreshButton.SetButtonEnable(true);

        // Layout is done before the deck buttons are created, so it only covers objects that
        // already exist in the scene.
        ArrangeUI();

        // 덱 리스트 초기화
        InitializeDeckList();
    }

    private void Start()
    {
        DebugWrapper.Log("Fucking Raid WWW request");
        SetMenu(MenuType.Battle);

        // _showReport is false here, so this puts the report panel at the origin and stops any
        // battle log request.
        ManageReportState();
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
        // The UI timer runs first, then the refresh timer. Neither depends on the other.
        UpdateUiEnableTimer();
        UpdateRefreshTimer();
    }

    private void LateUpdate()
    {
        if (!_gridNeedsRefresh)
        {
            return;
        }

        _gridNeedsRefresh = false;

        // Runs only on frames where a list response set the flag, so the drag area matches the
        // rebuilt grid.
        UIHelper.RefreshDrag(ListGameObjects.Grid);
    }

    private void ArrangeUI()
    {
        // Passing true includes inactive children, so hidden templates and panels are laid out as
        // well. All anchors are processed before any stretches.
        var manualAnchors = gameObject.GetComponentsInChildren<UIManualAnchor>(true);
        foreach (var anchor in manualAnchors)
        {
            anchor.Initialize(false);
            anchor.ProcessAnchor();
        }

        var manualStretches = gameObject.GetComponentsInChildren<UIManualStretch>(true);
        foreach (var stretch in manualStretches)
        {
            stretch.Initialize(false);
            stretch.ProcessStretch();
        }
    }

    private void InitializeDeckList()
    {
        // 덱 리스트 생성
        for (int deckNo=0; deckNo < 4; ++deckNo)
        {
            UserCardDeck userCardDeck = PersistentScene.Static.UserCardDeckManager.GetUserCardDeck(deckNo);
            if (userCardDeck == null)
            {
                continue;
            }
            RaidListDeckButtonComponent deckButtonComponent = UIHelper.AddListObject<RaidListDeckButtonComponent>(ListGameObjects.DeckButtonTemplate, ListGameObjects.DeckButtonGrid, string.Empty);
            if (deckButtonComponent == null)
            {
                continue;
            }
            UIHelper.EnableGameObject(deckButtonComponent.gameObject, true);
            deckButtonComponent.SetupUi(deckNo, userCardDeck, true);
            deckButtonComponent.OnButtonClick = OnDeckButtonClick;
            _raidListDeckButtonList.Add(deckButtonComponent);
        }
        // The selected deck comes from the shared deck manager, not from the buttons, and
        // CheckDeckButtonEnable highlights the matching button.
        _currentDeckNo = PersistentScene.Static.UserCardDeckManager.CurrentDeckNo;
        CheckDeckButtonEnable();
    }

    private void CheckDeckButtonEnable()
    {
        // Exactly the button whose DeckNumber equals _currentDeckNo is active. If none matches,
        // all buttons are inactive.
        foreach (RaidListDeckButtonComponent deckButton in _raidListDeckButtonList)
        {
            if (deckButton.DeckNumber == _currentDeckNo)
            {
                deckButton.IsActive = true;
            }
            else
            {
                deckButton.IsActive = false;
            }
        }
    }

    private void OnDeckButtonClick(int deckNo)
    {
        // Clicking the deck that is already selected sends no request.
        if (_currentDeckNo == deckNo)
        {
            return;
        }

        // Local state changes only inside the callback passed here, so the highlight and the join
        // buttons follow the deck change the request reports.
        DeckSettingScene.RequestChangeDeck(deckNo, () =>
        {
            _currentDeckNo = deckNo;
            CheckDeckButtonEnable();
            CheckJoinButtonValid();
        }, null);
    }

    private void UpdateRefreshTimer()
    {
        // Milliseconds since the last refresh click. For example, a click 2500 ms ago leaves the
        // button off, and 3001 ms turns it back on if the Battle tab is active.
        long clicked = Shared.Helper.Time.ToTimeMs(DateTime.Now) - _refreshClickedMs;
            
        ListGameObjects.RefreshButton.SetButtonEnable((clicked > RefreshButtonCoolTimeMs) && (_menuType == MenuType.Battle));
    }

    private void SetMenu(MenuType menuType)
    {
        // Clicking the active tab does nothing, so it never refetches. Switching tabs always
        // reloads from page 0.
        if (menuType == _menuType)
        {
            return;
        }

        _menuType = menuType;
        UIHelper.EnableGameObject(ListGameObjects.MenuGameObjects[0].MenuEnableBack, _menuType == MenuType.Battle);
        UIHelper.EnableGameObject(ListGameObjects.MenuGameObjects[1].MenuEnableBack, _menuType == MenuType.Report);

        ChangePage(0);
    }

    /// <summary>
    /// Steps one page back or forward within 0 to _maxOffset. For example, with the current page at
    /// 2 and _maxOffset at 2, "next" returns at once, while "previous" requests page 1.
    /// </summary>
    private void ChangePage(bool isPrevPage)
    {
        int newOffset;
        if (isPrevPage)
        {
            if (_currentOffset <= 0)
            {
                return;
            }

            newOffset = _currentOffset - 1;
        }
        else
        {
            if (_currentOffset >= _maxOffset)
            {
                return;
            }

            newOffset = _currentOffset + 1;
        }

        ChangePage(newOffset);
    }

    /// <summary>
    /// Sends the request for the active tab. With no tab selected it only empties the grid.
    /// </summary>
    private void ChangePage(int offset)
    {
        switch (_menuType)
        {
            case MenuType.Battle:
                RequestBattleList(offset);
                // The refresh button is available only for the battle list. The next Update call
                // replaces this state with the cooldown result.
                ListGameObjects.RefreshButton.SetButtonEnable(true);
                break;
            case MenuType.Report:
                RequestReportList(offset);
                ListGameObjects.RefreshButton.SetButtonEnable(false);
                break;
            default:
                ClearList();
                break;
        }
    }

    private void UpdateUiEnableTimer()
    {
        // For example, a response at time T re-enables the tabs on the first frame after T plus
        // 1000 ms. The UI stays off as long as no response or failure has arrived.
        if (!UIEnabled && _requestEnded && (DateTime.Now > _uiEnableTime))
        {
            UIEnabled = true;
        }
    }

    private void ManageReportState()
    {
        if (_showReport)
        {
            // Shifts the list aside to make room for the report. For example, a screen width of
            // 1280 and an offset of 100 put the panel at x = 540.
            float screenWidth = ScreenCapturePanelComponent.CalculateScreenRect().x;
            ListGameObjects.ReportUIMovePanel.transform.localPosition = new Vector3((screenWidth / 2) - ListGameObjects.ReportUIMoveOffset, 0, 0);

            if (ListGameObjects.BattleLogPanel != null)
            {
                ListGameObjects.BattleLogPanel.Mode = BattleLogPanelComponent.ModeType.Raid;
                ListGameObjects.BattleLogPanel.InitLog();
            }
        }
        else
        {
            ListGameObjects.ReportUIMovePanel.transform.localPosition = Vector3.zero;

            if (ListGameObjects.BattleLogPanel != null)
            {
                // Closing stops the log panel's pending request and hides its panel, in that
                // order.
                ListGameObjects.BattleLogPanel.StopRequest();
                UIHelper.EnableGameObject(ListGameObjects.BattleLogPanel.LogPanel, false);
            }
        }
    }

    private void CheckJoinButtonValid()
    {
        foreach (EncounterTemplateComponent encounterTemplateComponent in _battleButtonList)
        {
            CheckJoinButtonValid(encounterTemplateComponent);
        }
    }

    /// <summary>
    /// The row is left as it is when the selected deck number is outside the deck button list.
    /// Otherwise the deck button at that position decides the join button state.
    /// </summary>
    private void CheckJoinButtonValid(EncounterTemplateComponent encounterTemplateComponent)
    {
        if (encounterTemplateComponent == null)
        {
            return;
        }

        if (_currentDeckNo < 0 || _currentDeckNo >= _raidListDeckButtonList.Count)
        {
            return;
        }

        RaidListDeckButtonComponent deckButtonComponent = _raidListDeckButtonList[_currentDeckNo];

        encounterTemplateComponent.SetJoinButtonState(deckButtonComponent);
    }

    private void ClearList()
    {
        // Both the grid objects and the tracking list are emptied, so rows from an earlier page
        // are never rechecked.
        UIHelper.ClearListObjectComponent(ListGameObjects.Grid);
        _battleButtonList.Clear();
    }

    private void RequestBattleList(int offset)
    {
        // The empty-list text is set before the request, so the label shows the battle message if
        // this page turns out empty.
        UIHelper.SetUiLabelText(ListGameObjects.NoListItemLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.BATTLE_NOT_EXISTS));

        UIEnabled = false;
        _requestEnded = false;

        // The player's option to hide open battles is sent to the server with the request.
        var battleOpenOff = OptionScene.OptionData.DisableOpenBattle;

        Shared.GetBattleList.Request request = new Shared.GetBattleList.Request() { Offset = offset, Reward = true, DisableOpen = battleOpenOff};

        PersistentScene.RequestToServer<Shared.GetBattleList.Request, Shared.GetBattleList.Response>(
            request,
            response =>  // onSuccess
            {
                _requestEnded = true;
                _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

                // Old rows are removed only on success. A failed request leaves the previous page
                // visible.
                ClearList();

                // Display order is the world boss first, then the player's own battle, then the
                // sorted mix of elite, normal and open battles.
                if (response.WorldBossData != null)
                {
                    AddWorldBossData(response.WorldBossData);
                }

                if (response.MyBattle != null)
                {
                    AddBattleData(new BattleDataWithLeaderClient
                    {
                        BattleDataWithLeader = response.MyBattle,
                        MyBattle = true,
                        Opened = false
                    });
                }

                // Elite, normal and open battles are merged with flags so one sort can order them.
                // The player's own battle was already added above and is not in this list.
                List<BattleDataWithLeaderClient> combineList = new List<BattleDataWithLeaderClient>();
                foreach (var data in response.EliteBattles)
                {
                    combineList.Add(new BattleDataWithLeaderClient
                    {
                        BattleDataWithLeader = data,
                        Elite = true
                    });
                }

                foreach (var data in response.BattleDatas)
                {
                    combineList.Add(new BattleDataWithLeaderClient
                    {
                        BattleDataWithLeader = data,

                    });
                }

                foreach (var data in response.OpenBattleDatas)
                {
                    combineList.Add(new BattleDataWithLeaderClient
                    {
                        BattleDataWithLeader = data,
                        Opened = true
                    });
                }

                combineList.Sort(BattleSort);
                foreach (var data in combineList)
                {
                    if (data.Elite)
                    {
                        AddEliteData(data);
                    }
                    else
                    {
                        AddBattleData(data);
                    }
                }

                PersistentScene.Static.MainMenuAlertContext.WorldBossExist = response.WorldBossData != null;
                // The alert count comes from _battleButtonList, so it counts elite and normal
                // rows, including the player's own battle, but not the world boss.
                PersistentScene.Static.MainMenuAlertContext.BattleCount = _battleButtonList.Count;
                PersistentScene.Static.SetStat(StatType.BattleState, 0L);

                DebugWrapper.Log("battleButtonList: " + _battleButtonList.Count);

                // The label is shown only when the merged list is empty and there is no world
                // boss.
                UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, combineList.Count == 0 && response.WorldBossData == null);

                // Drag is refreshed now and again in LateUpdate through the flag.
                _gridNeedsRefresh = true;
                UIHelper.RefreshDrag(ListGameObjects.Grid);
            },
            response =>  // onFail
            {
                _requestEnded = true;
                _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

                string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message, null);
            });
    }

    /// <summary>
    /// The parameters are named in swapped order, so each comparison reads in reverse. The result
    /// order is: the player's own battle first, then elite before normal, then not-open before
    /// open, then higher level first, then fewer users first. For example, levels 5 and 3 give
    /// 3.CompareTo(5) = -1, which puts level 5 ahead.
    /// </summary>
    private int BattleSort(BattleDataWithLeaderClient b, BattleDataWithLeaderClient a)
    {
        if (a.MyBattle != b.MyBattle)
        {
            return a.MyBattle.CompareTo(b.MyBattle);
        }

        if (a.Elite != b.Elite)
        {
            return a.Elite.CompareTo(b.Elite);
        }

        if (a.Opened != b.Opened)
        {
            // The operands are reversed here, unlike the two checks above, so open battles sort
            // after battles that are not open.
            return b.Opened.CompareTo(a.Opened);
        }

        if (a.BattleDataWithLeader.BattleData.Level != b.BattleDataWithLeader.BattleData.Level)
        {
            return a.BattleDataWithLeader.BattleData.Level.CompareTo(b.BattleDataWithLeader.BattleData.Level);
        }

        // Same level: the battle with fewer users comes first, because the comparison uses b
        // against a.
        return b.BattleDataWithLeader.BattleData.UserCount.CompareTo(a.BattleDataWithLeader.BattleData.UserCount);
    }

    private void RequestReportList(int offset)
    {
        UIHelper.SetUiLabelText(ListGameObjects.NoListItemLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.BATTLE_LOG_NOT_EXISTS));

        UIEnabled = false;
        _requestEnded = false;

        // Reports use only the page offset. There is no reward or open-battle filter.
        Shared.GetReportList.Request request = new Shared.GetReportList.Request() { Offset = offset };

        PersistentScene.RequestToServer<Shared.GetReportList.Request, Shared.GetReportList.Response>(
            request,
            response =>
            {
                _requestEnded = true;
                _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

                ClearList();

                foreach (var battleData in response.ReportDatas)
                {
                    AddReportData(battleData);
                }

                // Shown when the server returned no reports for this page.
                UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, response.ReportDatas.Count() == 0);

                _gridNeedsRefresh = true;
                UIHelper.RefreshDrag(ListGameObjects.Grid);
            },
            response =>
            {
                _requestEnded = true;
                _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

                string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message, null);
            });
    }

    /// <summary>
    /// Rows with missing battle data, unknown monster data or a failed clone are skipped without a
    /// message.
    /// </summary>
    private void AddEliteData(BattleDataWithLeaderClient encounterData)
    {
        BattleData battleData = encounterData.BattleDataWithLeader.BattleData;
        if (battleData == null)
        {
            return;
        }

        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(battleData.MonsterNumber);
        if (monsterData == null)
        {
            return;
        }

        // A monster with HardModeGrade above 0 uses the full elite template, and grade 0 or lower
        // uses the minor one.
        GameObject templateObject = monsterData.HardModeGrade > 0 ? ListGameObjects.EliteTemplate : ListGameObjects.EliteMinorTemplate;
        EncounterTemplateComponent templateComponent = UIHelper.AddListObject<EncounterTemplateComponent>(templateObject, ListGameObjects.Grid, string.Empty);
        if (templateComponent == null)
        {
            return;
        }

        templateComponent.SetBattleInfo(encounterData, monsterData);
        // Elite rows register only the normal join button.
        UIHelper.RegisterUIButtonHandler(templateComponent.JoinButtonNormal, gameObject, OnJoinEliteBattle, true, true);

        _battleButtonList.Add(templateComponent);
        // Each new row is checked against the selected deck right away, because the deck may have
        // been chosen before the list arrived.
        CheckJoinButtonValid(templateComponent);
    }

    private void AddBattleData(BattleDataWithLeaderClient encounterData)
    {
        BattleData battleData = encounterData.BattleDataWithLeader.BattleData;
        if (battleData == null)
        {
            return;
        }

        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(battleData.MonsterNumber);
        if (monsterData == null)
        {
            return;
        }

        EncounterTemplateComponent templateComponent = UIHelper.AddListObject<EncounterTemplateComponent>(ListGameObjects.EncounterTemplate, ListGameObjects.Grid, string.Empty);
        if (templateComponent == null)
        {
            return;
        }

        templateComponent.Type = EncounterTemplateComponent.TemplateType.Battle;
        templateComponent.SetBattleInfo(encounterData, monsterData);
        // Both the normal and the open join button lead to the same handler. OnJoinPartyBattle
        // reads whether the row is open from the row itself.
        UIHelper.RegisterUIButtonHandler(templateComponent.JoinButtonNormal, gameObject, OnJoinPartyBattle, true, true);
        UIHelper.RegisterUIButtonHandler(templateComponent.JoinButtonOpen, gameObject, OnJoinPartyBattle, true, true);

        _battleButtonList.Add(templateComponent);
        CheckJoinButtonValid(templateComponent);
    }

    private void AddReportData(ReportDataWithLeader reportDataWithLeader)
    {
        ReportData reportData = reportDataWithLeader.ReportData;
        if (reportData == null)
        {
            return;
        }

        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(reportData.MonsterNumber);
        if (monsterData == null)
        {
            return;
        }

        // Report rows have no join handler and are not tracked in _battleButtonList, so deck
        // changes never touch them.
        EncounterTemplateComponent templateComponent = UIHelper.AddListObject<EncounterTemplateComponent>(ListGameObjects.ReportTemplate, ListGameObjects.Grid, string.Empty);
        if (templateComponent == null)
        {
            return;
        }

        templateComponent.Type = EncounterTemplateComponent.TemplateType.Report;
        templateComponent.SetReportInfo(reportDataWithLeader, monsterData);
    }

    private void AddWorldBossData(BattleDataWorldBoss battleDataWithLeader)
    {
        BattleData battleData = battleDataWithLeader.BattleData;
        if (battleData == null)
        {
            return;
        }

        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(battleData.MonsterNumber);
        if (monsterData == null)
        {
            return;
        }

        WorldBossTemplateComponent templateComponent = UIHelper.AddListObject<WorldBossTemplateComponent>(ListGameObjects.WorldBossTemplate, ListGameObjects.Grid, string.Empty);
        if (templateComponent == null)
        {
            return;
        }
        templateComponent.SetBattleInfo(battleDataWithLeader, monsterData, false);
        // The world boss join button is always on, whatever deck is selected.
        templateComponent.SetJoinButtonState(true);
        UIHelper.RegisterUIButtonHandler(templateComponent.JoinButton, gameObject, OnJoinWorldBossBattle, true, true);
    }

    private void OnJoinWorldBossBattle(GameObject senderObject)
    {
        var deckNo = _currentDeckNo;
        // Only the deck number is checked here. Joining is left to the world boss scene this moves
        // to.
        if (deckNo < 0)
        {
            return;
        }

        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeWorldBoss, true, null, true, true);
    }

    private void OnJoinEliteBattle(GameObject senderObject)
    {
        int deckNo = _currentDeckNo;
        if (deckNo < 0)
        {
            return;
        }

        var templateComponent = UIHelper.GetComponentBySubGameObject<EncounterTemplateComponent>(senderObject);
        // The join goes ahead only when the row exists, its join button is enabled and the row
        // says the elite wait can be entered.
        if ((templateComponent == null) || !templateComponent.JoinButtonEnable || !templateComponent.CheckEliteWaitEnterAble())
        {
            return;
        }

        BattleData battleData = templateComponent.BattleData;
        if (battleData == null)
        {
            return;
        }

        // The host info is keyed by a hash id built from the battle data.
        BattleHostInfo battleHostInfo = new BattleHostInfo(battleData, BattleIdCalculator.BuildBattleHashId(battleData));

        // The lambda passed here shows the error message from the response first. It then reacts
        // only to BattleRegisterUser responses.
        PersistentScene.Static.BattleDataManager.RequestEliteBattleJoin(battleHostInfo, deckNo, true, response =>
        {
            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(message, null);

            Shared.BattleRegisterUser.Response errorResponse = response as Shared.BattleRegisterUser.Response;
            if (errorResponse == null)
            {
                return;
            }

            switch (errorResponse.ErrorCode)
            {
                // 입장 불가, 리스트에서 제거
                case Shared.BattleRegisterUser.ErrorCode.NoBattle:
                    {
                        // The battle no longer exists, so its row is removed from both the grid
                        // and the tracking list.
                        UIHelper.RemoveListObject<EncounterTemplateComponent>(ListGameObjects.Grid, data => data == templateComponent);
                        _battleButtonList.Remove(templateComponent);
                    }
                    break;
                // 방인원 초과, 인원수 갱신
                case Shared.BattleRegisterUser.ErrorCode.Full:
                    {
                        if (errorResponse.BattleData != null)
                        {
                            // The room is full. The row's role counts are updated from the
                            // returned battle data, then its join button is rechecked with the
                            // deck used for this attempt.
                            templateComponent.SetRoleCountState(errorResponse.BattleData);

                            if (deckNo >= 0 && deckNo < _raidListDeckButtonList.Count)
                            {
                                RaidListDeckButtonComponent deckButtonComponent = _raidListDeckButtonList[deckNo];
                                if (deckButtonComponent != null)
                                {
                                    templateComponent.SetJoinButtonState(deckButtonComponent);
                                }
                            }
                        }
                    }
                    break;
            }
        }, null);
    }

    private void OnJoinPartyBattle(GameObject senderObject)
    {
        int deckNo = _currentDeckNo;
        if (deckNo < 0)
        {
            return;
        }

        // A click from a row without an EncounterTemplateComponent does nothing.
        var templateComponent = UIHelper.GetComponentBySubGameObject<EncounterTemplateComponent>(senderObject);
        if (templateComponent != null)
        {
            if (!templateComponent.JoinButtonEnable)
            {
                return;
            }

            BattleData battleData = templateComponent.BattleData;
            if (battleData == null)
            {
                return;
            }

            BattleHostInfo battleHostInfo = new BattleHostInfo(battleData, BattleIdCalculator.BuildBattleHashId(battleData));

            // The same failure handling as the elite join, plus the row's open state passed as the
            // last argument.
            PersistentScene.Static.BattleDataManager.RequestPartyBattleJoin(battleHostInfo, deckNo, true, response =>
            {
                string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message, null);

                Shared.BattleRegisterUser.Response errorResponse = response as Shared.BattleRegisterUser.Response;
                if (errorResponse == null)
                {
                    return;
                }

                switch (errorResponse.ErrorCode)
                {
                    // 입장 불가, 리스트에서 제거
                    case Shared.BattleRegisterUser.ErrorCode.NoBattle:
                        {
                            UIHelper.RemoveListObject<EncounterTemplateComponent>(ListGameObjects.Grid, data => data == templateComponent);
                            _battleButtonList.Remove(templateComponent);
                        }
                        break;
                    // 방인원 초과, 인원수 갱신
                    case Shared.BattleRegisterUser.ErrorCode.Full:
                        {
                            if (errorResponse.BattleData != null)
                            {
                                templateComponent.SetRoleCountState(errorResponse.BattleData);

                                if (deckNo >= 0 && deckNo < _raidListDeckButtonList.Count)
                                {
                                    RaidListDeckButtonComponent deckButtonComponent = _raidListDeckButtonList[deckNo];
                                    if (deckButtonComponent != null)
                                    {
                                        templateComponent.SetJoinButtonState(deckButtonComponent);
                                    }
                                }
                            }
                        }
                        break;
                }
            }, null, templateComponent.IsOpened());
        }
    }

    /// <summary>
    /// Orders rows by ascending LimitTimeMs. Rows without the component or without battle data
    /// compare as equal.
    /// </summary>
    public static int ComparerByTime(Transform a, Transform b)
    {
        EncounterTemplateComponent aComponent = a.GetComponent<EncounterTemplateComponent>();
        EncounterTemplateComponent bComponent = b.GetComponent<EncounterTemplateComponent>();

        if (aComponent == null || bComponent == null)
        {
            return 0;
        }

        if (aComponent.BattleData == null || bComponent.BattleData == null)
        {
            return 0;
        }

        return aComponent.BattleData.LimitTimeMs.CompareTo(bComponent.BattleData.LimitTimeMs);
    }

    private void OnClickBattle()
    {
        SetMenu(MenuType.Battle);
    }

    private void OnClickReport()
    {
        SetMenu(MenuType.Report);
    }

    private void OnClickRecoverBp()
    {
        // Two message keys are passed for the BP recovery request, one about potions and one about
        // cash.
        BaseMenuTemplateComponent.RequestBpRecover(
            Shared.ClientTextKey.MessageKey.POTION_RECOVER_BP_REQUEST,
            Shared.ClientTextKey.MessageKey.CASH_RECOVER_BP_REQUEST);
    }

    private void OnClickRefresh()
    {
        // Only the Battle tab responds. In any other tab a refresh click does nothing.
        switch (_menuType)
        {
            case MenuType.Battle:
                // Refresh reloads the current page offset.
                RequestBattleList(offset:_currentOffset);
                // The timestamp is taken after the request is sent, and it starts the 3000 ms
                // cooldown that UpdateRefreshTimer checks.
                _refreshClickedMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
                break;
        }
    }

    private void OnClickReportClose()
    {
        // Clears the selected report's hash and hides the report view. Both the log panel's back
        // button and the menu-open delegate use this.
        _reportBattleHashId = string.Empty;
        _showReport = false;
        ManageReportState();
    }

    /// <summary>
    /// Receives drag input captured anywhere over the list panel, as registered in Awake, and
    /// forwards it to the panel.
    /// </summary>
    private void OnRaidListDrag(Vector2 delta)
    {
        if (ListGameObjects.ListPanel != null)
        {
            ListGameObjects.ListPanel.Drag(delta);
        }
    }

    public void BuildBattleResultComponent(IEnumerable<UserCardInfo> userCardInfos, IEnumerable<UserItemData> userItemDatas)
    {
        // Nothing is shown when both reward collections are null. Otherwise a result popup is
        // created with whatever is present.
        if (userCardInfos == null && userItemDatas == null)
        {
            return;
        }

        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(component =>
        {
            // Inside the creation callback, the shared UI is switched to disabled mode and the
            // main anchor is registered so it is disabled while the result is shown.
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
            component.AddRewardScene(userCardInfos, userItemDatas, false, true);
            component.OnClickCloseFunc = OnClickBattleResult;
            component.Started = true;
        }, OnClickBattleResult);
    }

    /// <summary>
    /// Used both as the popup's close handler and as the second argument to
    /// CreateBattleResultComponent. It destroys the shared prefab UI.
    /// </summary>
    private void OnClickBattleResult()
    {
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
    }
}
