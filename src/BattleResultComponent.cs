/*
 * Runs a queue of result presentation steps, one at a time, once Started is set. Each Add method
 * enqueues a processor object and appends the cards or items it needs to first-in, first-out
 * lists. The public Pop methods hand those entries back in the order they were added. Update
 * advances the head processor until IsEnd reports true, then promotes the next one. When the queue
 * is empty, it re-enables the hidden anchors, clears Started and calls OnClickCloseFunc. Taps, the
 * back button, the close button and the built card image all go to OnClickScreen, which only
 * clears Pause.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;
using Util;

public class BattleResultComponent : CommonPrefabBase
{
	/// <summary>
	/// Asset paths for the clips. AddBattleRewardScene loads them asynchronously with
	/// AudioSourceAssetBundleConverter.SetClip: the gauge clip goes to every UIGaugeAnimator, and
	/// the other two go to WinAudioSource and LoseAudioSource.
	/// </summary>
	public const string SfxCardExpGaugeIncrease = "Sound/result_exp_card";
	public const string SfxWin = "Sound/result_battle_win";
	public const string SfxLose = "Sound/result_battle_lose";

	// 現在処理中の演出オブジェクトの参照のみを持つ
	private BattleLogProcessor _currentProcessor;

	public int ExpChangeLabelMargin;

	public AudioSource WinAudioSource;
	public AudioSource LoseAudioSource;

	public UIPanel      BattleRewardPanel;
	public BattleResultContainer ResultObject;
	public GameObject            CardPanel;
	public BattleEliteResultContainer EliteResultObject;
	public BattleWorldBossResultContainer WorldBossResultObject;
	public BattleChallengeResultContainer ChallengeResultObject;

	public UIPanel CardRewardPanel;
	public UIPanel CardPositionPanel;
	public AudioSource GetCardNormalAudioSource;
	public AudioSource GetCardRareAudioSource;

	public GameObject CardRolePanel;
	public GameObject RoleHealer;
	public GameObject RoleDealer;
	public GameObject RoleTanker;
	public UILabel    CardRoleLabel;
	public UILabel    CardRoleLabelSRP;

	public UIPanel ItemRewardPanel;
	public UILabel ItemNameLabel;

	public UICamera Camera2D;
	public UICamera Camera;
	public UICamera CameraForStatUi;

	/// <summary>
	/// Copied into EffectScale on each card-showing processor (reward, gacha, recovery, craft,
	/// enhance, evolve, synthesize). Battle and trigger processors do not receive it.
	/// </summary>
	public int CardGetEffectScale;
	
	#region プロパティ

	/// <summary>
	/// Presentation queue; index 0 is the step Update is driving. Update and every Add method lock
	/// on this list before touching it.
	/// </summary>
	private readonly List<BattleLogProcessor> _battleResultInfoProcessorList = new List<BattleLogProcessor>();
	/// <summary>
	/// Cards handed out front-first by ResultUserCardInfoPop. The order of the Add calls is the
	/// order the cards come back out.
	/// </summary>
	private readonly List<UserCardInfo>       _resultUserCardList            = new List<UserCardInfo>();
	private readonly List<UserItemData>       _resultUserItemList            = new List<UserItemData>();

	// タップしたタイミングで進行させる
	private bool _started;

	/// <summary>
	/// Backing field for AutoProcess; nothing in this class reads it.
	/// </summary>
	private bool _setAutoProcess;

	#endregion

	/// <summary>
	/// EnableUiOnDestroy defaults to true, so anchors collected in DisabledUiAnchorList are shown
	/// again at the end. The list starts empty, so the loops over it do nothing until something is
	/// added.
	/// </summary>
	public BattleResultComponent()
	{
		Pause = false;
		_started = false;
		EnableUiOnDestroy = true;
		DisabledUiAnchorList = new List<UIAnchor>();
	}

	#region プロパティ

	public GameObject CardImageObject { get; set; }
	public List<UIAnchor> DisabledUiAnchorList { get; set; }

	public bool EnableUiOnDestroy { get; set; }

	public bool IgnoreClickEvent { get; set; }
	public CommonPrefabUIManager.OnClickCloseDelegate OnClickCloseFunc { get; set; }
	public CommonPrefabUIManager.OnClickCloseDelegate FirstFrameFunc { get; set; }

	/// <summary>
	/// Only OnClickScreen writes this in this class, and it only ever sets false.
	/// </summary>
	public bool Pause { get; set; }

	/// <summary>
	/// The setter re-enables CloseButton on every assignment, including the false written by Update
	/// when the queue finishes.
	/// </summary>
	public bool Started
	{
		get
		{
			return _started;
		}
		set
		{
			UIHelper.EnableGameObject(CloseButton, true);
			_started = value;
		}
	}

	public bool AutoProcess
	{
		get
		{
			return _setAutoProcess;
		}
		set
		{
			_setAutoProcess = value;
		}
	}

	public GameObject  CloseButton;
	#endregion

	/// <summary>
	/// The back button is handled exactly like a screen tap.
	/// </summary>
	public override void OnClickBackButton()
	{
		OnClickScreen();
	}

	/// <summary>
	/// Each grade panel is activated once between two deactivations, so every panel ends inactive.
	/// </summary>
	private void Awake()
	{
		foreach(var panel in EliteResultObject.GradePanels)
		{
			panel.SetActive(false);
			panel.SetActive(true);
			panel.SetActive(false);
		}
	}
	/// <summary>
	/// Disables the 3D camera and points every child UIAnchor at the camera that renders this
	/// object's layer. It then wires the close button and hides the reward panels.
	/// </summary>
	private void Start()
	{
		UIHelper.EnableGameObject(Camera, false);

		{
			UIAnchor[] children = GetComponentsInChildren<UIAnchor>();
			if (children != null)
			{
				Camera anchorCamera = NGUITools.FindCameraForLayer(gameObject.layer);
				foreach (UIAnchor anchor in children)
				{
					anchor.uiCamera = anchorCamera;
				}
			}
		}

		// IgnoreClickEvent only has an effect if it is set before Start runs.
		if(IgnoreClickEvent == false)
			UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickScreen, true, true);

		RefreshUi();
	}

	/// <summary>
	/// Update also calls this directly when the queue empties. The anchors are enabled then and
	/// again when the object is really destroyed; enabling twice leaves them in the same state.
	/// </summary>
	private void OnDestroy()
	{
		if (EnableUiOnDestroy)
		{
			foreach (var uiAnchor in DisabledUiAnchorList)
			{
				UIHelper.EnableGameObject(uiAnchor, true);
			}
		}
	}

	/// <summary>
	/// Does nothing until Started is true. After that, each frame either drives the head processor
	/// or, when none remain, ends the whole sequence.
	/// </summary>
	private void Update()
	{
		if(Started == false)
			return;

		lock (_battleResultInfoProcessorList)
		{
			// An empty queue ends the sequence on the first started frame. If Started is set with
			// nothing queued, OnClickCloseFunc fires on the next frame.
			if (_battleResultInfoProcessorList.Count <= 0)
			{
				OnDestroy ();
				Started = false;

				if (OnClickCloseFunc != null)
				{
					OnClickCloseFunc();
				}
				return;
			}

			if(_currentProcessor != null)
			{
				_currentProcessor.Update();

				if(_currentProcessor.IsEnd () == true)
				{
					// The finished processor is always the head, so removing index 0 removes it.
					_battleResultInfoProcessorList.RemoveAt(0);
					_currentProcessor = null;
				}
			}
			
			// A newly promoted processor gets its first Update call on the following frame, not on
			// this one.
			if(_currentProcessor == null &&
				_battleResultInfoProcessorList.Count > 0)
			{
				_currentProcessor = _battleResultInfoProcessorList[0];
			}
		}

		// Skipped on the frame the sequence ends, because the empty-queue branch returns first.
		UpdateCameraForStatUi();
	}

	/// <summary>
	/// Keeps the stat UI camera at the main camera's position, rotation and field of view. Objects
	/// on its layers then line up with the main view; nothing is copied if either camera is
	/// missing.
	/// </summary>
	private void UpdateCameraForStatUi()
	{
		if (Camera == null || CameraForStatUi == null)
		{
			return;
		}

		CameraForStatUi.transform.position = Camera.transform.position;
		CameraForStatUi.transform.rotation = Camera.transform.rotation;
		CameraForStatUi.camera.fov = Camera.camera.fov;
	}

	/// <summary>
	/// Hides the card, item and battle reward panels.
	/// </summary>
	public void RefreshUi()
	{
		UIHelper.EnableGameObject(CardRewardPanel, false);
		UIHelper.EnableGameObject(ItemRewardPanel, false);
		UIHelper.EnableGameObject(BattleRewardPanel, false);
	}

	/// <summary>
	/// Returns without queueing anything when both sequences are null or empty. For example, an
	/// empty card list with null items sets both flags in nothing and returns. Otherwise it picks a
	/// processor by useAdventureEffect. Only the non-adventure processor receives
	/// enableDisabledUiOnEnd.
	/// </summary>
	public void AddRewardScene(IEnumerable<UserCardInfo> userCardInfos, IEnumerable<UserItemData> userItemDatas,
		bool useAdventureEffect = false, bool enableDisabledUiOnEnd = true)
	{
		if (userCardInfos == null && userItemDatas == null)
		{
			return;
		}
		// Index 0 tracks cards and index 1 tracks items; true means that side has nothing to show.
		bool[] nothing = { true, true };
		if (userCardInfos != null && userCardInfos.Any())
		{
			nothing[0] = false;

		}

		if (userItemDatas != null && userItemDatas.Any())
		{
			nothing[1] = false;
		}

		if (nothing[0] && nothing[1])
		{
			return;
		}

		if (userCardInfos != null)
		{
			lock (_resultUserCardList)
			{
				_resultUserCardList.AddRange(userCardInfos);
			}
		}

		if (userItemDatas != null)
		{
			lock (_resultUserCardList)
			{
				_resultUserItemList.AddRange(userItemDatas);
			}
		}

		lock (_battleResultInfoProcessorList)
		{
			if (useAdventureEffect)
			{
				_battleResultInfoProcessorList.Add(new BattleResultShowAdventureCardRewardProcessor()
					{
						BattleResultComponent = this, EffectScale = CardGetEffectScale,
					});
			}
			else
			{
				_battleResultInfoProcessorList.Add(new BattleResultShowCardRewardProcessor
				{
					BattleResultComponent = this, EffectScale = CardGetEffectScale,
					EnableDisabledUiOnEnd = enableDisabledUiOnEnd
				});
			}
		}
	}

	/// <summary>
	/// Only null is rejected; an empty sequence still enqueues a gacha processor. mileageIndex and
	/// lastBonusIndex pass through unchanged, with -1 as their default.
	/// </summary>
	public void AddGachaRewardScene(IEnumerable<UserCardInfo> userCardInfos, GachaRoleType gachaRoleType, int mileageIndex = -1, int lastBonusIndex = -1)
	{
		if(userCardInfos == null)
		{
			return;
		}


		lock (_resultUserCardList)
		{
			_resultUserCardList.AddRange(userCardInfos);
		}

		lock(_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new BattleResultShowGachaRewardProcessor
				{
					BattleResultComponent = this, EffectScale = CardGetEffectScale, GachaRoleType = gachaRoleType, MileageIndex = mileageIndex, LastBonusIndex = lastBonusIndex
				});
		}
	}

	/// <summary>
	/// Queues the cards and a recovery egg processor with EnableDisabledUiOnEnd set to false.
	/// </summary>
	public void AddRecoveryEggReward(IEnumerable<UserCardInfo> userCardInfos)
	{
		if (userCardInfos == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.AddRange(userCardInfos);
		}

		lock (_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new RecoveryEggRewardProcessor
			{
				BattleResultComponent = this,
				EffectScale = CardGetEffectScale,
				EnableDisabledUiOnEnd = false
			});
		}
	}
	
	/// <summary>
	/// Same pattern as AddRecoveryEggReward, but with a card recovery processor.
	/// </summary>
	public void AddRecoveryCardReward(IEnumerable<UserCardInfo> userCardInfos)
	{
		if (userCardInfos == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.AddRange(userCardInfos);
		}

		lock (_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new RecoveryCardRewardProcessor
			{
				BattleResultComponent = this,
				EffectScale = CardGetEffectScale,
				EnableDisabledUiOnEnd = false
			});
		}
	}

	/// <summary>
	/// Same pattern, queueing a craft creation processor.
	/// </summary>
	public void AddCraftCreateReward(IEnumerable<UserCardInfo> userCardInfos)
	{
		if (userCardInfos == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.AddRange(userCardInfos);
		}

		lock (_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new CraftCreateRewardProcessor
			{
				BattleResultComponent = this,
				EffectScale = CardGetEffectScale,
				EnableDisabledUiOnEnd = false
			});
		}
	}

	/// <summary>
	/// Only the pre-enhance card is queued. The post-enhance level and enhance count go to the
	/// processor as plain numbers.
	/// </summary>
	public void AddEnhanceScene(UserCardInfo prevUserCardInfo, int postLevel, int postEnhanceCount)
	{
		if(prevUserCardInfo == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.Add(prevUserCardInfo);
		}

		lock(_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new BattleResultShowEnhanceProcessor
				{
					BattleResultComponent = this, EffectScale = CardGetEffectScale,
					PostLevel = postLevel, PostEnhanceCount = postEnhanceCount
				});
		}
	}

	/// <summary>
	/// Queues the pre-evolve card. The gauge start and end values, the post level and the
	/// illustration-change flag are passed to the processor.
	/// </summary>
	public void AddEvolveScene(UserCardInfo prevUserCardInfo, int postLevel, bool illustChange, float startGaugeValue, float finalGaugeValue)
	{
		if(prevUserCardInfo == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.Add(prevUserCardInfo);
		}

		lock(_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new BattleResultShowEvolveProcessor
				{
					BattleResultComponent = this, EffectScale = CardGetEffectScale,
					IllustChange = illustChange, StartGaugeValue = startGaugeValue, FinalGaugeValue = finalGaugeValue,
					PostLevel = postLevel,
				});
		}
	}

	/// <summary>
	/// Only prevUserCardInfo is checked for null. The post card is added first, so
	/// ResultUserCardInfoPop returns the post card and then the prev card.
	/// </summary>
	public void AddSynthesizeScene(UserCardInfo prevUserCardInfo, UserCardInfo postUserCardInfo)
	{
		if(prevUserCardInfo == null)
		{
			return;
		}

		lock (_resultUserCardList)
		{
			_resultUserCardList.Add(postUserCardInfo);
			_resultUserCardList.Add(prevUserCardInfo);
		}

		lock(_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new BattleResultShowSynthesizeProcessor
				{
					BattleResultComponent = this, EffectScale = CardGetEffectScale,
				});
		}
	}

	/// <summary>
	/// Chooses which name and value texts SetBattleRewardSceneLabel writes. With None, both point
	/// labels stay at "0" and the processors get ShowPointPanel false.
	/// </summary>
	public enum BattleRewardPointType
	{
		None = 0,
		EventPoint,
		WorldBossContribute,
		Fp,
	}

	#region BattleRewardSceneProcess

	/// <summary>
	/// Prepares the shared result panel, card experience rows and sounds. It then queues one
	/// processor chosen by the current battle type.
	/// </summary>
	public void AddBattleRewardScene(
		bool userWin,
		long baseGainMoney, long bonusGainMoney,
		BattleRewardPointType type, long gainPoint, long resultPoint,
		int eliteClearTimeMs, int eliteClearGrade,
		UserCardInfo [] challengeClearCardDatas, RewardItemData [] challengeClearItemDatas,
		List<ExpRewardUserCardInfo> expPrevUserCardInfoList,
		UserCardDataBattle[] frontCards,
		UserCardDataBattle[] backCards,
		int[] buffIemNumbers,
		WorldBossSeasonRankData rankData)
	{
		//ボタンの位置をResoutionされてない一番とおいところに持っていく。
		UIManualAnchor[] uiAnchors = gameObject.GetComponentsInChildren<UIManualAnchor>(true);
		// Includes inactive anchors, so every manual anchor is positioned before any panel is
		// shown.
		foreach (UIManualAnchor uiAnchor in uiAnchors)
		{
			uiAnchor.Initialize(false);
			uiAnchor.ProcessAnchor();
		}

		//総獲得ポイントの表示
		UIHelper.EnableGameObject(ResultObject.MoneyPanel, false);
		UIHelper.EnableGameObject(ResultObject.EventPointPanel, false);
		UIHelper.EnableGameObject(ResultObject.TotalEventPointPanel, false);
		SetBattleRewardSceneLabel(ResultObject, baseGainMoney, bonusGainMoney, type, gainPoint, resultPoint);
		
		//カードの経験値の設定
		if (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.Solo ||
			PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.None ||
			PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EndlessArea)
		{
			BuildCardExpInfo(expPrevUserCardInfoList, frontCards, backCards);
			
			//カード経験値のゲージ増加音
			UIGaugeAnimator[] gaugeAnimators = GetComponentsInChildren<UIGaugeAnimator>(true);
			if (gaugeAnimators != null)
			{
				foreach (var animator in gaugeAnimators)
				{
					StartCoroutine(AudioSourceAssetBundleConverter.SetClip(animator.audioSource, SfxCardExpGaugeIncrease));
				}
			}
		}

		//勝利、敗北SEのロード
		StartCoroutine(AudioSourceAssetBundleConverter.SetClip(WinAudioSource, SfxWin));
		StartCoroutine(AudioSourceAssetBundleConverter.SetClip(LoseAudioSource, SfxLose));
		
		BaseBattleResultProcessor battleProcessor = null;
		// Solo, Summon and EndlessArea build identical normal processors. For example,
		// baseGainMoney 0 gives ShowMoneyPanel false. A battle type with no case, such as None,
		// leaves battleProcessor null, so nothing is queued.
		switch (PersistentScene.Static.BattleDataManager.BattleData.Type)
		{
			case BattleType.Solo:
				battleProcessor = new NormalBattleResultProcessor
				{
					BattleResultComponent = this, IsWin = userWin,
					ShowMoneyPanel = baseGainMoney > 0,
					ShowPointPanel = type != BattleRewardPointType.None
				};
				break;
			case BattleType.Summon:
				battleProcessor = new NormalBattleResultProcessor
				{
					BattleResultComponent = this, IsWin = userWin,
					ShowMoneyPanel = baseGainMoney > 0,
					ShowPointPanel = type != BattleRewardPointType.None
				};
				break;
			case BattleType.EndlessArea:
				battleProcessor = new NormalBattleResultProcessor
				{
					BattleResultComponent = this, 
					IsWin = userWin,
					ShowMoneyPanel = baseGainMoney > 0,
					ShowPointPanel = type != BattleRewardPointType.None
				};
				break;
			case BattleType.Elite:
				battleProcessor = new EliteBattleResultProcessor
				{
					BattleResultComponent = this, IsWin = userWin,
					ShowMoneyPanel = baseGainMoney > 0,
					ShowPointPanel = type != BattleRewardPointType.None,
					EliteClearTimeMs = eliteClearTimeMs, EliteClearGrade = eliteClearGrade
				};
				break;
			case BattleType.WorldBoss:
				battleProcessor = new WorldBossBattleResultProcessor
				{
					BattleResultComponent = this, IsWin = userWin,
					ShowMoneyPanel = baseGainMoney > 0,
					ShowPointPanel = type != BattleRewardPointType.None,

					PointGain = gainPoint,
					PointTotal = resultPoint,
					BufftemNumbers = buffIemNumbers,
					
					RankListData = rankData
				};
				break;
			case BattleType.Challenge:
				// The challenge processor receives the gold amount and clear rewards directly,
				// without the panel flags.
				battleProcessor = new ChallengeBattleResultProcessor
				{
					BattleResultComponent = this, IsWin = userWin,
					GainGold = baseGainMoney,
					RewardCardInfos = challengeClearCardDatas,
					RewardItemDatas = challengeClearItemDatas
				};
				break;
		}

		if (battleProcessor != null)
		{
			lock (_battleResultInfoProcessorList)
			{
				_battleResultInfoProcessorList.Add(battleProcessor);
			}
		}
	}

	/// <summary>
	/// Writes the money and point texts. For example, base 12345 with bonus 300 gives "12,345",
	/// then the money color string, then " +300". N0 uses the current culture's group separator.
	/// </summary>
	private void SetBattleRewardSceneLabel(BattleResultContainer currentResult, long baseGainMoney, long bonusGainMoney, BattleRewardPointType type, long gainPoint, long resultPoint)
	{
		StringBuilder moneyString = new StringBuilder();
		moneyString.Append(baseGainMoney.ToString("N0"));

		if (bonusGainMoney > 0)
		{
			moneyString.Append(StatString.GetStatColorString(StatString.ColorType.Money));
			moneyString.Append(" +");
			moneyString.Append(bonusGainMoney.ToString("N0"));
		}

		UIHelper.SetUiLabelText(currentResult.MoneyLabel, moneyString);

		// Point labels are reset to "0" so a None type still shows a defined value.
		UIHelper.SetUiLabelText(currentResult.EventPointLabel, "0");
		UIHelper.SetUiLabelText(currentResult.TotalEventPointLabel, "0");

		switch(type)
		{
			case BattleRewardPointType.EventPoint:
				UIHelper.SetUiLabelText(currentResult.EventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_EVENT_GAIN));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_EVENT_TOTAL));
				UIHelper.SetUiLabelText(currentResult.EventPointLabel, "+" + gainPoint.ToString("N0"));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointLabel, resultPoint.ToString("N0"));
				break;
			case BattleRewardPointType.WorldBossContribute:
				UIHelper.SetUiLabelText(currentResult.EventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_RANK_GAIN));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_RANK_TOTAL));
				// The plus sign is added only when gainPoint is zero or more. A gainPoint of -1500
				// shows "-1,500" and 0 shows "+0".
				UIHelper.SetUiLabelText(currentResult.EventPointLabel, string.Format(gainPoint >= 0 ? "+{0:#,##0}" : "{0:#,##0}", gainPoint));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointLabel, string.Format("{0:#,##0}", resultPoint));
				break;

			case BattleRewardPointType.Fp:
				UIHelper.SetUiLabelText(currentResult.EventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_FP_GAIN));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointNameLabel, UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_RESULT_POINT_FP_TOTAL));
				UIHelper.SetUiLabelText(currentResult.EventPointLabel, "+" + gainPoint.ToString("N0"));
				UIHelper.SetUiLabelText(currentResult.TotalEventPointLabel, resultPoint.ToString("N0"));
				break;
		}
	}

	/// <summary>
	/// Queues the trigger effect step only when a trigger exists; otherwise the queue is unchanged.
	/// </summary>
	public void AddTriggerEventScene(bool triggerExist)
	{
		if (false == triggerExist)
			return;

		lock (_battleResultInfoProcessorList)
		{
			_battleResultInfoProcessorList.Add(new TriggerEffectProcessor { BattleResultComponent = this });
		}
	}

	#endregion


	#region Packer

	/// <summary>
	/// Appends a card without queueing a processor, for a step that is already queued to consume.
	/// </summary>
	public void AddRewardCard(UserCardInfo userCardInfo)
	{
		lock (_resultUserCardList)
		{
			_resultUserCardList.Add(userCardInfo);
		}
	}

	#endregion

	//タップで進行
	public void OnClickScreen()
	{
		Pause = false;
	}
	
#region Popper

	/// <summary>
	/// Removes and returns the oldest queued card, or null when none remain. It logs the card
	/// number either way.
	/// </summary>
	public UserCardInfo ResultUserCardInfoPop()
	{
		UserCardInfo retInfo = null;

		lock(_resultUserCardList)
		{
			if(_resultUserCardList.Count > 0)
			{
				retInfo = _resultUserCardList[0];
				_resultUserCardList.RemoveAt(0);
			}
		}

		if (retInfo != null)
		{
			DebugWrapper.Log("RESULT USER CARD INFO POP: " + retInfo.CardNumber);
		}
		else
		{
			DebugWrapper.Log("RESULT USER CARD INFO POP: [NONE]");
		}

		return retInfo;
	}

	/// <summary>
	/// Count is read under the same lock used by the pop.
	/// </summary>
	public int ResultUserCardInfoCount()
	{
		lock (_resultUserCardList)
		{
			return _resultUserCardList.Count;
		}
	}

	public UserItemData ResultUserItemInfoPop()
	{
		UserItemData retInfo = null;

		lock (_resultUserItemList)
		{
			if (_resultUserItemList.Count > 0)
			{
				retInfo = _resultUserItemList[0];
				_resultUserItemList.RemoveAt(0);
			}
		}

		if (retInfo != null)
		{
			DebugWrapper.Log("RESULT USER ITEM INFO POP: " + retInfo.Number);
		}
		else
		{
			DebugWrapper.Log("RESULT USER ITEM INFO POP: [NONE]");
		}

		return retInfo;
	}

	public int ResultUserItemInfoCount()
	{
		return _resultUserItemList.Count;
	}
	
	#endregion

	/// <summary>
	/// Builds at most one image. While CardImageObject is set, the call is ignored, so
	/// DestroyCardImage must run first. A null cardData builds nothing.
	/// </summary>
	public void BuildCardImage(UserCardInfo userCardInfo, CardData cardData, Transform parentTransform,
		Vector3 size,
		BoostValueShowType boostValueShowType)
	{
		if (CardImageObject == null)
		{
			if (cardData == null)
			{
				return;
			}

			var info = new BuildCardInfo(userCardInfo, cardData, size, parentTransform, null);
			info.BoostValueShowType = boostValueShowType;

			CardImageObject = PersistentScene.Static.BuildCardSmallImage(info);
			DebugWrapper.Log("Build card info = " + userCardInfo + ", " + cardData + ", " + size + ", " + parentTransform);

			var transforms = CardImageObject.GetComponentsInChildren<Transform>(true);
			foreach (var t in transforms)
			{
				// Shifts 1 by the layer number to test it against the culling mask. For example,
				// layer 8 gives bit 256. Children already on a layer the stat UI camera draws keep
				// it; all others move to the parent's layer.
				int bit = 1 << t.gameObject.layer;
				if((bit & CameraForStatUi.camera.cullingMask) != 0)
					continue;

				t.gameObject.layer = parentTransform.gameObject.layer;
			}

			// Tapping the card image advances the presentation just like tapping the screen.
			UIHelper.RegisterUIButtonHandler(CardImageObject, gameObject, OnClickScreen, true, false);
		}
	}

	public void DestroyCardImage()
	{
		if (CardImageObject != null)
		{
			Destroy(CardImageObject);
			CardImageObject = null;
		}
	}

	/// <summary>
	/// Looks up the item by number. An unknown number leaves the label text as it was.
	/// </summary>
	public void BuildItemLabel(UserItemData userItemData)
	{
		ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);

		if (itemData == null)
		{
			return;
		}

		UIHelper.SetUiLabelText(ItemNameLabel, itemData.Name);
	}

	public void DestroyItemLabel()
	{
		UIHelper.SetUiLabelText(ItemNameLabel, string.Empty);
	}

	/// <summary>
	/// Only Worn items are drawn. The result uses the same CardImageObject slot as a card image, so
	/// only one of the two can exist at a time.
	/// </summary>
	public void BuildItemImageAsCard(UserItemData userItemData, ItemData itemData, Transform parentTransform,
		Vector3 size)
	{
		if (CardImageObject == null)
		{
			if (itemData == null || itemData.ItemType != ItemType.Worn)
			{
				return;
			}

			var info = new BuildItemInfo(userItemData, itemData, size, parentTransform, null);
			CardImageObject = PersistentScene.Static.BuildWornSmallCard(info);

			var transforms = CardImageObject.GetComponentsInChildren<Transform>(true);
			foreach (var t in transforms)
			{
				int bit = 1 << t.gameObject.layer;
				if ((bit & CameraForStatUi.camera.cullingMask) != 0)
					continue;

				t.gameObject.layer = parentTransform.gameObject.layer;
			}

			UIHelper.RegisterUIButtonHandler(CardImageObject, gameObject, OnClickScreen, true, false);
		}
	}

	/// <summary>
	/// Clears the shared slot; it behaves the same as DestroyCardImage.
	/// </summary>
	public void DestroyItemImage()
	{
		if (CardImageObject != null)
		{
			Destroy(CardImageObject);
			CardImageObject = null;
		}
	}

	/// <summary>
	/// Rewinds the effect's animation and particles before hiding it, so the next time it is
	/// enabled it starts from the beginning.
	/// </summary>
	public void ResetEffect(GameObject effectObject)
	{
		UIHelper.ResetAnimation(effectObject, false);
		UIHelper.ResetParticles(effectObject);
		UIHelper.EnableGameObject(effectObject, false);
	}

	/// <summary>
	/// Hides every experience row first. Front cards then fill rows from index 0, and back cards
	/// fill rows from index 5. For example, three front cards use rows 0 to 2, rows 3 and 4 stay
	/// hidden, and back cards begin at 5.
	/// </summary>
	private void BuildCardExpInfo(
		List<ExpRewardUserCardInfo> expPrevUserCardInfoList,
		IEnumerable<UserCardDataBattle> frontCards,
		IEnumerable<UserCardDataBattle> backCards)
	{
		foreach(var component in ResultObject.CardExpResultComponent)
		{
			UIHelper.EnableGameObject(component, false);
		}


		if (expPrevUserCardInfoList != null)
		{
			int currentIndex = 0;
			if (frontCards != null)
			{
				foreach (var battleDataUserDeckCard in frontCards)
				{
					// The pre-battle entry is matched by slot. If there is no match, prev is null
					// and the row stays hidden.
					ExpRewardUserCardInfo expBeforeCardInfo = expPrevUserCardInfoList.Find(userCardInfo => battleDataUserDeckCard.Slot == userCardInfo.CardInfo.SlotIndex);

					UserCardInfo prevUserCardInfo = expBeforeCardInfo == null ? null : expBeforeCardInfo.CardInfo;
					// Post-battle data comes from the global card list for the same slot. Both
					// entries must exist for the row to be shown.
					UserCardInfo postUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(battleDataUserDeckCard.Slot);

					CardExpResultComponent component = ResultObject.CardExpResultComponent[currentIndex];
					if (prevUserCardInfo != null && postUserCardInfo != null && component != null)
					{
						UIHelper.EnableGameObject(component, true);
						component.ParentComponent = this;
						component.SetCard(postUserCardInfo, prevUserCardInfo, expBeforeCardInfo.BonusGainExp);
					}
					else
					{
						UIHelper.EnableGameObject(component, false);
					}

					currentIndex++;
				}
			}

			if (backCards != null)
			{
				currentIndex = 5;
				foreach (var battleDataUserDeckCard in backCards)
				{
					ExpRewardUserCardInfo expBeforeCardInfo = expPrevUserCardInfoList.Find(userCardInfo => battleDataUserDeckCard.Slot == userCardInfo.CardInfo.SlotIndex);

					UserCardInfo prevUserCardInfo = expBeforeCardInfo == null ? null :  expBeforeCardInfo.CardInfo;
					UserCardInfo postUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(battleDataUserDeckCard.Slot);

					CardExpResultComponent component = ResultObject.CardExpResultComponent[currentIndex];
					if (prevUserCardInfo != null && postUserCardInfo != null && component != null)
					{
						UIHelper.EnableGameObject(component, true);
						component.ParentComponent = this;
						component.SetCard(postUserCardInfo, prevUserCardInfo, expBeforeCardInfo.BonusGainExp);
					}
					else
					{
						UIHelper.EnableGameObject(component, false);
					}

					currentIndex++;
				}
			}
		}
	}

	/// <summary>
	/// Hides the anchors that OnDestroy shows again when EnableUiOnDestroy is true.
	/// </summary>
	public void DisableDisabledUiAnchors()
	{
		foreach (var uiAnchor in DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, false);
		}
	}

	/// <summary>
	/// Groups of scene objects exposed for assignment in the Unity inspector.
	/// </summary>
	[System.Serializable]
	public class BattleResultContainer
	{
		public GameObject FxPosition;

		public GameObject MoneyPanel;
		public UILabel    MoneyLabel;
		public GameObject EventPointPanel;
		public UILabel    EventPointNameLabel;
		public UILabel    EventPointLabel;
		public GameObject TotalEventPointPanel;
		public UILabel    TotalEventPointNameLabel;
		public UILabel    TotalEventPointLabel;

		/// <summary>
		/// Rows 0 to 4 take front cards and rows from 5 take back cards, as filled by
		/// BuildCardExpInfo.
		/// </summary>
		public CardExpResultComponent[] CardExpResultComponent;
	}

	[System.Serializable]
	public class BattleEliteResultContainer
	{
		public GameObject EliteResultPanel;
		public UILabel    TimeAttackLable;

		/// <summary>
		/// Each panel is left inactive by Awake.
		/// </summary>
		public GameObject[] GradePanels;
	}
	
	[System.Serializable]
	public class BattleWorldBossResultContainer
	{
		public GameObject Root;
		
		public UILabel GetPointLabel;
		public UILabel DailyPointLabel;
		
		public GameObject BuffTemplate;
		public UIGrid BuffGrid;

		
		public UILabel TotalPointLabel;

		public WorldBossSeasonPointInfoComponent PointTemplate;
		public UIGrid PointGrid;

		public Color SeasonPointNormalColor;
		public Color SeasonPointDailyColor;
	}
	
	[System.Serializable]
	public class BattleChallengeResultContainer
	{
		public GameObject ChallengeResultPanel;

		public GameObject MissionResultObject;
		public UILabel[] MissionLabels;
		
		public GameObject ClearRewardObject;
		public GameObject ThumbPosition;
		public Vector3 CardScale;
		public Vector3 ThumbScale;
		public UILabel ItemNameLabel;
		public UILabel ExpLabel;
		public UILabel GoldLabel;
	}

	public void ResetCamera()
	{
	}
}
