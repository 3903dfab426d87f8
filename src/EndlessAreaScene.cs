/*
 * Runs the endless-area screen, which shows the player's stage, lives, deck HP, the stage boss, a
 * reward list and a shared message board, all read from PersistentScene.Static.EndlessAreaContext.
 * Start calls Init, which needs a current level, wires the buttons, works out the screen state and
 * then fills each panel. IsSceneReady turns true only after Init finishes and the background image
 * wait (capped at ten seconds) ends. Button handlers send server requests, and their success
 * callbacks write the response back into the shared context before re-running the matching refresh
 * method. A pending level reward is shown once from Update, as soon as the UI anchor exists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class EndlessAreaScene : BaseScene
{
    /// <summary>
    /// Passed to the background loader in Awake and loaded before any UI setup runs.
    /// </summary>
    private const string WorldMapImageName = "WorldMapFull";

    /// <summary>
    /// The serializable containers below group references assigned in the Unity inspector, so each
    /// panel's widgets are held in one field of the scene.
    /// </summary>
    [System.Serializable]
    public class EndlessAreaUserInfoComponent
    {
        public UILabel CurrentLevelLabel;

        /// <summary>
        /// Filled from EndlessAreaUserInfo.LifeCount in SetInfoUi and not updated again while the
        /// scene is open.
        /// </summary>
        public UILabel LifeCountLabel;
        /// <summary>
        /// Clicking it moves to the next deck that has active slots; RefreshDeckState and
        /// RefreshUserHp return early when this is null.
        /// </summary>
        public DeckPreviewTemplateComponent DeckChangeButton;

        public UILabel UserNameLabel;
        public UILabel UserLevelLabel;

        public UISlider HpGauge;
        public UILabel HpValueLabel;

        /// <summary>
        /// Init registers each button's ButtonEnable child, and for ButtonRecover also its
        /// ButtonDisable child, so the greyed-out state still gets a click handler.
        /// </summary>
        public UIButtonController ButtonBattle;
        public UIButtonController ButtonNextStage;
        public UIButtonController ButtonRecover;

        /// <summary>
        /// Shown for the length of the recover effect after a successful HP recovery, and inactive
        /// otherwise.
        /// </summary>
        public GameObject RecoverEffect;
    } 

    [System.Serializable]
    public class EndlessAreaBossMonsterComponent
    {
        public GameObject ShowBossInfoButton;

        public UITexture Portrait;
        public UILabel Name;

        public UISlider HpGauge;
        public UILabel HpValueLabel;
        public UILabel HpMaxLabel;

        /// <summary>
        /// Active only in the Clear state, set by RefreshUxState.
        /// </summary>
        public GameObject CompletePanel;
    }

    [System.Serializable]
    public class EndlessRewardObjectContainer
    {
        /// <summary>
        /// Moved on the x axis between SlideToRight (hidden) and 0 (shown) by the reward show and
        /// close handlers.
        /// </summary>
        public GameObject TweenRoot;
        public UIButtonController RewardInfoShowButton;
        public UIButtonController RewardInfoCloseButton;

        public GameObject RootPanel;

        public float SlideToLeft;
        /// <summary>
        /// X offset of the hidden position; opening tweens from here to 0 and closing tweens from 0
        /// back to here.
        /// </summary>
        public float SlideToRight = 500f;
        /// <summary>
        /// Duration passed to UITweener.Begin for both the opening and the closing slide.
        /// </summary>
        public float SlideTime;

        public UIGrid Grid;
        public UIDraggablePanel DraggablePanel;

        /// <summary>
        /// Disabled in Init so only the clones added per reward entry are visible.
        /// </summary>
        public EndlessRewardTemplate EndlessRewardTemplate;
    }

    [System.Serializable]
    public class EndlessAreaMessagePopupContainer
    {
        public GameObject RootObject;
        public UILabel UserNameLabel;
        /// <summary>
        /// Its text becomes the body of the posted message; it is cleared when the popup opens and
        /// when it is cancelled.
        /// </summary>
        public UILabel MessageLabel;

        public GameObject PopupButtonCancel;
        public GameObject PopupButtonOk;
    }

    [System.Serializable]
    public class EndlessAreaMessagePanelContainer
    {
        public UIGrid Grid;
        /// <summary>
        /// Shown only when the message list passed to BuildPostMessageList is empty.
        /// </summary>
        public UILabel DefaultLabel;
        public UIButtonController ButtonRefresh;
        public UIButtonController ButtonMessage;

        /// <summary>
        /// Hidden in Init and cloned once per non-null message entry.
        /// </summary>
        public GameObject MessageTemplate;
        /// <summary>
        /// Seconds the refresh button stays disabled after a successful refresh, counted by
        /// RefreshEnable.
        /// </summary>
        public float MessageRefreshDelay = 3f;

    }

    public PopupMonsterSkillInfoComponent PopupMonsterSkillInfoComponent;

    public EndlessAreaUserInfoComponent UserInfoComponent;
    public EndlessAreaBossMonsterComponent BossMonsterComponent;
    public EndlessRewardObjectContainer RewardListComponent;
    public EndlessAreaMessagePanelContainer MessagePanel;
    public EndlessAreaMessagePopupContainer MessagePopupPanel;

    public LoadingImageLoaderComponent BackgroundImageLoader;

    /// <summary>
    /// Set once the background wait ends, whether the image loaded or the ten-second cap passed.
    /// </summary>
    private bool _resourceLoaded;
    /// <summary>
    /// Set only at the end of a successful Init; if Init fails the scene goes back to the previous
    /// scene and this stays false.
    /// </summary>
    private bool _uiReady;

    /// <summary>
    /// Starts as AccountInfo.CurrentDeckNo and is then compared against positions in the deck
    /// dictionary's enumeration order; it changes only after a deck change request succeeds.
    /// </summary>
    private int _currentDeckIndex;
    private GameObject _currentThumbnail;

    /// <summary>
    /// Clear takes priority over NoLifeCount, so a completed area with zero lives is still Clear.
    /// </summary>
    private enum StateType
    {
        BattleEnable,
        NoLifeCount,
        Clear
    }
    private StateType _stateType;

    /// <summary>
    /// Keeps Update from showing the level reward more than once.
    /// </summary>
    private bool _processLevelReward = false;

    /// <summary>
    /// Only a Level change updates this screen's label; other stats are passed to the base class
    /// alone.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            case StatType.Level: UIHelper.SetUiLabelText(UserInfoComponent.UserLevelLabel, PersistentScene.Static.AccountInfo.Level); break;
        }
    }


    #region Init

    /// <summary>
    /// Starts the background load and the readiness coroutine early, so they run alongside Start's
    /// UI setup.
    /// </summary>
    private void Awake()
    {
        if (BackgroundImageLoader != null)
        {
            BackgroundImageLoader.Load(WorldMapImageName);
        }

        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Closing the base menu also closes the boss skill popup, which undoes the state change
        // made in OnClickBossInfo.
        BaseMenuTemplateComponent.CallOnCloseDelegate = OnClickBossSkillInfoClose;

        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);

        // Switched on and then straight off, so the effect object has been active once and ends
        // inactive before its first real use.
        UserInfoComponent.RecoverEffect.SetActive(true);
        UserInfoComponent.RecoverEffect.SetActive(false);

        StartCoroutine(ResourceLoadCheckCoroutine());
    }

    private IEnumerator ResourceLoadCheckCoroutine()
    {
        // Readiness waits at most ten seconds, e.g. with Time.time at 3.0 the wait ends at 13.0
        // even if the image has not finished loading.
        var waitMaxTime = UnityEngine.Time.time + 10f;

        yield return StartCoroutine(WaitForBackgroundImageLoaded(waitMaxTime));

        _resourceLoaded = true;
        DebugWrapper.Log("All resources are loaded");
    }

    /// <summary>
    /// Returns at once when there is no loader; otherwise checks once per frame until the load
    /// completes or the deadline passes.
    /// </summary>
    private IEnumerator WaitForBackgroundImageLoaded(float waitMaxTime)
    {
        if (BackgroundImageLoader == null)
        {
            yield break;
        }

        while ((BackgroundImageLoader.LoadComplete == false) && (UnityEngine.Time.time < waitMaxTime))
        {
            yield return null;
        }
    }

    private void Start()
    {
        if (!Init())
            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }
    public override bool IsSceneReady()
    {
        return _resourceLoaded && _uiReady;
    }

    /// <summary>
    /// Fails before any handler is registered when there is no current level, leaving the scene
    /// unready so Start can leave it.
    /// </summary>
    private bool Init()
    {
        if (PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo == null)
            return false;

        UIHelper.RegisterUIButtonHandler(UserInfoComponent.ButtonBattle.ButtonEnable, gameObject, OnClickBattle);
        UIHelper.RegisterUIButtonHandler(UserInfoComponent.ButtonNextStage.ButtonEnable, gameObject, OnClickNextStage);

        UIHelper.RegisterUIButtonHandler(UserInfoComponent.DeckChangeButton, gameObject, OnClickChooseDeck);
        UIHelper.RegisterUIButtonHandler(BossMonsterComponent.ShowBossInfoButton, gameObject, OnClickBossInfo);

        UIHelper.RegisterUIButtonHandler(RewardListComponent.RewardInfoShowButton.ButtonEnable, gameObject, OnClickRewardInfoShow);
        UIHelper.RegisterUIButtonHandler(RewardListComponent.RewardInfoCloseButton.ButtonEnable, gameObject, OnClickRewardInfoClose);

        UIHelper.RegisterUIButtonHandler(MessagePanel.ButtonRefresh.ButtonEnable, gameObject, OnClickPostMessagePanelRefresh);
        UIHelper.RegisterUIButtonHandler(MessagePanel.ButtonMessage.ButtonEnable, gameObject, OnClickPostMessagePopup);

        UIHelper.RegisterUIButtonHandler(MessagePopupPanel.PopupButtonOk, gameObject, OnClickPostMessageSend);
        UIHelper.RegisterUIButtonHandler(MessagePopupPanel.PopupButtonCancel, gameObject, OnClickPostMessagePopupCancel);

        UIHelper.RegisterUIButtonHandler(UserInfoComponent.ButtonRecover.ButtonEnable, gameObject, OnClickRecover);
        UIHelper.RegisterUIButtonHandler(UserInfoComponent.ButtonRecover.ButtonDisable, gameObject, OnClickRecoverFull);

        // The reward panel starts hidden and is enabled only by the show handler.
        UIHelper.EnableGameObject(RewardListComponent.RootPanel, false);
        UIHelper.EnableGameObject(RewardListComponent.EndlessRewardTemplate, false);
        RewardListComponent.RewardInfoShowButton.SetButtonEnable(true);

        UIHelper.EnableGameObject(MessagePanel.MessageTemplate, false);

        // RefreshUxState must run first because SetBossUi and SetMessageList read _stateType;
        // SetMessageList then overrides the message button state that RefreshUxState set.
        RefreshUxState();
        RefreshRecoverButton();
        SetInfoUi();
        SetBossUi();
        SetMessageList();

        _uiReady = true;

        return true;
    }
    #endregion

    /// <summary>
    /// The reward popup is looked up only after PersistentScene has a UI anchor, and the flag makes
    /// this fire at most once.
    /// </summary>
    private void Update()
    {
        if (!_processLevelReward && PersistentScene.Static.UIAnchor != null)
        {
            _processLevelReward = true;

            ShowLevelReward();
        }
    }

    private void ShowLevelReward()
    {
        // The reward is cleared from the context before the null check, so it is taken once even
        // when no popup can be shown.
        UserRewardInfo levelReward = PersistentScene.Static.EndlessAreaContext.LevelReward;
        PersistentScene.Static.EndlessAreaContext.LevelReward = null;

        if (levelReward == null)
            return;

        // Cards and items get the same localized name; e.g. two added cards and one added item
        // give three bonus entries, with cards first.
        List<TimeLimitedBonusInfo> bonuses = new List<TimeLimitedBonusInfo>();
        if (levelReward.AddedCardInfos != null)
        {
            var cardInfoMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_AREA_REWARD_NAME);
            bonuses.AddRange(levelReward.AddedCardInfos.Select(addedCardInfo => new TimeLimitedBonusInfo { AddedCardInfo = addedCardInfo, Name = cardInfoMessage }));
        }

        if (levelReward.AddedItemDatas != null)
        {
            var cardInfoMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_AREA_REWARD_NAME);
            bonuses.AddRange(levelReward.AddedItemDatas.Select(userItemData => new TimeLimitedBonusInfo { AddedItemData = userItemData, Name = cardInfoMessage }));
        }

        if (bonuses.Count > 0)
        {
            var bonusManager = GetPopupTimeLimitedBonusComponent();
            // With no popup component the reward is dropped, since the context entry was already
            // cleared.
            if (bonusManager != null)
            {
                bonusManager.ShowBonus(bonuses.ToArray(), false);
            }
        }
    }

    /// <summary>
    /// Completed is checked before LifeCount, so with Completed true and LifeCount 0 the state is
    /// Clear, not NoLifeCount.
    /// </summary>
    private void RefreshUxState()
    {
        _stateType = StateType.BattleEnable;

        if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.Completed)            { _stateType = StateType.Clear; }
        else if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.LifeCount <= 0)  { _stateType = StateType.NoLifeCount; }

        switch (_stateType)
        {
            // NoLifeCount still enables the battle button; OnClickBattle then offers a ticket or
            // cash start.
            case StateType.BattleEnable:
            case StateType.NoLifeCount:
                UIHelper.EnableGameObject(UserInfoComponent.ButtonBattle, true);
                UIHelper.EnableGameObject(UserInfoComponent.ButtonNextStage, false);
                UIHelper.EnableGameObject(BossMonsterComponent.CompletePanel, false);

                UserInfoComponent.ButtonBattle.SetButtonEnable(true);
                MessagePanel.ButtonMessage.SetButtonEnable(false);
                MessagePanel.ButtonRefresh.SetButtonEnable(true);
                break;

            case StateType.Clear:
                UIHelper.EnableGameObject(UserInfoComponent.ButtonBattle, false);
                UIHelper.EnableGameObject(UserInfoComponent.ButtonNextStage, true);
                UIHelper.EnableGameObject(BossMonsterComponent.CompletePanel, true);

                UserInfoComponent.ButtonNextStage.SetButtonEnable(true);
                MessagePanel.ButtonMessage.SetButtonEnable(true);
                MessagePanel.ButtonRefresh.SetButtonEnable(true);
                break;
        }
    }

    /// <summary>
    /// A negative cost hides the button; zero shows it disabled (its disabled child goes to
    /// OnClickRecoverFull); a positive cost enables it, e.g. -1 hidden, 0 disabled, 50 enabled.
    /// </summary>
    private void RefreshRecoverButton()
    {
        if (PersistentScene.Static.EndlessAreaContext.RecoverCost < 0)
        {
            UIHelper.EnableGameObject(UserInfoComponent.ButtonRecover, false);
        }
        else
        {
            UIHelper.EnableGameObject(UserInfoComponent.ButtonRecover, true);

            var buttonEnable = PersistentScene.Static.EndlessAreaContext.RecoverCost > 0;
            UserInfoComponent.ButtonRecover.SetButtonEnable(buttonEnable);
        }

    }
    private void SetInfoUi()
    {
        // The area index is formatted with the invariant culture and put into the "area"
        // placeholder of the stage name text.
        string currentLevelName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_AREA_STAGE_NAME, "area",
            PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.Index.ToString(CultureInfo.InvariantCulture));
        UIHelper.SetUiLabelText(UserInfoComponent.CurrentLevelLabel, currentLevelName);
        UIHelper.SetUiLabelText(UserInfoComponent.LifeCountLabel, PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.LifeCount);

        _currentDeckIndex = PersistentScene.Static.AccountInfo.CurrentDeckNo;
        RefreshDeckState(PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck());

        UIHelper.SetUiLabelText(UserInfoComponent.UserNameLabel, PersistentScene.Static.AccountInfo.NickName);
    }

    /// <summary>
    /// Updates the deck preview and then recomputes the HP shown for that deck.
    /// </summary>
    private void RefreshDeckState(UserCardDeck userCardDeck)
    {
        if (UserInfoComponent.DeckChangeButton == null)
            return;

        UserInfoComponent.DeckChangeButton.SetDeckStatus(userCardDeck);
        UserInfoComponent.DeckChangeButton.BeginDeckNameTweening();

        RefreshUserHp(userCardDeck);
    }

    /// <summary>
    /// Total deck HP comes from CalculateDeckStat; the endless-area user info turns it into the
    /// gauge fraction and the current HP shown in the label.
    /// </summary>
    private void RefreshUserHp(UserCardDeck userCardDeck)
    {
        if (UserInfoComponent.DeckChangeButton == null)
            return;

        long totalHp, totalPower;
        UserCardDeckManager.CalculateDeckStat(userCardDeck, out totalPower, out totalHp, true);

        double hpPercent;
        long currentHp;
        PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.GetUserHpValue(totalHp, out hpPercent, out currentHp);

        UIHelper.SetUiSliderValueFix(UserInfoComponent.HpGauge, (float)hpPercent);
        UIHelper.SetUiLabelText(UserInfoComponent.HpValueLabel, currentHp);
    }

    /// <summary>
    /// Returns before touching the gauge, the labels or the name if no portrait material can be
    /// built for the boss.
    /// </summary>
    private void SetBossUi()
    { 
        MonsterData bossMonsterData = PersistentScene.Static.MonsterDataManager.GetData(PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo.BossMonsterNumber);

        var portraitMaterial = PersistentScene.Static.CreateFullBodyPortraitMaterial(bossMonsterData.ImageIndex, (CardEvolutionLevel)bossMonsterData.ImageGrade);
        if (portraitMaterial == null)
            return;

        BossMonsterComponent.Portrait.material = portraitMaterial;

        // Current HP is 0 when cleared, the stored MonsterHp when above zero, and otherwise the
        // full maximum, so a MonsterHp of 0 on an uncleared stage reads as an untouched boss.
        long maxValue = bossMonsterData.GetHp(PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo.BossLevel);
        long currentValue = maxValue;

        if (_stateType == StateType.Clear)
        {
            currentValue = 0;
        }
        else if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.MonsterHp > 0)
        {
            currentValue = PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.MonsterHp;
        }

        float gaugeValue = 1f;

        // Min keeps the gauge from going past full; e.g. max 1000 and MonsterHp 1200 fill the
        // gauge fully while the label still shows 1200. The percentage helper's result is divided
        // by 100 to give the slider fraction.
        gaugeValue = (float)(Percentage.GetPercentageValue(System.Math.Min(currentValue, maxValue), maxValue) / 100.0);

        UIHelper.SetUiSliderValueFix(BossMonsterComponent.HpGauge, gaugeValue);
        UIHelper.SetUiLabelText(BossMonsterComponent.HpValueLabel, Util.StatString.GetCountByValue(currentValue, false));
        UIHelper.SetUiLabelText(BossMonsterComponent.HpMaxLabel, Util.StatString.GetCountByValue(maxValue, false));

        UIHelper.SetUiLabelText(BossMonsterComponent.Name, bossMonsterData.GetFullName());
    }

    /// <summary>
    /// Posting is enabled only on a cleared stage when the player has not yet posted a message
    /// there.
    /// </summary>
    private void SetMessageList()
    {
        BuildPostMessageList(PersistentScene.Static.EndlessAreaContext.MessageList);

        bool buttonEnable = false;

        if (_stateType == StateType.Clear && !PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.MessagePost)
        {
            buttonEnable = true;
        }
        
        MessagePanel.ButtonMessage.SetButtonEnable(buttonEnable);
    }

    /// <summary>
    /// The grid is cleared and rebuilt each time the panel opens, so it follows the current level's
    /// RewardInfos; entries whose clone could not be made are skipped.
    /// </summary>
    private void SetRewardInfoList()
    {
        UIHelper.ClearListObjectComponent(RewardListComponent.Grid);

        var infos = PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo.RewardInfos;
                
        foreach (var rewardData in infos)
        {
            EndlessRewardTemplate rewardComponent = UIHelper.AddListObject<EndlessRewardTemplate>(RewardListComponent.EndlessRewardTemplate.gameObject, RewardListComponent.Grid);

            if (rewardComponent == null)
                continue;

            rewardComponent.SetData(rewardData);
        }
    }

    /// <summary>
    /// With lives left the battle starts with no extra cost; otherwise a confirm popup offers a
    /// ticket start when tickets remain, else a cash start, and cancelling does nothing.
    /// </summary>
    private void OnClickBattle()
    {
        if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo == null)
            return;

        var requestType = EndlessAreaBattleStartType.None;

        if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.LifeCount > 0)
        {
            ProcessBattleStart(requestType);
        }
        else
        {
            string message;
            var remainCount = PersistentScene.Static.UserItemInfoList.GetItemCount((int)ItemType.EndlessAreaTicket);

            if (remainCount > 0) //아이템
            {
                message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_AREA_USETICKET_CHECK, "value", remainCount);
                requestType = EndlessAreaBattleStartType.Item;
            }
            else //캐시
            {
                message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_AREA_USEGEM_CHECK);
                requestType = EndlessAreaBattleStartType.Cash;
            }

            PersistentScene.Static.ShowConfirmPopup(message, () =>
            {
                ProcessBattleStart(requestType);
            }, () =>
            {
            }, false);
        }
    }

    /// <summary>
    /// Sends the account's current deck number rather than _currentDeckIndex.
    /// </summary>
    private void ProcessBattleStart(EndlessAreaBattleStartType type)
    {
        PersistentScene.Static.BattleDataManager.RequestEndlessAreaBattle(PersistentScene.Static.AccountInfo.CurrentDeckNo, type);
    }

    /// <summary>
    /// Sets the next-area flag in the context before reloading the endless-area scene.
    /// </summary>
    private void OnClickNextStage()
    {
        PersistentScene.Static.EndlessAreaContext.RequestNextArea = true;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeEndlessArea, true, null, true, true);
    }

    /// <summary>
    /// Searches forward with wrap-around for a deck with active slots, stopping on returning to the
    /// current index; e.g. three decks with current 2: try 0, then 1, and if both are empty the
    /// loop ends at 2 with no request sent.
    /// </summary>
    private void OnClickChooseDeck()
    {
        var deckDictionary = PersistentScene.Static.UserCardDeckManager.GetDeckDictionary();

        if (deckDictionary.Count == 0)
            return;

        // With a single deck at index 0 this wraps to 0, the loop never runs and nothing changes.
        int nextDeckIndex = (_currentDeckIndex + 1);
        nextDeckIndex = nextDeckIndex % deckDictionary.Count;

        while (_currentDeckIndex != nextDeckIndex)
        {
            var currentDeckInfo = deckDictionary.ElementAt(nextDeckIndex);

            if (currentDeckInfo.Value.ActiveSlotIndexList.Count > 0)
            {
                // The index and the preview change only in the success callback, so a failed
                // request leaves the shown deck as it was.
                DeckSettingScene.RequestChangeDeck(currentDeckInfo.Key, () =>
                {
                    _currentDeckIndex = nextDeckIndex;
                    RefreshDeckState(currentDeckInfo.Value);
                }, null);
                break;
            }

            nextDeckIndex = (nextDeckIndex + 1) % deckDictionary.Count;
        }
    }

    /// <summary>
    /// BossSkills is copied into a new list, so a null array opens the popup with an empty list;
    /// the base menu switches to its close state until OnClickBossSkillInfoClose runs.
    /// </summary>
    private void OnClickBossInfo()
    {
        var skills = new List<int>();

        if (PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo.BossSkills != null)
        {
            skills.AddRange(PersistentScene.Static.EndlessAreaContext.CurrentEndlessAreaLevelInfo.BossSkills);
        }

        PopupMonsterSkillInfoComponent.Open(null, skills, false);

        BaseMenuTemplateComponent.ChangeStateClose();
    }

    private void OnClickBossSkillInfoClose()
    {
        PopupMonsterSkillInfoComponent.Close();

        BaseMenuTemplateComponent.ChangeStateNormal();
    }

    /// <summary>
    /// Both buttons stay disabled during the slide; only the close button comes back when the tween
    /// finishes, and the list is rebuilt as the panel becomes active.
    /// </summary>
    private void OnClickRewardInfoShow()
    {
        RewardListComponent.RewardInfoShowButton.SetButtonEnable(false);
        RewardListComponent.RewardInfoCloseButton.SetButtonEnable(false);

        var showTween = UITweener.Begin<TweenPosition>(RewardListComponent.TweenRoot, RewardListComponent.SlideTime);
        showTween.steeperCurves = true;
        showTween.from = new Vector3(RewardListComponent.SlideToRight, 0f, 0f);
        showTween.to = new Vector3(0f, 0f, 0f);
        showTween.method = UITweener.Method.EaseOut;
        showTween.onFinished = OnFinishedMaterialList;

        UIHelper.EnableGameObject(RewardListComponent.RootPanel, true);

        SetRewardInfoList();
    }

    private void OnFinishedMaterialList(UITweener tweenObject)
    {
        RewardListComponent.RewardInfoCloseButton.SetButtonEnable(true);
    }

    /// <summary>
    /// The reverse slide; the show button comes back and the root panel is hidden only when the
    /// tween finishes.
    /// </summary>
    private void OnClickRewardInfoClose()
    {
        RewardListComponent.RewardInfoShowButton.SetButtonEnable(false);
        RewardListComponent.RewardInfoCloseButton.SetButtonEnable(false);

        var showTween = UITweener.Begin<TweenPosition>(RewardListComponent.TweenRoot, RewardListComponent.SlideTime);
        showTween.steeperCurves = true;
        showTween.from = new Vector3(0f, 0f, 0f);
        showTween.to = new Vector3(RewardListComponent.SlideToRight, 0f, 0f);
        showTween.method = UITweener.Method.EaseOut;
        showTween.onFinished = OnFinishedMaterialListClose;
    }

    private void OnFinishedMaterialListClose(UITweener tweenObject)
    {
        RewardListComponent.RewardInfoShowButton.SetButtonEnable(true);
        UIHelper.EnableGameObject(RewardListComponent.RootPanel, false);
    }


    #region Messages

    /// <summary>
    /// Rebuilds the grid from scratch; null entries and entries whose clone could not be made are
    /// skipped.
    /// </summary>
    public void BuildPostMessageList(IList<EndlessAreaMessage> postMessageDatas)
    {
        UIHelper.ClearListObjectComponent(MessagePanel.Grid);

        if (!postMessageDatas.Any())
        {
            UIHelper.EnableGameObject(MessagePanel.DefaultLabel, true);
            return;
        }

        UIHelper.EnableGameObject(MessagePanel.DefaultLabel, false);

        foreach (var postMessageData in postMessageDatas)
        {
            if (postMessageData == null) { continue; }

            EndlessAreaPostMessageTemplate postMessageComponent = UIHelper.AddListObject<EndlessAreaPostMessageTemplate>(MessagePanel.MessageTemplate, MessagePanel.Grid);

            if (postMessageComponent == null) { continue; }

            var datetime = Shared.Helper.Time.FromTimeMs(postMessageData.CreatedTimeMs);
            // Two-digit month, day, hour and minute, e.g. 03.07 / 09:05.
            var dateTimeMessage = string.Format("{0:00}.{1:00} / {2:00}:{3:00}", datetime.Month, datetime.Day, datetime.Hour, datetime.Minute);

            postMessageComponent.LoginId = postMessageData.LoginId;
            UIHelper.SetUiLabelText(postMessageComponent.UserNameLabel, postMessageData.NickName);
            UIHelper.SetUiLabelText(postMessageComponent.PostMessageLabel, postMessageData.Message);
            UIHelper.SetUiLabelText(postMessageComponent.DateTimeLabel, dateTimeMessage);

            // A card thumbnail is built only when card data exists for the shown card's number;
            // otherwise the entry has no thumbnail.
            Shared.DataClass.CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(postMessageData.ShowCardInfo.Number);

            if (cardData != null)
            {
                BuildCardInfo buildCardInfo = new BuildCardInfo(postMessageData.ShowCardInfo,
                    cardData, postMessageComponent.ThumbnailScale, postMessageComponent.ThumbnailPosition.transform, null);

                PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
            }
        }
    }

    /// <summary>
    /// On success the context's message list is replaced by the response and the panel is rebuilt;
    /// the button is disabled and re-enabled after MessageRefreshDelay, and failures are not
    /// handled here.
    /// </summary>
    private void OnClickPostMessagePanelRefresh()
    {
        var requestData = new EndlessAreaAddMessageList.Request();

        PersistentScene.RequestToServer<EndlessAreaAddMessageList.Request, EndlessAreaAddMessageList.Response>(requestData,
            (response) =>
            {

                MessagePanel.ButtonRefresh.SetButtonEnable(false);
                PersistentScene.Static.EndlessAreaContext.MessageList.Clear();

                if (response.Message != null)
                {
                    PersistentScene.Static.EndlessAreaContext.MessageList.AddRange(response.Message);
                }

                this.SetMessageList();
                StartCoroutine(RefreshEnable(MessagePanel.MessageRefreshDelay));

            },
            null,
            PersistentScene.RequestToServerArgs.None);
    }

    private IEnumerator RefreshEnable(float delay)
    {
        yield return new WaitForSeconds(delay);

        MessagePanel.ButtonRefresh.SetButtonEnable(true);
    }

    /// <summary>
    /// Opens the post popup with the player's nickname and an empty message.
    /// </summary>
    private void OnClickPostMessagePopup()
    {
        UIHelper.EnableGameObject(MessagePopupPanel.RootObject, true);       
        UIHelper.SetUiLabelText(MessagePopupPanel.UserNameLabel, PersistentScene.Static.AccountInfo.NickName);
        UIHelper.SetUiLabelText(MessagePopupPanel.MessageLabel, string.Empty);
    }

    private void OnClickPostMessagePopupCancel()
    {
        UIHelper.EnableGameObject(MessagePopupPanel.RootObject, false);
        UIHelper.SetUiLabelText(MessagePopupPanel.MessageLabel, string.Empty);
    }

    /// <summary>
    /// On success the popup closes, MessagePost is set so SetMessageList keeps posting disabled,
    /// and the board is replaced with the returned list; on error the popup closes, and only
    /// BannedWord shows a message here.
    /// </summary>
    private void OnClickPostMessageSend()
    {
        var requestData = new EndlessAreaAddMessage.Request
        {
            Message = MessagePopupPanel.MessageLabel.text
        };

        PersistentScene.RequestToServer<EndlessAreaAddMessage.Request, EndlessAreaAddMessage.Response>(requestData,
            (response) =>
            {
                OnClickPostMessagePopupCancel();

                MessagePanel.ButtonMessage.SetButtonEnable(false);
                PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.MessagePost = true;
                PersistentScene.Static.EndlessAreaContext.MessageList.Clear();

                if (response.Message != null)
                {
                    PersistentScene.Static.EndlessAreaContext.MessageList.AddRange(response.Message);
                }

                this.SetMessageList();
            },
            (response) =>
            {
                OnClickPostMessagePopupCancel();

                switch (response.ErrorCode)
                {
                    case EndlessAreaAddMessage.ErrorCode.BannedWord:
                        PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetErrorMessage(response.MessageKey, null), null);
                        break;
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }

    #endregion

    /// <summary>
    /// Nothing happens at full HP; before clearing, a positive cost asks for confirmation showing
    /// the cost and current money; after clearing, an error message is shown instead.
    /// </summary>
    private void OnClickRecover()
    {
        if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.IsMaxHp() == true)
            return;

        switch (_stateType)
        {
            case StateType.BattleEnable:
            case StateType.NoLifeCount:
                if (PersistentScene.Static.EndlessAreaContext.RecoverCost > 0)
                {
                    string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_RECOVER_LIFE_CHECK, "cost", 
                        PersistentScene.Static.EndlessAreaContext.RecoverCost, "value", PersistentScene.Static.AccountInfo.Money);

                    PersistentScene.Static.ShowConfirmPopup(message, RequestRecoverHp, null, false);
                }

                break;
            case StateType.Clear:
                string nextStageMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_RECOVER_LIFE_NEXT_LEVEL);
                PersistentScene.Static.ShowErrorPopup(nextStageMessage, null);
                break;
        }
    }
      
    /// <summary>
    /// Handles clicks on the disabled recover button: at full HP or before clearing nothing
    /// happens, and on a cleared stage the same next-level message as OnClickRecover is shown.
    /// </summary>
    private void OnClickRecoverFull()
    {
        if (PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.IsMaxHp() == true)
            return;

        switch (_stateType)
        {
            case StateType.BattleEnable:
            case StateType.NoLifeCount:
                break;

            case StateType.Clear:
                string nextStageMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ENDLESS_RECOVER_LIFE_NEXT_LEVEL);
                PersistentScene.Static.ShowErrorPopup(nextStageMessage, null);
                break;
        }
    }

    /// <summary>
    /// Writes the new HP, recover cost and money into the shared state, then plays the effect,
    /// redraws the deck HP and updates the recover button, which the new cost may disable or hide.
    /// </summary>
    private void RequestRecoverHp()
    {
        var requestData = new EndlessRecoverHp.Request();

        PersistentScene.RequestToServer<EndlessRecoverHp.Request, EndlessRecoverHp.Response>(requestData,
            (response) =>
            {
                PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.RestUserHp = response.RestUserHp;
                PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo.MaxUserHp = response.MaxUserHp;
                PersistentScene.Static.EndlessAreaContext.RecoverCost = response.RecoverCost;
                PersistentScene.Static.SetStat(StatType.Money, response.Money);

                ShowRefreshHpEffect();
                RefreshDeckState(PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck());
                RefreshRecoverButton();
            },
            null,
            PersistentScene.RequestToServerArgs.None
        );
    }
    
    private void ShowRefreshHpEffect()
    {
        StartCoroutine(PlayRecoverFxCoroutine(UserInfoComponent.RecoverEffect));
    }

    /// <summary>
    /// Lasts one second unless the target has a BattleEffectComponent, whose Duration is used
    /// instead; the object is deactivated once the timer ends.
    /// </summary>
    private IEnumerator PlayRecoverFxCoroutine(GameObject targetObject)
    {
        if (targetObject == null)
        {
            yield break;
        }

        float duration = 1;
        targetObject.SetActive(true);

        var fxComp = targetObject.GetComponent<BattleEffectComponent>();
        if (fxComp != null)
        {
            fxComp.PlaySound();
            duration = fxComp.Duration;
        }

        var timer = new ClientNormalTimeManager(duration);
        while (timer.CheckProcessNotEnd())
        {
            yield return null;
        }

        targetObject.SetActive(false);
    }
}
