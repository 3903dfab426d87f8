/*
 * Shows one challenge mission before battle: its title, difficulty, goal texts, the enemy and ally
 * decks, the boss portrait and the reward list, then sends a battle request or returns to the
 * previous scene. Awake starts the background load and wires the menu delegates, and Start copies
 * the selected mission and its completed flag from the battle data manager before Init builds the
 * UI. IsSceneReady turns true only after both the background wait coroutine and Init have
 * finished. Button handlers registered in Init open and close the boss skill popup, the reward
 * panel, the deck detail popup and card detail popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Shared.DataClass;

/// <summary>
/// 도전과제 씬
/// </summary>
public class ChallengeAreaScene : BaseScene
{
	private const string WorldMapImageName = @"WorldMapFull";

	[Serializable]
	public class DeckSlotInfo : System.Object
	{
		public GameObject DeckCardPosition = null;    // 덱 정보를 보여줄 오브젝트
	}

    [Serializable]
    public class UserInfoContainer : System.Object
    {
        public UILabel UserNameLabel = null;        //유저 이름
        public UILabel UserLevelLabel = null;       //유저 레벨
    }

    public UserInfoContainer UserInfoComponent = new UserInfoContainer();

	[Serializable]
	public class ChallengeLevelInfoContainer : System.Object
	{
		public UILabel MissionTitleLabel = null;			// 미션 제목
		public UILabel[] DifficultyLabels = null;			// 난이도 라벨
		public UILabel[] MissionGoalLabels = null;			// 미션 달성 조건
		public DeckSlotInfo[] ActiveDeckPanelList = null;	// 적진영 덱
		public DeckSlotInfo[] PassiveDeckPanelList = null;	// 아군진영 덱
		/// <summary>
		/// Scale handed to each deck card thumbnail through BuildCardInfo; the default is 0.75 on x
		/// and y and 0 on z.
		/// </summary>
		public Vector3 DeckCardSize = new Vector3(0.75f, 0.75f);// 덱 카드 사이즈
		public GameObject DeckDetailInfoButton = null;		// 덱 상세 정보 버튼
		public BattlePopupComponent BattlePopupComponent =null;	// 배틀 팝업
	}
	public ChallengeLevelInfoContainer ChallengeLevelInfoObjects = new ChallengeLevelInfoContainer();

	[Serializable]
	public class BossMonsterContainer : System.Object
	{
		public GameObject ShowBossInfoButton = null;		// 보스 정보 버튼
		public UITexture Portrait = null;					// 보스 초상화 이미지
		public UILabel Name = null;							// 보스 이름 라벨
		public GameObject CompletePanel = null;				// 미션 달성시 나오는 COMPLETE 패널
	}
	public BossMonsterContainer BossMonsterObjects = new BossMonsterContainer();

    [Serializable]
    public class RewardObjectContainer : System.Object
    {
        public GameObject ShowRewardInfoButton = null;         // 보상 확인 오브젝트 
        public GameObject RootPanel = null;                    // 전체 패널
        public UIGrid Grid = null;
        public UIDraggablePanel DraggablePanel = null;
        public EndlessRewardTemplate RewardTemplate = null;
        public GameObject RewardConfirmButton;
    }
	public RewardObjectContainer RewardListObjects = new RewardObjectContainer();

	/// <summary>
	/// 전투 시작 버튼
	/// </summary>
	public GameObject BattleButton = null;

	/// <summary>
	/// 보스 스킬 정보 팝업
	/// </summary>
	public PopupMonsterSkillInfoComponent PopupMonsterSkillInfoComponent = null;

	/// <summary>
	/// 배경 이미지 로더
	/// </summary>
	public LoadingImageLoaderComponent BackgroundImageLoader = null;

	/// <summary>
	/// 필요한 리소스가 다 로드 되었는지 여부
	/// </summary>
	private bool _resourceLoaded = false;
	/// <summary>
	/// 화면 UI가 다 그려졌는지
	/// </summary>
	private bool _uiReady = false;
	/// <summary>
	/// 현재 선택된 챕터 미션 데이터
	/// </summary>
	private GameObject _currentThumbnail = null;
	/// <summary>
	/// Set once in Start from BattleDataManager and read by every UI setup method and button
	/// handler, none of which check it for null.
	/// </summary>
	private ChallengeMissionRefineData _currentData = null;
	private bool _currentMissionCompleted = false;	// 이미 완료한 미션중 하나인지 여부

	public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		// The base handler runs first; this scene then refreshes only the level label, and other
		// stat types need nothing more here.
		base.OnStatModified(statType, isInitial, value, modifiedAmount);

		switch (statType)
		{
        // 레벨
        case StatType.Level:
            UIHelper.SetUiLabelText(UserInfoComponent.UserLevelLabel, PersistentScene.Static.AccountInfo.Level);
            break;
		}
	}

	void Awake()
	{
		if (BackgroundImageLoader != null)
		{
			BackgroundImageLoader.Load(WorldMapImageName);
		}

		if (BaseStatTemplateComponent != null)
		{
			BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
		}


        // The menu's close action is routed to closing the boss skill popup, which is the state
        // OnClickBossInfo puts the menu in.
        this.BaseMenuTemplateComponent.CallOnCloseDelegate = OnClickBossSkillInfoClose;
        this.BaseMenuTemplateComponent.CallOnBackDelegate = OnClickBack;

		// Runs alongside the rest of scene setup; IsSceneReady stays false until this coroutine
		// sets _resourceLoaded.
		StartCoroutine(ResourceLoadCheckCoroutine());
	}

	protected IEnumerator ResourceLoadCheckCoroutine()
	{
		// A 10 second deadline, so a background image that never finishes loading cannot hold the
		// scene back from becoming ready.
		float waitMaxTime = Time.time + 10.0f;

		// 필요한 리소스를 로딩 파악함
		yield return StartCoroutine(WaitForBackgroundImageLoaded(waitMaxTime));

		// Set even when the wait ended on the deadline rather than on LoadComplete, so readiness
		// means the wait is over and not that the image is loaded.
		_resourceLoaded = true;

		DebugWrapper.Log("All resources are loaded");
	}

	IEnumerator WaitForBackgroundImageLoaded(float waitMaxTime)
	{
		// With no loader assigned there is nothing to wait for, and the caller marks resources as
		// loaded right away.
		if (BackgroundImageLoader == null) yield break;

		while (!BackgroundImageLoader.LoadComplete && Time.time < waitMaxTime)
		{
			yield return null;
		}
	}

	void Start()
	{
		// Start runs after Awake, so the background load and menu delegates are already in place;
		// the mission must already be chosen in BattleDataManager, because Init and the methods it
		// calls dereference it without a check.
		_currentData = PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData;
		_currentMissionCompleted = PersistentScene.Static.BattleDataManager.ChallengeMissionCompleted;

		Init();
	}

	public override bool IsSceneReady()
	{
		// Both flags are needed: one is set by the load coroutine and one at the end of Init, and
		// either can finish first.
		return _resourceLoaded && _uiReady;
	}

	/// 초기화
	private void Init()
	{
        UIHelper.SetUiLabelText(UserInfoComponent.UserNameLabel, PersistentScene.Static.AccountInfo.NickName);
        UIHelper.SetUiLabelText(UserInfoComponent.UserLevelLabel, PersistentScene.Static.AccountInfo.Level);
        UIHelper.RegisterUIButtonHandler(BattleButton, gameObject, OnClickBattleButton);
		UIHelper.RegisterUIButtonHandler(BossMonsterObjects.ShowBossInfoButton, gameObject, OnClickBossInfo);
		UIHelper.RegisterUIButtonHandler(RewardListObjects.ShowRewardInfoButton, gameObject, OnClickRewardInfo);
        UIHelper.RegisterUIButtonHandler(RewardListObjects.RewardConfirmButton, gameObject, OnClickRewardConfirm);
		UIHelper.RegisterUIButtonHandler(ChallengeLevelInfoObjects.DeckDetailInfoButton, gameObject, OnClickDeckDetailInfo);
		// The reward panel starts hidden, and only the reward info and confirm buttons show or
		// hide it.
		UIHelper.EnableGameObject(RewardListObjects.RootPanel, false);

		SetInfoUi();
		SetBossUi();

		// Set only after SetInfoUi and SetBossUi return, so an exception in either leaves the
		// scene not ready.
		_uiReady = true;
	}

	/// 미션 정보 UI 설정
	private void SetInfoUi()
	{
		UIHelper.SetUiLabelText(ChallengeLevelInfoObjects.MissionTitleLabel, _currentData.Name);

		// 난이도 표시(ex '*' , '**' , '***', '★★★' 등 )
		for (int i = 0; i < ChallengeLevelInfoObjects.DifficultyLabels.Length; ++i)
		{
			UILabel label = ChallengeLevelInfoObjects.DifficultyLabels[i];
			// Only the label at index Difficulty - 1 stays active; for example, Difficulty 3 shows
			// the third label, and a difficulty of 0 or one above the label count shows none.
			UIHelper.EnableGameObject(label, (i == _currentData.Difficulty - 1));
		}

		// 미션 달성 조건 텍스트 보여주기
		foreach (var label in ChallengeLevelInfoObjects.MissionGoalLabels)
		{
			// Every goal label is blanked first, so labels beyond the number of rules show
			// nothing.
			UIHelper.SetUiLabelText(label, string.Empty);
		}

		for (int i = 0; i < _currentData.Rule.Length; i++)
		{
			ChallengeRuleRefineData rule = _currentData.Rule[i];

			// Rules beyond the label count are dropped; with 5 rules and 3 labels, only "1. ...",
			// "2. ..." and "3. ..." are shown.
			if (ChallengeLevelInfoObjects.MissionGoalLabels.Length <= i)
			{
				break;
			}

			UILabel label = ChallengeLevelInfoObjects.MissionGoalLabels[i];
			UIHelper.SetUiLabelText(label, string.Format("{0}. {1}", i + 1, rule.Text));
		}

		// 미션 보상 보여주기
		SetUIDeckInfo();

        // The grid is emptied before refilling so the reward list is rebuilt from the current
        // mission's rewards.
        UIHelper.ClearListObjectComponent(RewardListObjects.Grid);
        foreach (ChallengeRewardData reward in _currentData.Reward)
        {
            RefinedRewardBoxData refinedData = reward.ConvertRefinedRewardBoxData();
            EndlessRewardTemplate rewardItemComp = UIHelper.AddListObject<EndlessRewardTemplate>(RewardListObjects.RewardTemplate.gameObject, RewardListObjects.Grid);
            if (rewardItemComp == null)
            {
                continue;
            }
            rewardItemComp.SetData(refinedData);
            UIHelper.EnableGameObject(rewardItemComp, true);
        }
        UIHelper.InitDrag(RewardListObjects.Grid);
        // The template is hidden after cloning so only the filled reward entries are visible.
        UIHelper.EnableGameObject(RewardListObjects.RewardTemplate, false);
    }

    private GameObject GetDeckPanel(int deckCardIndex, bool isActive)
    {
        ChallengeAreaScene.DeckSlotInfo[] deckList = isActive ? ChallengeLevelInfoObjects.ActiveDeckPanelList : ChallengeLevelInfoObjects.PassiveDeckPanelList;
        // Returns null when the list is missing or shorter than the card index, and the caller
        // then skips that card.
        if (deckList == null || deckList.Length <= deckCardIndex)
        {
            return null;
        }
        return deckList[deckCardIndex].DeckCardPosition;
    }

    private void SetUIDeckInfo()
    {
        if (_currentData.UserData == null)
        {
            return;
        }

        if (_currentData.UserData.ActiveCard != null)
        {
            // Card i is always placed in slot i; a card with no card data or no matching slot is
            // skipped and its slot stays empty rather than being filled by the next card.
            for (int i = 0; i < _currentData.UserData.ActiveCard.Length; i++)
            {
                UserCardDataBattle card = _currentData.UserData.ActiveCard[i];
                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(card.Number);
                if (cardData == null)
                {
                    continue;
                }

                GameObject deckPanel = GetDeckPanel(i, true);
                if (deckPanel == null)
                {
                    continue;
                }

                BuildCardInfo buildCardInfo = new BuildCardInfo(card, cardData, ChallengeLevelInfoObjects.DeckCardSize, deckPanel.transform);
                GameObject cardObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
                // Each thumbnail gets the same click handler, which opens the card detail popup
                // through OnViewCard.
                UIHelper.RegisterUIButtonHandler(cardObject, gameObject, OnViewCard);
            }
        }
        if (_currentData.UserData.PassiveCard != null)
        {
            for (int i = 0; i < _currentData.UserData.PassiveCard.Length; i++)
            {
                UserCardDataBattle card = _currentData.UserData.PassiveCard[i];
                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(card.Number);
                if (cardData == null)
                {
                    continue;
                }

                GameObject deckPanel = GetDeckPanel(i, false);
                if (deckPanel == null)
                {
                    continue;
                }

                BuildCardInfo buildCardInfo = new BuildCardInfo(card, cardData, ChallengeLevelInfoObjects.DeckCardSize, deckPanel.transform);
                GameObject cardObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
                UIHelper.RegisterUIButtonHandler(cardObject, gameObject, OnViewCard);
            }
        }
    }

    /// 덱의 카드를 클릭했을 때 호출되는 함수
    private void OnViewCard(GameObject senderObject)
    {
        var thumbnail = senderObject.GetComponent<ThumbnailTemplateComponent>();

        // Only thumbnails carrying a card number above 0 open a detail popup; other objects and
        // empty cards are ignored.
        if (thumbnail != null && thumbnail.UserCardInfo.CardNumber > 0)
        {
            PersistentScene.Static.ShowCardDetailPopup(thumbnail.UserCardInfo);
        }
    }

	/// 보스 정보 UI 설정
	private void SetBossUi()
	{
		// 이미 완료한 미션일 경우 COMPLETE 패널 보여줌
		UIHelper.EnableGameObject(BossMonsterObjects.CompletePanel, _currentMissionCompleted);

		var bossMonsterData = PersistentScene.Static.MonsterDataManager.GetData(_currentData.MonsterIndex);
		if (bossMonsterData == null) return;

		Material material = PersistentScene.Static.CreateFullBodyPortraitMaterial(bossMonsterData.ImageIndex, (CardEvolutionLevel)bossMonsterData.ImageGrade);
		if (material == null) return;

		BossMonsterObjects.Portrait.material = material;
        UIHelper.SetUiLabelText(BossMonsterObjects.Name, bossMonsterData.GetFullName());
	}

    /// 전투 시작 버튼을 클릭했을 때 호출되는 함수.
	public void OnClickBattleButton()
    {
        // Sends the mission index together with the user's current deck number; no scene change
        // happens here.
        PersistentScene.Static.BattleDataManager.RequestChallengeBattle(_currentData.Index, PersistentScene.Static.UserCardDeckManager.CurrentDeckNo);
    }

    /// 보스 정보 버튼을 클릭했을 때 호출되는 함수
	private void OnClickBossInfo()
	{
		// 보스의 모든 스킬을 다 합쳐서 보여줌
		List<int> skillList = new List<int>();

		// With no monster skills the popup is opened with an empty list.
		if (_currentData.MonsterSkill != null)
		{
			skillList.AddRange(_currentData.MonsterSkill);
		}

		PopupMonsterSkillInfoComponent.Open(null, skillList);
        // Puts the menu into its close state, whose close action is OnClickBossSkillInfoClose as
        // set in Awake.
        BaseMenuTemplateComponent.ChangeStateClose();
	}

    private void OnClickBossSkillInfoClose()
    {
        PopupMonsterSkillInfoComponent.Close();
        // Returns the menu to the normal state, undoing the switch made when the boss popup was
        // opened.
        BaseMenuTemplateComponent.ChangeStateNormal();
    }

	/// 보상 정보 버튼을 클릭했을 때 호출되는 함수
	private void OnClickRewardInfo()
	{
		UIHelper.EnableGameObject(RewardListObjects.RootPanel, true);
	}

    private void OnClickRewardConfirm()
    {
        UIHelper.EnableGameObject(RewardListObjects.RootPanel, false);
    }

	/// 덱 상세 보기 버튼 클릭했을 때 호출되는 함수
	private void OnClickDeckDetailInfo()
    {
        // The popup builds the deck cards itself; the delegate gives each built card the same
        // OnViewCard handler the scene's own deck thumbnails use.
        ChallengeLevelInfoObjects.BattlePopupComponent.SetUserDeckInfoForChallenge(_currentData.UserData, delegate(GameObject cardObject)
        {
            UIHelper.RegisterUIButtonHandler(cardObject, gameObject, OnViewCard);
        });
        ChallengeLevelInfoObjects.BattlePopupComponent.ShowUserDeckInfoPopup(true);
    }

    private void ToggleRewardInfoPanel(UITweener tween = null)
	{
		UIHelper.EnableGameObject(RewardListObjects.RootPanel, !RewardListObjects.RootPanel.activeSelf);
	}

	public override void OnClickBack()
	{
		// Stores the mission index so that, when the previous scene is a challenge scene, it shows
		// the mission the user was looking at.
		PersistentScene.Static.AdventureContext.ChallengeMissionIndex = _currentData.Index;	// 이전 씬으로 넘어갔을때를 대비하여 이전 씬이 도전과제 씬일때 기존에 보고 있던 도전과제로 보여지도록 설정
		PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
	}
}
