/*
 * Drives a summon-battle selection screen where the player swipes through event monsters, picks a
 * difficulty and a deck, and starts either a normal or an elite battle. Start requests the monster
 * list from the server. Its response refreshes the persistent monster, item and elite-point data,
 * then InitializeMobInfoClass groups the monsters into MobInfoClass pages, BuildMobList makes one
 * portrait per page, and SetPage jumps to the last selected monster. Each frame Update reads the
 * swipe snapper's page. When that page changes, SetPageThumbAs and OnPageChanged switch the normal
 * or elite widgets and labels, and SetupDifficultyLimit configures the ten difficulty buttons and
 * picks a level through UpdateDifficultyLevel. The fields _currentPage, _currentType and
 * _currentLevel are shared by all of these, and OnStartBattle reads them together with the
 * BattleDataManager's remembered monster, level and burn flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Shared;
using Shared.DataClass;
using Shared.Helper;
using Shared.ClientTextKey;

/// <summary>
/// Derives from BaseScene, whose stat binding, menu template and OnStatModified hook are used
/// below.
/// </summary>
public class SummonScene : BaseScene
{
    /// <summary>
    /// Asset name handed to GetHelpImageAssetbundlePath when the help panel is first opened.
    /// </summary>
    public const string SummonSceneHelpImageName = "battlesummon_help";

    /// <summary>
    /// Opened by OnClickSkillInfo; closed in Awake and by the base menu's close delegate.
    /// </summary>
    public PopupMonsterSkillInfoComponent PopupMonsterSkillInfoComponent;

    /// <summary>
    /// Inspector-assigned widget references, grouped so Unity can serialize them as one nested
    /// block.
    /// </summary>
    [Serializable]
    public class SummonGameObjectsContainer
    {
        public NormalSummonGameObjectsContainer NormalObjects;
        public EliteSummonGameObjectsContainer EliteObjects;

        /// <summary>
        /// Exactly one of these two groups is enabled once a page is shown: ShowOnSummon for normal
        /// monsters, ShowOnElite for elite ones.
        /// </summary>
        public GameObject[] ShowOnSummon;
        public GameObject[] ShowOnElite;

        public GameObject StartBattleButton;

        /// <summary>
        /// Each click advances to the next deck with active slots via OnChooseDeck.
        /// </summary>
        public DeckPreviewTemplateComponent DeckChangeButton;

        public UILabel DeckNameLabel;

        public GameObject DifficultyButton;

        /// <summary>
        /// Drawn at half alpha when the monster list turns out empty.
        /// </summary>
        public UISprite StartBattleSprite;

        /// <summary>
        /// Must carry a UISimpleDragSnapper; its CurrentPage is the source of _currentPage.
        /// </summary>
        public GameObject SwipePanel;
        public GameObject SlideArrowTop;
        public GameObject SlideArrowBottom;
        /// <summary>
        /// Cloned once per monster into MobPortraitGrid and hidden after cloning.
        /// </summary>
        public SummonMobTemplateComponent MobPortraitTemplate;
        public UIGrid MobPortraitGrid;

        /// <summary>
        /// Cloned once per monster role by SetRole.
        /// </summary>
        public SimpleWidgetIndexerComponent ClassTemplate;
        public UIGrid ClassGrid;

        /// <summary>
        /// DifficultyPanel is faded and collapsed by DifficultyAnimCoroutine, and
        /// DifficultyTemplate is cloned ten times into DifficultyGrid.
        /// </summary>
        public UIPanel DifficultyPanel;
        public UILabel DifficultyLevelLabel;
        public SummonDifficultyTemplateComponent DifficultyTemplate;
        public UIGrid DifficultyGrid;

        public GameObject RaidListButton;

        public GameObject ElitePointDescButton;

        /// <summary>
        /// The reward popup opens from ShowRewardButton and closes from either the close button or
        /// the dragger area.
        /// </summary>
        public GameObject ShowRewardButton;
        public GameObject CloseRewardPopupButton;
        public UIDraggablePanel ShowRewardDragPanel;
        public GameObject RewardPopupDragger;
        public GameObject ShowRewardPopup;
        public UILabel NormalRewardLabel;
        public UILabel SpecialRewardLabel;

        /// <summary>
        /// Clicking the panel itself closes it; HelpInfoTexture gets its material only on the first
        /// successful load.
        /// </summary>
        public GameObject HelpButton;
        public GameObject HelpInfoPanel;
        public UITexture HelpInfoTexture;
    }

    /// <summary>
    /// Widgets shown while the current page is a normal (non-elite) monster.
    /// </summary>
    [Serializable]
    public class NormalSummonGameObjectsContainer
    {
        public GameObject LeftObject;
        public GameObject RightObject;
        public GameObject StartBattleButton;

        public UILabel MobNameLabel;
        public UILabel MobHpLabel;
        public UILabel StoneNameLabel;
        public UILabel StoneCountLabel;
        public UILabel StonePriceLabel;

        /// <summary>
        /// The toggle flips BattleDataManager.SummonBurnItem; the mark and panel are visible while
        /// it is on, and the stone cost is doubled.
        /// </summary>
        public GameObject BurnItemToggleButton;
        public GameObject BurnItemToggleMark;
        public GameObject BurnItemPanel;
    }

    /// <summary>
    /// Widgets shown while the current page is an elite monster.
    /// </summary>
    [Serializable]
    public class EliteSummonGameObjectsContainer
    {
        /// <summary>
        /// Its clip range is resized to the screen width in InitRolling before rolling starts.
        /// </summary>
        public UIDynamicLabel AnnouncePanel;
        public UILabel AnnounceLabel;

        /// <summary>
        /// Either LevelWarningObjects or SummonAbleObjects is enabled, depending on whether the
        /// account meets Elite_Required_Account_Level.
        /// </summary>
        public GameObject[] LevelWarningObjects;
        public UILabel LevelWarningLabel;

        public GameObject[] SummonAbleObjects;

        /// <summary>
        /// The label shows "summonable / max" summons from elite points, and the slider shows
        /// progress toward the next one; both are set by OnChangedElitePoint.
        /// </summary>
        public UILabel SummonCountLabel;
        public UISlider SummonCountSlider;
        public UILabel StoneNameLabel;
        public UILabel StoneCountLabel;

        /// <summary>
        /// Shares OnStartBattle with the normal start button; that handler branches on the monster
        /// type.
        /// </summary>
        public GameObject ReadyBattleButton;
        public UILabel MobNameLabel;
        public UILabel MobHpLabel;
    }

    /// <summary>
    /// The new-badge panel and the highlight are shown while a monster's skill info has not been
    /// opened yet.
    /// </summary>
    [Serializable]
    public class MobSkillGameObjectsContainer
    {
        public GameObject InfoNewPanel;
        public GameObject ButtonInfoNormal;
        public GameObject ButtonInfoHighlight;
    }

    public SummonGameObjectsContainer SummonObjects;
    public MobSkillGameObjectsContainer MobSkillGameObjects;

    /// <summary>
    /// Starts at -1 so the first SetPageThumbAs(0) sees a change and runs OnPageChanged.
    /// </summary>
    private int _currentPage = -1;

    /// <summary>
    /// None never equals the type OnPageChanged computes, so its first call always sets up one of
    /// the two widget groups.
    /// </summary>
    private BattleType _currentType = BattleType.None;

    /// <summary>
    /// Zero-based position in the deck dictionary's enumeration order, as used by ElementAt in
    /// OnChooseDeck.
    /// </summary>
    private int _currentDeckIndex;

    /// <summary>
    /// For normal monsters this is a difficulty level (10 to 100, or 0); for elite monsters it is
    /// the grade index into EliteMonsterData.
    /// </summary>
    private int _currentLevel;

    /// <summary>
    /// False until UpdateDifficultyLevel has run once; OnStartBattle refuses to start while it is
    /// false.
    /// </summary>
    private bool _levelValid;

    private bool _showDifficultyLevel;

    private bool _isDifficultyLevelAnimPlaying;

    /// <summary>
    /// Expanded cell width of the difficulty grid, captured after the buttons are built; the
    /// collapsed width is 0.
    /// </summary>
    private float _difficultyLevelCellWidth;

    /// <summary>
    /// One selectable page. An elite page stands for a whole HardModeCategory, with its grades in
    /// EliteMonsterData; a normal page stands for one monster, with the item used to summon it.
    /// </summary>
    private class MobInfoClass
    {
        public MonsterData MonsterData;
        public ItemData ItemData;
        public List<int> SkillIdList = new List<int>();
        /// <summary>
        /// Indexed by HardModeGrade, with null gaps: grades 2 and 4 give [null, null, m2, null,
        /// m4].
        /// </summary>
        public List<MonsterData> EliteMonsterData = new List<MonsterData>();

        /// <summary>
        /// Portrait clone from BuildMobList; UpdateSummonableState tints it white or gray.
        /// </summary>
        public SummonMobTemplateComponent Component { get; set; }
        public bool Summonable { get; set; }
        /// <summary>
        /// For normal pages this is the event's LimitLevel, which hides difficulties above 20 that
        /// exceed it; for elite pages it is the highest grade seen.
        /// </summary>
        public int LevelLimit { get; set; }
        /// <summary>
        /// True while the monster number is missing from the saved shown list; it drives the new
        /// badge.
        /// </summary>
        public bool New { get; set; }
    }

    private readonly List<MobInfoClass> _mobInfoList = new List<MobInfoClass>();
    private readonly List<SummonDifficultyTemplateComponent> _difficultyList = new List<SummonDifficultyTemplateComponent>();

    /// <summary>
    /// Monster numbers whose skill info has been opened; persisted as a JSON array under the option
    /// key "MobInfoShownList".
    /// </summary>
    private readonly List<int> _infoShownMobList = new List<int>();

    /// <summary>
    /// Only ElitePoint changes are handled here; all other stats go only to the base handler.
    /// </summary>
    public override void OnStatModified(
        StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            case StatType.ElitePoint:
                OnChangedElitePoint();
                break;
        }
    }

    #region Unity Methods

    /// <summary>
    /// Wires every button and hides popups before Start requests data; all handlers therefore exist
    /// before any page is shown.
    /// </summary>
    void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        // Closing the base menu also closes the skill popup and restores the menu state.
        BaseMenuTemplateComponent.CallOnCloseDelegate = OnClickSkillClose;
        PopupMonsterSkillInfoComponent.Close();

        UIHelper.RegisterUIButtonHandler(
            SummonObjects.NormalObjects.StartBattleButton, gameObject, OnStartBattle, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.EliteObjects.ReadyBattleButton, gameObject, OnStartBattle, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.SlideArrowTop, gameObject, OnSlideArrowTop, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.SlideArrowBottom, gameObject, OnSlideArrowBottom, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.DifficultyButton, gameObject, OnClickDifficultyLevel, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.ElitePointDescButton, gameObject, OnClickElitePointDesc, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.NormalObjects.BurnItemToggleButton, gameObject, OnClickToggleItemBurn, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.HelpButton, gameObject, OnClickHelpOpen, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.HelpInfoPanel, gameObject, OnClickHelpClose, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.ShowRewardButton, gameObject, OnClickShowReward, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.CloseRewardPopupButton, gameObject, OnClickCloseRewardPopup, true, true);
        UIHelper.RegisterUIButtonHandler(
            SummonObjects.RewardPopupDragger, gameObject, OnClickCloseRewardPopup, true, true);
        UIHelper.EnableGameObject(SummonObjects.ShowRewardPopup, false);

        BuildDifficultyList();
        // _mobInfoList is still empty here, so this only syncs the burn panel, the mark and the
        // price label with the persisted SummonBurnItem flag.
        RefreshItemBurnState();

        UIHelper.RegisterUIButtonHandler(
            SummonObjects.DeckChangeButton, gameObject, OnChooseDeck);

        UIHelper.RegisterUIButtonHandler(
            SummonObjects.RaidListButton, gameObject, OnClickRaidList, true, true);

        UIHelper.RegisterUIButtonHandler(
            MobSkillGameObjects.ButtonInfoNormal, gameObject, OnClickSkillInfo, true, true);

        // Both groups start hidden; OnPageChanged enables the matching one once the first page is
        // applied.
        foreach (var go in SummonObjects.ShowOnSummon)
            UIHelper.EnableGameObject(go, false);

        foreach (var go in SummonObjects.ShowOnElite)
            UIHelper.EnableGameObject(go, false);
    }

    /// <summary>
    /// Page setup is not done here: it waits for InitializeMonsterList, which runs from the server
    /// callback or directly when no request is made.
    /// </summary>
    void Start()
    {
        InitDeck();
        InitRolling();

        RequestMobList();
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Polling the snapper each frame picks up pages changed by dragging as well as by the arrow
    /// buttons.
    /// </summary>
    void Update()
    {
        UpdatePageMode();
    }

    #endregion

    /// <summary>
    /// On success the persistent event monster list is replaced, item stacks are updated for the
    /// summon items the server reports, and the elite-point stat is set before the pages are built.
    /// On failure an error popup is shown, and dismissing it returns to the previous scene.
    /// </summary>
    private void RequestMobList()
    {
        var sr =
            PersistentScene.RequestToServer<GetEventMonsterList.Request, GetEventMonsterList.Response>(
                null,
                (GetEventMonsterList.Response response) =>
                {
                    PersistentScene.Static.EventMonsterDataList.Clear();
                    if (response.MonsterData != null)
                        PersistentScene.Static.EventMonsterDataList.AddRange(response.MonsterData);

                    if (response.SummonItemDataInfos != null)
                    {
                        foreach (var changedSummon in response.SummonItemDataInfos)
                        {
                            PersistentScene.Static.UserItemInfoList.ChangeItemStack(changedSummon.Number, changedSummon.Stack);
                        }
                    }

                    PersistentScene.Static.SetStat(StatType.ElitePoint, response.ElitePoint);

                    InitializeMonsterList(response);
                },
                (GetEventMonsterList.Response response) =>
                {
                    string message = UtilityLocalize.GetErrorMessage(
                        response.MessageKey, response.MessageArg);

                    PersistentScene.Static.ShowErrorPopup(
                        message,
                        () => PersistentScene.Static.SceneMoveManager.MoveToPrevScene());
                },
                PersistentScene.RequestToServerArgs.HideErrorPanel);

        // When RequestToServer returns no request object, pages are built from whatever
        // EventMonsterDataList already holds; the null response also stops InitializeMobInfoClass
        // from rewriting the saved shown list.
        if (sr == null)
            InitializeMonsterList(null);
    }

    /// <summary>
    /// Builds the pages, then shows the remembered monster if it is still listed. Otherwise the
    /// remembered number and level are cleared, so that SetupDifficultyLimit falls back to the base
    /// difficulty, and page 0 is shown.
    /// </summary>
    private void InitializeMonsterList(GetEventMonsterList.Response response)
    {
        InitializeMobInfoClass(response);
        BuildMobList();

        int first = _mobInfoList.FindIndex(0,
            data => data != null && data.MonsterData != null && data.MonsterData.Number == PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterNumber);

        if (first >= 0)
            SetPage(first, false);
        else
        {
            PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterNumber = 0;
            PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterLevel = 0;

            SetPage(0, false);
        }
    }

    #region Event Handlers

    /// <summary>
    /// Checks the level first, then branches on the page type. Normal pages need enough summon
    /// items and a confirm before RequestPartyBattle; elite pages without enough points offer a
    /// point recovery, otherwise they confirm and call RequestEliteBattleOpen.
    /// </summary>
    private void OnStartBattle()
    {
        if (!_levelValid)
        {
            string message = UtilityLocalize.GetErrorMessage(
                BaseSocketItem.ErrorMessageKey.BATTLE_START_LEVEL_NOT_VALID);
            PersistentScene.Static.ShowErrorPopup(message);

            return;
        }

        var mobInfo = _mobInfoList[_currentPage];

        // Summonable is set true for a normal page only when it has ItemData, so passing this
        // check guarantees mobInfo.ItemData below is not null.
        if (!mobInfo.MonsterData.IsElite())
        {
            if (!mobInfo.Summonable)
            {
                string message = UtilityLocalize.GetErrorMessage(
                    BaseSocketItem.ErrorMessageKey.BATTLE_START_ITEM_NOT_VALID);
                PersistentScene.Static.ShowErrorPopup(message);

                return;
            }

            // With burning on, the confirm text gets the burn prefix in front of the normal
            // confirm message.
            string message2 = string.Empty;

            if (PersistentScene.Static.BattleDataManager.SummonBurnItem)
                message2 = UtilityLocalize.GetClientTextMessage(
                    MessageKey.BATTLE_SUMMON_BURN_ITEM_CONFIRM_PREFIX);

            message2 += UtilityLocalize.GetClientTextMessage(
                MessageKey.BATTLE_SUMMON_CONFIRM,
                "level", _currentLevel,
                "monster", mobInfo.MonsterData.GivenName);

            PersistentScene.Static.ShowConfirmPopup(
                message2,
                () =>
                {
                    // The option is read when the confirm button is pressed, not when the dialog
                    // opens.
                    bool noOpenBattle = OptionScene.OptionData.DisableOpenBattle;

                    PersistentScene.Static.BattleDataManager.RequestPartyBattle(
                        mobInfo.MonsterData.Number, mobInfo.ItemData.Number,
                        _currentLevel, _currentDeckIndex, noOpenBattle,
                        PersistentScene.Static.BattleDataManager.SummonBurnItem);
                });
        }
        else
        {
            if (!mobInfo.Summonable)
            {
                // After a recovery, UpdateSummonableState is passed as the callback so the
                // portrait tints and Summonable flags are recomputed.
                global::BaseMenuTemplateComponent.RequestElitePointRecover(
                    MessageKey.CASH_RECOVER_ELITE_POINT_REQUEST,
                    UpdateSummonableState);

                return;
            }

            MonsterData targetMonsterData = null;

            // _currentLevel is a grade index here: level 3 with five grade slots picks
            // EliteMonsterData[3]. A missing or null slot falls back to the page's base
            // MonsterData.
            if (mobInfo.EliteMonsterData.Count > _currentLevel)
                targetMonsterData = mobInfo.EliteMonsterData[_currentLevel];

            if (targetMonsterData == null)
                targetMonsterData = mobInfo.MonsterData;

            string message = UtilityLocalize.GetClientTextMessage(
                MessageKey.BATTLE_SUMMON_ELITE_CONFIRM,
                "level", _currentLevel,
                "monster", targetMonsterData.GetFullName());

            PersistentScene.Static.ShowConfirmPopup(
                message,
                () => PersistentScene.Static.BattleDataManager.RequestEliteBattleOpen(
                    targetMonsterData.Number, _currentDeckIndex, true));
        }
    }

    private void OnClickElitePointDesc()
    {
        string message = UtilityLocalize.GetClientTextMessage(
            MessageKey.BATTLE_SUMMON_ELITE_POINT_DSEC);

        PersistentScene.Static.ShowGeneralPopup(message);
    }

    /// <summary>
    /// Re-running RefreshItemBurnState doubles or restores the shown cost and re-evaluates every
    /// page's Summonable flag against it.
    /// </summary>
    private void OnClickToggleItemBurn()
    {
        PersistentScene.Static.BattleDataManager.SummonBurnItem =
            !PersistentScene.Static.BattleDataManager.SummonBurnItem;

        RefreshItemBurnState();
    }

    private void RefreshItemBurnState()
    {
        bool enableBurnItem = PersistentScene.Static.BattleDataManager.SummonBurnItem;

        UIHelper.EnableGameObject(
            SummonObjects.NormalObjects.BurnItemPanel, enableBurnItem);

        UIHelper.EnableGameObject(
            SummonObjects.NormalObjects.BurnItemToggleMark, enableBurnItem);

        RefreshSummonPriceLabel();

        UpdateSummonableState();
    }

    /// <summary>
    /// Seeds the index from CurrentDeckNo minus one; OnChooseDeck then searches from the position
    /// after that index.
    /// </summary>
    private void InitDeck()
    {
        var deck = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();

        if (deck.Count == 0)
            return;

        _currentDeckIndex = PersistentScene.Static.UserCardDeckManager.CurrentDeckNo - 1;

        OnChooseDeck();
    }

    /// <summary>
    /// Walks forward with wraparound, skipping decks whose ActiveSlotIndexList is empty, and stops
    /// on reaching _currentDeckIndex again. With three decks and index 2, it tries 0, then 1. With
    /// a single deck, next is (0+1)%1 = 0, equal to the current index, so no request is made.
    /// </summary>
    private void OnChooseDeck()
    {
        var deck = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();

        if (deck.Count == 0)
            return;

        int nextDeckIndex = _currentDeckIndex + 1;

        nextDeckIndex %= deck.Count;

        while (_currentDeckIndex != nextDeckIndex)
        {
            var currentDeckInfo = deck.ElementAt(nextDeckIndex);

            if (currentDeckInfo.Value.ActiveSlotIndexList.Count > 0)
            {
                DeckSettingScene.RequestChangeDeck(
                    currentDeckInfo.Key,
                    () =>
                    {
                        // The index is committed inside the RequestChangeDeck callback, not before
                        // the request.
                        _currentDeckIndex = nextDeckIndex;

                        if (SummonObjects.DeckChangeButton == null)
                            return;

                        SummonObjects.DeckChangeButton.SetDeckStatus(currentDeckInfo.Value);
                        SummonObjects.DeckChangeButton.BeginDeckNameTweening();
                    });

                break;
            }

            nextDeckIndex = (nextDeckIndex + 1) % deck.Count;
        }
    }


    private void OnClickRaidList()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(
            SceneType.LandscapeRaidList,
            true,
            null,
            true,
            true);
    }

    #endregion

    #region Rolling

    /// <summary>
    /// Sizes the clip to the screen width minus 40 and shifts its centre left. For a width of 1280,
    /// the clip is 1240 wide and centred at -640, which spans -1260 to -20.
    /// </summary>
    private void InitRolling()
    {
        if (SummonObjects.EliteObjects.AnnouncePanel != null
            && SummonObjects.EliteObjects.AnnouncePanel.Panel != null)
        {
            float announcePanelWidth = PersistentScene.Static.UiRootScreenWidth - 40f;
            var clipRange = SummonObjects.EliteObjects.AnnouncePanel.Panel.clipRange;

            SummonObjects.EliteObjects.AnnouncePanel.Panel.clipRange =
                new Vector4(-(announcePanelWidth / 2f + 20f),
                    clipRange.y, announcePanelWidth, clipRange.w);

            SummonObjects.EliteObjects.AnnouncePanel.StartRolling();
        }
    }

    #endregion

    #region Difficulty

    /// <summary>
    /// Difficulty clones carry their level on SummonDifficultyTemplateComponent; other senders are
    /// ignored.
    /// </summary>
    private void OnClickButtonDifficulty(GameObject sender)
    {
        if (sender == null)
            return;

        SummonDifficultyTemplateComponent calle = sender.GetComponent<SummonDifficultyTemplateComponent>();
        if (calle == null)
            return;

        UpdateDifficultyLevel(calle.Level);
    }

    /// <summary>
    /// Elite pages cost 1. Normal pages take the calculator's cost for _currentLevel, doubled when
    /// burning: a base cost of 3 shows 6. The result is always written to the normal stone price
    /// label.
    /// </summary>
    private void RefreshSummonPriceLabel()
    {
        int summonCost = 0;

        if (_currentType == BattleType.Elite)
            summonCost = 1;
        else
        {
            summonCost =
                SummonBattleCalculator.GetSummonCost(
                    _currentLevel, PersistentScene.Static.CommonDataManager.CommonTableData);

            if (PersistentScene.Static.BattleDataManager.SummonBurnItem)
                summonCost *= 2;
        }

        string message =
            UtilityLocalize.GetClientTextMessage(
                MessageKey.BATTLE_SUMMON_COST, "value", summonCost);

        UIHelper.SetUiLabelText(
            SummonObjects.NormalObjects.StonePriceLabel, message);
    }

    /// <summary>
    /// Marks the template whose Level matches as picked and unmarks the rest. If none match, the
    /// level becomes 0. The call always leaves _levelValid true and saves the level as the
    /// remembered one, then refreshes the price label and the current page's HP label.
    /// </summary>
    private void UpdateDifficultyLevel(int monsterLevel)
    {
        int pick = 0;
        _levelValid = false;

        foreach (var template in _difficultyList)
        {
            if (template == null)
                continue;

            // Picked is assigned on every template, hidden ones included, so an earlier selection
            // is always cleared.
            template.Picked = template.Level == monsterLevel;

            if (template.Picked)
                pick = template.Level;
        }

        _currentLevel = pick;

        _levelValid = true;

        PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterLevel = _currentLevel;

        UIHelper.SetUiLabelText(SummonObjects.DifficultyLevelLabel, _currentLevel);

        RefreshSummonPriceLabel();

        // Covers calls made before any page has been applied, when _currentPage is still -1.
        if (_currentPage < 0 || _currentPage >= _mobInfoList.Count)
            return;

        var mobInfoClass = _mobInfoList[_currentPage];
        if (mobInfoClass == null)
            return;

        MonsterData monsterData = mobInfoClass.MonsterData;
        if (monsterData == null)
            return;

        if (!monsterData.IsElite())
        {
            long hp = monsterData.GetHp(_currentLevel);

            UIHelper.SetUiLabelText(SummonObjects.NormalObjects.MobHpLabel, hp);
        }
        else
        {
            // pick is the elite grade index here, because SetupDifficultyLimit gives elite
            // templates the levels 0 to 9.
            MonsterData eliteMonsterData =
                mobInfoClass.EliteMonsterData.Count > pick
                    ? mobInfoClass.EliteMonsterData[pick]
                    : null;

            if (eliteMonsterData == null)
                return;

            long hp = eliteMonsterData.GetHp(0);

            UIHelper.SetUiLabelText(SummonObjects.EliteObjects.MobHpLabel, hp);
        }
    }

    #endregion

    #region Mob Control

    /// <summary>
    /// SetPage ignores indices outside the list; the new page takes effect when Update sees the
    /// snapper's CurrentPage change.
    /// </summary>
    private void OnSlideArrowTop()
    {
        SetPage(_currentPage - 1, true);
    }

    private void OnSlideArrowBottom()
    {
        SetPage(_currentPage + 1, true);
    }

    /// <summary>
    /// The panel is enabled only after the coroutine has a texture, or at once if one is already
    /// cached.
    /// </summary>
    private void OnClickHelpOpen()
    {
        StartCoroutine(HelpImageLoadCoroutine());
    }

    private void OnClickHelpClose()
    {
        UIHelper.EnableGameObject(SummonObjects.HelpInfoPanel, false);
    }

    /// <summary>
    /// Fills the normal and special reward text of the current monster before showing the popup;
    /// ResetPosition returns the drag panel to its start for the new text.
    /// </summary>
    private void OnClickShowReward()
    {
        var mobInfoClass = _mobInfoList[_currentPage];
        if (mobInfoClass == null)
            return;

        MonsterData monsterData = mobInfoClass.MonsterData;
        if (monsterData == null)
            return;

        UIHelper.SetUiLabelText(SummonObjects.NormalRewardLabel, monsterData.NormalRewardDesc);
        UIHelper.SetUiLabelText(SummonObjects.SpecialRewardLabel, monsterData.SpecialRewardDesc);

        UIHelper.EnableGameObject(SummonObjects.ShowRewardPopup, true);
        if(SummonObjects.ShowRewardDragPanel != null)
        {
            SummonObjects.ShowRewardDragPanel.ResetPosition();
        }
    }

    private void OnClickCloseRewardPopup()
    {
        UIHelper.EnableGameObject(SummonObjects.ShowRewardPopup, false);
    }

    /// <summary>
    /// Skill info exists only for normal monsters. Opening it clears the New flag and badge, and
    /// adds the number to the shown list once, saving that list right away.
    /// </summary>
    private void OnClickSkillInfo()
    {
        if(_mobInfoList == null || _currentPage < 0 || _mobInfoList.Count <= _currentPage)
        {
            return;
        }

        var mobInfoClass = _mobInfoList[_currentPage];
        if (mobInfoClass.MonsterData.IsElite())
            return;

        PopupMonsterSkillInfoComponent.Open(mobInfoClass.MonsterData, mobInfoClass.SkillIdList);
        BaseMenuTemplateComponent.ChangeStateClose();

        mobInfoClass.New = false;
        UIHelper.EnableGameObject(MobSkillGameObjects.InfoNewPanel, false);
        UIHelper.EnableGameObject(MobSkillGameObjects.ButtonInfoHighlight, false);

        if (!_infoShownMobList.Contains(mobInfoClass.MonsterData.Number))
        {
            _infoShownMobList.Add(mobInfoClass.MonsterData.Number);
            var showList = JSonHelper.GetArrayString(_infoShownMobList);

            PersistentScene.Static.Option.SetValue("MobInfoShownList", showList);
        }
    }

    private void OnClickSkillClose()
    {
        PopupMonsterSkillInfoComponent.Close();
        BaseMenuTemplateComponent.ChangeStateNormal();
    }

    #endregion

    #region Update UI

    /// <summary>
    /// Rebuilds the pages from EventMonsterDataList. Numbers unknown to MonsterDataManager are
    /// skipped. Elite monsters merge into one page per HardModeCategory; normal monsters each get
    /// their own page and summon item. The shown list is trimmed to monsters still present.
    /// </summary>
    private void InitializeMobInfoClass(GetEventMonsterList.Response response)
    {
        _mobInfoList.Clear();
        _infoShownMobList.Clear();

        List<int> shownList = new List<int>();

        // If the saved value cannot be parsed, the error is logged and shownList stays empty, so
        // every normal monster is marked New.
        try
        {
            shownList =
                JSonHelper.GetIntList(
                    PersistentScene.Static.Option.GetValueString("MobInfoShownList"));
        }
        catch (Exception ex)
        {
            DebugWrapper.Log("HsonHelper Error : " + ex.Message);
        }

        for (int i = 0; i < PersistentScene.Static.EventMonsterDataList.Count; i++)
        {
            var eventMonsterData = PersistentScene.Static.EventMonsterDataList[i];

            var monsterData =
                PersistentScene.Static.MonsterDataManager.GetData(eventMonsterData.Number);

            if (monsterData != null)
            {
                ItemData itemData = null;

                if (monsterData.IsElite())
                {
                    // Every elite page gets the same ItemData from GetItemData(3); while an elite
                    // page is shown, UpdateSummonableState compares its stack with a cost of 1.
                    itemData = PersistentScene.Static.ItemDataManager.GetItemData(3);

                    // The first monster seen for a category becomes the page's MonsterData, so it
                    // supplies the page's portrait and name.
                    var eliteMob =
                        _mobInfoList.Find(e => e.MonsterData.HardModeCategory == monsterData.HardModeCategory);

                    if (eliteMob == null)
                    {
                        eliteMob = new MobInfoClass
                        {
                            MonsterData = monsterData,
                            ItemData = itemData,
                            LevelLimit = monsterData.HardModeGrade
                        };

                        _mobInfoList.Add(eliteMob);
                    }

                    // An existing slot is overwritten; otherwise nulls pad up to the grade. With
                    // two slots and grade 4, two nulls are added at indices 2 and 3, and the
                    // monster lands at index 4.
                    if (eliteMob.EliteMonsterData.Count
                        > monsterData.HardModeGrade)
                        eliteMob.EliteMonsterData[monsterData.HardModeGrade]
                            = monsterData;
                    else
                    {
                        int count =
                            monsterData.HardModeGrade
                            - eliteMob.EliteMonsterData.Count;

                        for (int j = 0; j < count; j++)
                            eliteMob.EliteMonsterData.Add(null);

                        eliteMob.EliteMonsterData.Add(monsterData);
                    }

                    eliteMob.LevelLimit =
                        Math.Max(
                            eliteMob.LevelLimit, monsterData.HardModeGrade);
                }
                else
                {
                    // Takes the first item whose FunctionArgs[0] equals the monster number; items
                    // with null or empty args fall into the empty if-branch and are skipped.
                    // ItemData stays null when nothing matches.
                    foreach (var item in PersistentScene.Static.ItemDataManager)
                    {
                        var args = item.FunctionArgs;
                        if (args == null || args.Length == 0);
                        else if (args[0] == monsterData.Number)
                        {
                            itemData = item;
                            break;
                        }
                    }

                    var normalMob = new MobInfoClass
                    {
                        MonsterData = monsterData,
                        ItemData = itemData,
                        LevelLimit = eventMonsterData.LimitLevel,
                        New = !shownList.Contains(monsterData.Number)
                    };

                    if (eventMonsterData.SkillId != null)
                        normalMob.SkillIdList.AddRange(eventMonsterData.SkillId);

                    _mobInfoList.Add(normalMob);
                }

                // Only numbers that are still listed carry over, so numbers of monsters that have
                // left the event drop out of the shown list.
                if (shownList.Contains(monsterData.Number))
                    _infoShownMobList.Add(monsterData.Number);
            }
        }

        // Saved again only after a server response, and only when numbers were dropped, which is
        // when the counts differ.
        if (response != null && shownList.Count != _infoShownMobList.Count)
        {
            var showList = JSonHelper.GetArrayString(_infoShownMobList);

            PersistentScene.Static.Option.SetValue("MobInfoShownList", showList);
        }
    }

    /// <summary>
    /// Max summons = Elite_Point_Max / Elite_Point_Cost and current summons = ElitePoint / cost,
    /// both with integer division. With a max of 100, a cost of 30 and 75 points, the label reads
    /// "2 / 3" and the slider shows the remainder 15/30 = 0.5; at the maximum the slider is full.
    /// </summary>
    private void OnChangedElitePoint()
    {
        int maxSummonCount = PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Max / PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Cost;
        long summonableCount = PersistentScene.Static.AccountInfo.ElitePoint / PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Cost;

        UIHelper.SetUiLabelText(SummonObjects.EliteObjects.SummonCountLabel, (string.Format("{0} / {1}", summonableCount, maxSummonCount)));
        if (summonableCount >= maxSummonCount)
        {
            UIHelper.SetUiSliderValueFix(SummonObjects.EliteObjects.SummonCountSlider, 1f);
        }
        else
        {
            long currentElitePoint = PersistentScene.Static.AccountInfo.ElitePoint % PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Cost;
            float value = (float)currentElitePoint / PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Cost;
            UIHelper.SetUiSliderValueFix(SummonObjects.EliteObjects.SummonCountSlider, value);
        }
    }

    /// <summary>
    /// Clones a portrait per page, scales it to fit the template's maximum box, then sets the
    /// page's Component and tint. Clones without the template component or its PortraitTexture keep
    /// a null Component. An empty list also disables the start button.
    /// </summary>
    private void BuildMobList()
    {
        if (SummonObjects.MobPortraitTemplate == null ||
            SummonObjects.MobPortraitGrid == null)
        {
            return;
        }

        for (int i = 0; i < _mobInfoList.Count; i++)
        {
            var mobInfo = _mobInfoList[i];
            if (mobInfo == null)
                continue;

            var go =
                Instantiate(
                    SummonObjects.MobPortraitTemplate.gameObject) as GameObject;
            if (go == null)
                continue;

            go.transform.parent =
                SummonObjects.MobPortraitGrid.transform;
            go.transform.localScale =
                SummonObjects.MobPortraitTemplate.transform.localScale;
            go.transform.localPosition = Vector3.zero;

            SummonMobTemplateComponent template =
                go.GetComponent<SummonMobTemplateComponent>();

            if (template == null)
                continue;

            if (template.PortraitTexture == null)
                continue;

            template.PortraitTexture.material =
                PersistentScene.Static.CreateFullBodyPortraitMaterial(
                    mobInfo.MonsterData.ImageIndex,
                    (CardEvolutionLevel)mobInfo.MonsterData.ImageGrade);

            // Known image size: one ratio keeps the aspect and fits both limits. A 300x400 box and
            // a 600x600 image give ratios 0.5 and 0.667, so the portrait becomes 300x300.
            if (mobInfo.MonsterData.ImageWidth > 0
                && mobInfo.MonsterData.ImageHeight > 0)
            {
            DebugWrapper.Log(
                "DATA// monster = "
                    + mobInfo.MonsterData.GivenName + ", "
                    + mobInfo.MonsterData.ImageWidth + " x "
                    + mobInfo.MonsterData.ImageHeight);

                float ratioW =
                    ((float)template.PortraitMaxWidthPx
                    / (float)mobInfo.MonsterData.ImageWidth);

                float ratioH =
                    ((float)template.PortraitMaxHeightPx
                    / (float)mobInfo.MonsterData.ImageHeight);

                float ratio = Math.Min(ratioW, ratioH);

                DebugWrapper.Log("ratio W = " + ratioW + ", H = " + ratioH);

                template.PortraitTexture.transform.localScale =
                    new Vector3(
                        mobInfo.MonsterData.ImageWidth * ratio,
                        mobInfo.MonsterData.ImageHeight * ratio,
                        1f);
            }
            else if (template.PortraitTexture.material != null)
            {
            DebugWrapper.Log(
                "MATERIAL// monster = "
                    + mobInfo.MonsterData.GivenName + ", "
                    + template.PortraitTexture.material.mainTextureScale.x
                    + " x "
                    + template.PortraitTexture.material.mainTextureScale.y);

                // This branch runs only when at least one image dimension is 0 or less, so at
                // least one of the two ratios is 1f and the other scales against the material's
                // mainTextureScale.
                float ratioW =
                    mobInfo.MonsterData.ImageWidth <= 0
                        ? 1f
                        : template.PortraitMaxWidthPx
                          / template.PortraitTexture.material.mainTextureScale.x;

                float ratioH =
                    mobInfo.MonsterData.ImageHeight <= 0
                        ? 1f
                        : template.PortraitMaxHeightPx
                          / template.PortraitTexture.material.mainTextureScale.y;

                float ratio = Math.Min(ratioW, ratioH);

                DebugWrapper.Log("ratio W = " + ratioW + ", H = " + ratioH);

                template.PortraitTexture.transform.localScale =
                    new Vector3(
                        template.PortraitTexture.material.mainTextureScale.x
                            * ratio,
                        template.PortraitTexture.material.mainTextureScale.y
                            * ratio,
                        1f);
            }

            template.PortraitTexture.transform.localPosition = Vector3.zero;

            mobInfo.Component = template;

            UpdateSummonableState(mobInfo);
        }

        if (_mobInfoList.Count <= 0)// 출전 가능한 몬스터가 없다.
        {
            UIHelper.EnableGameObject(SummonObjects.ClassTemplate, false);
            UIHelper.SetUiLabelText(SummonObjects.DifficultyLevelLabel, 0);
            UIHelper.SetUiWidgetAlpha(SummonObjects.StartBattleSprite, 0.5f);
            if (SummonObjects.NormalObjects.StartBattleButton != null)
            {
                var collider = SummonObjects.NormalObjects.StartBattleButton.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    // With the collider off, the normal start button receives no clicks when no
                    // monster is listed.
                    collider.enabled = false;
                }            
            }            
        }

        if (SummonObjects.MobPortraitGrid != null)
        {
            SummonObjects.MobPortraitGrid.Reposition();
        }

        // The template is hidden only after all clones exist, so the clones keep its active state.
        UIHelper.EnableGameObject(SummonObjects.MobPortraitTemplate, false);

        var sr = SummonObjects.SwipePanel.GetComponent<UISimpleDragSnapper>();
        if (sr != null)
        {
            // Snapper pages run from 0 to count-1, clamped to 0 for an empty list.
            int last = Math.Max(_mobInfoList.Count - 1, 0);
            sr.Init(0, last);
        }
    }

    /// <summary>
    /// Creates ten buttons labelled 10 to 100, with the first one picked; SetupDifficultyLimit
    /// later rewrites each Level for the page's type.
    /// </summary>
    private void BuildDifficultyList()
    {
        if (SummonObjects.DifficultyGrid == null
            || SummonObjects.DifficultyTemplate == null)
            return;

        for (int i = 0; i < 10; ++i)
        {
            var go = Instantiate(SummonObjects.DifficultyTemplate.gameObject) as GameObject;
            if (go == null)
                continue;

            go.transform.parent = SummonObjects.DifficultyGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = SummonObjects.DifficultyTemplate.transform.localScale;

            SummonDifficultyTemplateComponent component = go.GetComponent<SummonDifficultyTemplateComponent>();
            if (component == null)
                continue;

            component.Level = (i + 1) * 10;
            component.Picked = (i == 0);

            UIHelper.RegisterUIButtonHandler(
                component, gameObject, OnClickButtonDifficulty, true, true);

            _difficultyList.Add(component);
        }

        SummonObjects.DifficultyGrid.Reposition();
        UIHelper.EnableGameObject(SummonObjects.DifficultyTemplate, false);

        // Must be read before the coroutine runs: with duration 0 it never yields, so it sets the
        // cell width to 0 and hides the panel during this StartCoroutine call.
        _difficultyLevelCellWidth = SummonObjects.DifficultyGrid.cellWidth;
        StartCoroutine(DifficultyAnimCoroutine(false, 0f));
    }

    /// <summary>
    /// Normal pages show levels 10 to 100 and hide those above both 20 and LevelLimit: LevelLimit
    /// 50 shows 10 to 50, LevelLimit 0 still shows 10 and 20. Elite pages show one button per grade
    /// slot, which can be picked only if its slot is filled.
    /// </summary>
    private void SetupDifficultyLimit(
        MobInfoClass mobInfoClass, bool monsterNumberModified)
    {
        if (SummonObjects.DifficultyGrid == null
            || SummonObjects.DifficultyTemplate == null)
            return;

        if (!mobInfoClass.MonsterData.IsElite())
        {
            for (int i = _difficultyList.Count, j = 0; j < i; j++)
            {
                int difficultyLevel = (j + 1) * 10;
                bool pickAble = !(difficultyLevel > 20) || !(mobInfoClass.LevelLimit < difficultyLevel);

                SummonDifficultyTemplateComponent template = _difficultyList[j];

                template.Level = difficultyLevel;
                template.PickAble = pickAble;
                UIHelper.EnableGameObject(template.gameObject, pickAble);
            }
        }
        else
        {
            for (int i = _difficultyList.Count, j = 0; j < i; j++)
            {
                var template = _difficultyList[j];
                template.Level = j;
                if (mobInfoClass.EliteMonsterData.Count > j)
                {
                    template.PickAble = !(mobInfoClass.EliteMonsterData[j] == null);
                    UIHelper.EnableGameObject(template.gameObject, true);
                }
                else
                {
                    template.PickAble = false;
                    UIHelper.EnableGameObject(template.gameObject, false);
                }
            }
        }

        SummonObjects.DifficultyGrid.Reposition();

        // A changed monster, or no remembered level, selects the base difficulty; otherwise the
        // remembered level is restored. A remembered value that matches no template ends as level
        // 0 in UpdateDifficultyLevel.
        if (PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterLevel <= 0
            || monsterNumberModified)
            SelectBaseDifficulty(mobInfoClass.LevelLimit);
        else
            UpdateDifficultyLevel(
                PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterLevel);
    }

    /// <summary>
    /// Clicks are ignored while an animation runs, so the shown flag cannot get out of step with
    /// the panel.
    /// </summary>
    private void OnClickDifficultyLevel()
    {
        if (_isDifficultyLevelAnimPlaying)
            return;

        _showDifficultyLevel = !_showDifficultyLevel;

        StartCoroutine(
            DifficultyAnimCoroutine(_showDifficultyLevel, 0.2f));
    }

    /// <summary>
    /// Lerps the grid's cell width from its current value to the expanded width or to 0, fades the
    /// panel alpha the same way, and leaves the panel enabled only when showing. With duration 0 it
    /// jumps straight to the end state.
    /// </summary>
    private IEnumerator DifficultyAnimCoroutine(bool show, float duration)
    {
        _isDifficultyLevelAnimPlaying = true;

        float startCellWidth = SummonObjects.DifficultyGrid.cellWidth;
        float endCellWidth = show ? _difficultyLevelCellWidth : 0f;

        UIHelper.EnableGameObject(SummonObjects.DifficultyPanel, true);

        if (duration > 0f)
        {
            ClientNormalTimeManager timeManager = new ClientNormalTimeManager(duration);

            while (timeManager.CheckProcessNotEnd())
            {
                float ratio = timeManager.GetDeltaTimeRatio();

                float alpha = show ? ratio : 1f - ratio;
                float currentCellWidth = Mathf.Lerp(startCellWidth, endCellWidth, ratio);

                SummonObjects.DifficultyGrid.cellWidth = currentCellWidth;
                SummonObjects.DifficultyGrid.Reposition();

                UIHelper.SetUiWidgetAlpha(SummonObjects.DifficultyPanel, alpha);

                yield return null;
            }
        }

        SummonObjects.DifficultyGrid.cellWidth = endCellWidth;
        SummonObjects.DifficultyGrid.Reposition();

        UIHelper.EnableGameObject(SummonObjects.DifficultyPanel, show);

        _isDifficultyLevelAnimPlaying = false;
    }

    /// <summary>
    /// Picks the first template's level when the limit reaches it, else 0. For normal pages that is
    /// 10 when LevelLimit is at least 10; for elite pages it is grade index 0.
    /// </summary>
    private void SelectBaseDifficulty(int difficultyLevelLimit)
    {
        if (_difficultyList.Count > 0
            && difficultyLevelLimit >= _difficultyList[0].Level)
            UpdateDifficultyLevel(_difficultyList[0].Level);
        else
            UpdateDifficultyLevel(0);
    }

    /// <summary>
    /// Out-of-range indices and a missing snapper are ignored. slide passes false to SnapToPage,
    /// otherwise true; in that second case, if the snapper already reports the target page, the
    /// page is applied at once instead of waiting for Update.
    /// </summary>
    private void SetPage(int index, bool slide = false)
    {
        if (SummonObjects.SwipePanel == null)
            return;

        var sr = SummonObjects.SwipePanel.GetComponent<UISimpleDragSnapper>();
        if (sr == null)
            return;

        if (_mobInfoList.Count <= 0)
            return;

        if (index < 0 || index >= _mobInfoList.Count)
            return;

        DebugWrapper.Log("SetPage index = " + index);

        if (slide)
        {
            sr.SnapToPage(index, false);
        }
        else
        {
            sr.SnapToPage(index, true);

            if (sr.CurrentPage == index)
                SetPageThumbAs(index);
        }

    }

    /// <summary>
    /// The arrows show only where a neighbouring page exists; SetPageThumbAs does nothing while the
    /// page is unchanged.
    /// </summary>
    private void UpdatePageMode()
    {
        if (SummonObjects.SwipePanel == null)
            return;

        var sr = SummonObjects.SwipePanel.GetComponent<UISimpleDragSnapper>();
        if (sr == null)
            return;

        int currentPage = sr.CurrentPage;

        UIHelper.EnableGameObject(
            SummonObjects.SlideArrowTop, currentPage > 0);
        UIHelper.EnableGameObject(
            SummonObjects.SlideArrowBottom,
            currentPage < (_mobInfoList.Count - 1));

        SetPageThumbAs(currentPage);
    }

    /// <summary>
    /// The index is clamped first; with an empty list and page 0 the clamp yields -1, which equals
    /// the initial _currentPage, so nothing is applied.
    /// </summary>
    private void SetPageThumbAs(int modeIndex)
    {
        modeIndex = Mathf.Clamp(modeIndex, 0, _mobInfoList.Count - 1);

        if (_currentPage != modeIndex)
        {
            _currentPage = modeIndex;

            bool changeMonsterNumber = false;

            if (_mobInfoList[_currentPage] != null
                && _mobInfoList[_currentPage].MonsterData != null)
            {
                int number = _mobInfoList[_currentPage].MonsterData.Number;

                if (PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterNumber
                    != number)
                {
                    PersistentScene.Static.BattleDataManager.LastSelectSummonMonsterNumber
                        = number;

                    // Only a different monster number counts as modified; that resets the
                    // difficulty, while returning to the remembered monster restores its saved
                    // level.
                    changeMonsterNumber = true;
                }
            }

            OnPageChanged(changeMonsterNumber);
        }
    }

    private void UpdateSummonableState()
    {
        foreach (var mobInfo in _mobInfoList)
            UpdateSummonableState(mobInfo);
    }

    /// <summary>
    /// A page with ItemData is summonable when the player holds at least the current cost; that
    /// cost follows _currentType, which is the page on screen, not this entry's own type. Elite
    /// pages are also made summonable by one summon's worth of elite points.
    /// </summary>
    private void UpdateSummonableState(MobInfoClass mobInfo)
    {
        if (mobInfo == null)
            return;

        var itemdata = mobInfo.ItemData;

        if (itemdata != null)
        {
            int summonCost = 0;

            if (_currentType == BattleType.Elite)
                summonCost = 1;
            else
            {
                summonCost =
                    SummonBattleCalculator.GetSummonCost(
                        _currentLevel, PersistentScene.Static.CommonDataManager.CommonTableData);

                if (PersistentScene.Static.BattleDataManager.SummonBurnItem)
                    summonCost *= 2;
            }

            int countMyItem =
                PersistentScene.Static.UserItemInfoList.GetItemCount(itemdata.Number);

            mobInfo.Summonable = countMyItem >= summonCost;
        }

        if (mobInfo.MonsterData.IsElite())
        {
            long summonableCount = PersistentScene.Static.AccountInfo.ElitePoint / PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Cost;
            if (summonableCount > 0)
            {
                mobInfo.Summonable = true;
            }
        }

        // Uses Unity's object truthiness, so a destroyed component counts as missing.
        if (mobInfo.Component)
        {
            UIHelper.SetUiWidgetColor(
                mobInfo.Component.PortraitTexture, mobInfo.Summonable ? Color.white : Color.gray);
        }
    }

    /// <summary>
    /// Toggles the widget groups only when the type changes, then fills the name, HP and stone
    /// labels for the page. SetupDifficultyLimit runs after _currentType is updated, so its level
    /// pick and price refresh use the new type; its HP update replaces the one written here.
    /// </summary>
    private void OnPageChanged(bool monsterNumberModified)
    {
        if (_currentPage >= _mobInfoList.Count)
            return;

        var mobInfoClass = _mobInfoList[_currentPage];
        if (mobInfoClass == null)
            return;

        MonsterData monsterData = mobInfoClass.MonsterData;
        if (monsterData == null)
            return;

        BattleType newBattleType = mobInfoClass.MonsterData.IsElite() ?
            BattleType.Elite : BattleType.Summon;

        UILabel mobNameLabel = null;
        UILabel mobHpLabel = null;
        UILabel stoneNameLabel = null;
        UILabel stonePriceLabel = null;
        UILabel stoneCountLabel = null;

        if (newBattleType != _currentType)
        {
            _currentType = newBattleType;

            if (_currentType == BattleType.Elite)
            {
                // Below the required account level, the warning text replaces the elite summon
                // widgets.
                if (PersistentScene.Static.AccountInfo.Level >=
                    PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Required_Account_Level)
                {
                    foreach (var go in SummonObjects.EliteObjects.LevelWarningObjects)
                        UIHelper.EnableGameObject(go, false);
                    foreach (var go in SummonObjects.EliteObjects.SummonAbleObjects)
                        UIHelper.EnableGameObject(go, true);
                }
                else
                {
                    string warningText = UtilityLocalize.GetClientTextMessage(
                        MessageKey.BATTLE_SUMMON_WARNING_LEVEL_DESC, 
                        "level", PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Required_Account_Level);

                    UIHelper.SetUiLabelText(SummonObjects.EliteObjects.LevelWarningLabel, warningText);

                    foreach (var go in SummonObjects.EliteObjects.SummonAbleObjects)
                        UIHelper.EnableGameObject(go, false);
                    foreach (var go in SummonObjects.EliteObjects.LevelWarningObjects)
                        UIHelper.EnableGameObject(go, true);
                }
                

                foreach (var go in SummonObjects.ShowOnSummon)
                    UIHelper.EnableGameObject(go, false);

                foreach (var go in SummonObjects.ShowOnElite)
                    UIHelper.EnableGameObject(go, true);
            }
            else
            {
                foreach (var go in SummonObjects.ShowOnElite)
                    UIHelper.EnableGameObject(go, false);

                foreach (var go in SummonObjects.ShowOnSummon)
                    UIHelper.EnableGameObject(go, true);
            }
        }

        if (_currentType == BattleType.Summon)
        {
            mobNameLabel = SummonObjects.NormalObjects.MobNameLabel;
            mobHpLabel = SummonObjects.NormalObjects.MobHpLabel;
            stoneNameLabel = SummonObjects.NormalObjects.StoneNameLabel;
            stonePriceLabel = SummonObjects.NormalObjects.StonePriceLabel;
            stoneCountLabel = SummonObjects.NormalObjects.StoneCountLabel;

            SetRole(monsterData.Role);

            UIHelper.EnableGameObject(MobSkillGameObjects.InfoNewPanel, mobInfoClass.New);
            UIHelper.EnableGameObject(MobSkillGameObjects.ButtonInfoHighlight, mobInfoClass.New);

            long hp = monsterData.GetHp(_currentLevel);

            UIHelper.SetUiLabelText(mobHpLabel, hp);
        }
        else
        {
            mobNameLabel = SummonObjects.EliteObjects.MobNameLabel;
            mobHpLabel = SummonObjects.EliteObjects.MobHpLabel;
            stoneNameLabel = SummonObjects.EliteObjects.StoneNameLabel;
            stoneCountLabel = SummonObjects.EliteObjects.StoneCountLabel;

            // _currentLevel still holds the previous page's level here; SetupDifficultyLimit
            // corrects the HP label right after.
            MonsterData eliteMonsterData =
                mobInfoClass.EliteMonsterData.Count > _currentLevel
                    ? mobInfoClass.EliteMonsterData[_currentLevel] : null;

            if (eliteMonsterData == null)
            {
                long hp = monsterData.GetHp(_currentLevel);

                UIHelper.SetUiLabelText(mobHpLabel, hp);
            }
            else
            {
                long hp = eliteMonsterData.GetHp(0);

                UIHelper.SetUiLabelText(mobHpLabel, hp);
            }
        }

        SetupDifficultyLimit(mobInfoClass, monsterNumberModified);

        string fullName = monsterData.GetFullName();

        UIHelper.SetUiLabelText(mobNameLabel, fullName);

        var itemdata = mobInfoClass.ItemData;

        if (itemdata != null)
        {
            RefreshSummonPriceLabel();

            int countMyItem = PersistentScene.Static.UserItemInfoList.GetItemCount(itemdata.Number);

            UIHelper.SetUiLabelText(stoneNameLabel, itemdata.Name);
            UIHelper.SetUiLabelText(stoneCountLabel, countMyItem);
        }
        else
        {
            UIHelper.SetUiLabelText(
                stoneNameLabel, string.Empty);
            UIHelper.SetUiLabelText(
                stonePriceLabel, string.Empty);
            UIHelper.SetUiLabelText(
                stoneCountLabel, string.Empty);
        }
    }

    /// <summary>
    /// Clears the grid and adds one clone per role. In each clone only the widget whose Name equals
    /// the role number as text is enabled, so role 2 enables the widget named "2". A missing
    /// template or clone returns early, which skips the final hide.
    /// </summary>
    private void SetRole(int[] roles)
    {
        if (SummonObjects.ClassGrid == null)
            return;

        UIHelper.ClearChild(SummonObjects.ClassGrid);
        if (roles != null)
        {
            foreach (var role in roles)
            {
                if (SummonObjects.ClassTemplate == null)
                    return;

                var indexer =
                    UIHelper.AddListObject<SimpleWidgetIndexerComponent>(
                        SummonObjects.ClassTemplate.gameObject,
                        SummonObjects.ClassGrid,
                        string.Empty);

                if (indexer == null)
                    return;

                foreach (var widgetIndexer in indexer.Inderxers)
                {
                    bool isValue = string.Equals(widgetIndexer.Name, role.ToString());

                    UIHelper.EnableGameObject(widgetIndexer.Widget,isValue);
                }
            }
        }

        UIHelper.EnableGameObject(SummonObjects.ClassTemplate, false);
    }

    #endregion
    /// <summary>
    /// Loads the help texture once, through WWW from the platform file path, into a new material
    /// with the "Unlit/Transparent Colored" shader. On an error or a missing texture the coroutine
    /// exits without opening the panel; on success the material is cached, so later opens skip the
    /// load.
    /// </summary>
    private IEnumerator HelpImageLoadCoroutine()
    {
        if (SummonObjects.HelpInfoTexture.material == null)
        {
            var mat = new Material(Shader.Find("Unlit/Transparent Colored"));

            var imgurl = PersistentScene.GetHelpImageAssetbundlePath(SummonSceneHelpImageName);
            var texpath = AssetbundleManager.GetPlatformFilePath(imgurl);
            DebugWrapper.Log("Try to load from streaming asset first : " + texpath);

            var imgWww = new WWW(texpath);

            yield return imgWww;

            if (string.IsNullOrEmpty(imgWww.error) && imgWww.texture)
            {
                mat.mainTexture = imgWww.texture;
                imgWww.Dispose();

                SummonObjects.HelpInfoTexture.material = mat;
            }
            else
            {
                yield break;
            }
        }

        UIHelper.EnableGameObject(SummonObjects.HelpInfoPanel, true);
    }
}
