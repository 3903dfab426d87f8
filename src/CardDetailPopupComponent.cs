/*
 * Shows one card's details in a popup. It can switch between the card's evolution ranks (Normal,
 * Max, Plus), turn on an optional tilting "holo" motion-portrait view or a Spine animation view,
 * and switch to a rotated full-screen layout whose images are downloaded per rank. Init looks up
 * the card data and copies the user card info. SetCardFlag then decides which ranks are unlocked
 * and picks the starting rank. ChangeRankType updates the rank and view buttons and calls
 * InitCard, which builds or refreshes the card template and fills every label. Update tilts the
 * holo portrait from the slope that OnDrag and OnPress maintain and from accelerometer input.
 * OnDisable destroys the card and resets the state, so the next Init starts clean.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Shared.Helper;
using Time = UnityEngine.Time;

public class CardDetailPopupComponent : MonoBehaviour
{
	/// <summary>
	/// Holds the three looks of one rank button. ChangeRankType shows at most one of them at a
	/// time. Awake registers click handlers only on ButtonOff, so tapping a rank that is already on
	/// or locked does nothing.
	/// </summary>
	[System.Serializable]
	public class ButtonGameObjectContainer
	{
		public GameObject ButtonOn;
		public GameObject ButtonOff;
		public GameObject ButtonLock;
	};

	/// <summary>
	/// Inspector references for the normal detail layout. Awake requires ButtonGameObject to have
	/// at least three entries. RefreshGauge indexes EnhanceGaugeButtons up to the card's maximum
	/// enhance count, so that array must be at least that long.
	/// </summary>
	[System.Serializable]
	public class CardDetailObjectContainer
	{
		public GameObject BackButton;
		public GameObject FullScreenButton;
		public GameObject SelectedEvolveObject;
		public GameObject SelectedEvolveCheckButton;
		public GameObject SelectedEvolveCheckSprite;
		public UILabel SelectedEvolveTextLabel;
		public GameObject CardPanel;
		public GameObject[] CardRarityObject;
		public UILabel CardNameLabel;
		public UILabel CardLevelLabel;
		public UILabel CardLevelMaxLabel;
		public UILabel ExpLabel;
		public UISlider ExpSlider;
		public UILabel CardEnhanceLabel;
		public UILabel EnhanceOverLabel;
		public GameObject EnhanceOverSeperator;
		public GameObject[] EnhanceGaugeButtons;
		public UILabel SkillNameLabel;
		public UILabel SkillDescLabel;
		public UILabel FactionLabel;
		public UILabel StoryLabel;
		public UILabel IllustratorLabel;
		public ButtonGameObjectContainer[] ButtonGameObject;

		public GameObject DescSpriteBack;
		/// <summary>
		/// Added to the story label's scaled height to give this sprite's Y scale in InitCard. The
		/// Front and Offset pairs below work the same way.
		/// </summary>
		public float DescSpriteBackSizeOffset;
		public GameObject DescSpriteFront;
		public float DescSpriteFrontSizeOffset;
		public GameObject DescSpriteOffset;
		public float DescSpriteOffsetSizeOffset;
	}

	/// <summary>
	/// Placement of the card in the normal layout, used by SetCardSize. CardCamera projects the
	/// Spine clip markers into screen space in SetClipAreaForSpine.
	/// </summary>
	[System.Serializable]
	public class SolidCardObjectContainer
	{
		public ViewButton ViewButton;

		public Color ColorNormal;
		public Color Color3D;

		public float CardScale;
		public Vector3 CardPosition;
		public Camera CardCamera;
	}

	/// <summary>
	/// Full-screen layout. ChangeScreenMode hides ObjectNormal and shows ObjectFull, or the
	/// reverse. ButtonGameObject is indexed in step with the three-entry _evolveFlag list in
	/// ChangeRankType, so it must not hold more than three entries.
	/// </summary>
	[System.Serializable]
	public class FullScreenObjectContainer
	{
		public GameObject[] ObjectNormal;
		public GameObject[] ObjectFull;
		public Vector2 CardSizeRate;
		public float CardScale;
		public Vector3 CardPosition;
		public GameObject CardBackPanel;
		public ButtonGameObjectContainer[] ButtonGameObject;
		public ViewButton ViewButton;
		public GameObject BackButton;
	}

	/// <summary>
	/// The current view choice plus the flags that gate it. SetCardFlag sets the SpecialView flags
	/// once per Init. ChangeRankType recomputes Is3DEnable and IsAnimEnable from the resources on
	/// disk. Toggle3DMode and ToggleAnimMode do nothing while their flag is false.
	/// </summary>
	[System.Serializable]
	public class CardViewProp
	{
		public ViewType CurrentViewType;

		public bool SpecialViewShowButton;
		public bool SpecialViewEnable;
		public bool Is3DEnable;
		public bool IsAnimEnable;

		public bool TypeIs(ViewType type)
		{
			return CurrentViewType == type;
		}
	}

	/// <summary>
	/// The holo and animation toggle buttons of one layout. NotEnoughtEvolveSprite is the lock
	/// marker that SetButtonState shows in place of a toggle that is visible but not yet usable.
	/// </summary>
	[System.Serializable]
	public class ViewButton
	{
		public GameObject Root;
		
		public UIButtonController Button3D;
		public UIButtonController ButtonAnim;

		public GameObject NotEnoughtEvolveSprite;

		public GameObject Label3D;
		public GameObject LabelAnim;
	}

	/// <summary>
	/// Values 0 to 2 double as evolution levels. They are cast to CardEvolutionLevel and used as
	/// indexes into _evolveFlag and _fullScreenTexture. None (-1) means no rank has been applied
	/// yet.
	/// </summary>
	private enum ButtonType
	{
		Normal = 0,
		Max = 1,
		Plus = 2,
		Count = 3,
		None = -1,
	}

	public enum ViewType
	{
		Normal = 0,
		Holo = 1,
		Anim = 2,
	}

	public CardDetailObjectContainer CardDetailObjects;
	public SolidCardObjectContainer SolidCardObjects;
	public FullScreenObjectContainer FullScreenObjects;
	
	/// <summary>
	/// The card template built by InitCard. While it is null, the next InitCard builds a new one.
	/// OnDisable destroys it.
	/// </summary>
	private CardTemplateComponent _cardComponent;
	/// <summary>
	/// Parent of the motion portrait character. Update finds it lazily in holo mode, and
	/// SetAdvencedView(false) clears it together with _characterComponent.
	/// </summary>
	private GameObject _motionPortraitRoot;
	private MotionPortraitComponent _characterComponent;
	/// <summary>
	/// Tilt offset added to the forward vector while the card is pressed. OnDrag changes it and
	/// keeps its x/y length within MotionPortrait.ClampBound.
	/// </summary>
	private Vector3 _currentCardSlope;
	
	private bool _cardPressed = false;
	/// <summary>
	/// Time of the last press or release. Update keeps the pressed tilt target for 0.01 s after a
	/// release.
	/// </summary>
	private float _cardPressedTime = 0.0f;
	
	/// <summary>
	/// The rank currently shown. It starts as None, so the first ChangeRankType after Init always
	/// sees a change and builds the card.
	/// </summary>
	private ButtonType _buttonType = ButtonType.None;
	private bool _fullSizeWindow = false;
	/// <summary>
	/// One entry per rank. True means that rank can be viewed. SetCardFlag rewrites all three
	/// entries on each Init.
	/// </summary>
	private List<bool> _evolveFlag = new List<bool>() {false, false, false};
	private ButtonType _startButton = ButtonType.None;

	/// <summary>
	/// Full-screen textures indexed by evolution level. Null means they have not been requested
	/// yet. The load coroutine fills the array and OnDisable drops it.
	/// </summary>
	private Texture[] _fullScreenTexture = null;
	private UserCardInfo _userCardInfo = null;
	private CardData _cardData = null;
	private bool _isUniqueCard = false;
	/// <summary>
	/// The evolve count the player has chosen as the card's image. InitCard compares it with the
	/// rank being viewed to show the check mark.
	/// </summary>
	private int _selectedUserCardEvolveCount = 0;

	private CardViewProp _cardViewProp = new CardViewProp();

	/// <summary>
	/// Tap detection state. A press released within 150 ms counts as a tap in OnPress.
	/// </summary>
	private bool _screenModeChangePressed = false;
	private DateTime _screenModeChangePressedTime = DateTime.Now;
	/// <summary>
	/// Bonus rate from BoostCardManager, appended to the skill text. BuildSkillDescText divides it
	/// by 100.
	/// </summary>
	private int _bonusPoint = 0;

	/// <summary>
	/// Spine animation object created on first use by SetAdvencedView and afterwards only enabled
	/// or disabled.
	/// </summary>
	private GameObject _spineObject;
	public Shader SpineClipShader;

	public bool IsFullSizeWindow
	{
		get { return _fullSizeWindow; }
	}

    #region MonoBehaviour Event

    /// <summary>
    /// If fewer than three rank buttons are assigned, Awake logs an error and returns before
    /// registering any handler, so the whole popup stays unresponsive. Both layouts route to the
    /// same handlers, so they share one rank and view state.
    /// </summary>
    private void Awake()
	{
		// Asks Unity to report accelerometer values relative to the screen orientation; Update
		// reads these values.
		Input.compensateSensors = true;

		if (CardDetailObjects.ButtonGameObject == null
		    || CardDetailObjects.ButtonGameObject.Length < 3)
		{
			DebugWrapper.LogError("UI Error");
			return;
		}
		
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.BackButton, gameObject, OnClickBackButton);
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.FullScreenButton, gameObject, OnClickFullScreen);
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.ButtonGameObject[0].ButtonOff, gameObject, OnClickButtonNormal);
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.ButtonGameObject[1].ButtonOff, gameObject, OnClickButtonMax);
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.ButtonGameObject[2].ButtonOff, gameObject, OnClickButtonPlus);
		UIHelper.RegisterUIButtonHandler(CardDetailObjects.SelectedEvolveCheckButton, gameObject, OnClickButtonSelectEvolveImage);		
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.BackButton, gameObject, OnClickFullScreenClose);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ButtonGameObject[0].ButtonOff, gameObject, OnClickButtonNormal);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ButtonGameObject[1].ButtonOff, gameObject, OnClickButtonMax);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ButtonGameObject[2].ButtonOff, gameObject, OnClickButtonPlus);

		// 카드 표시 변경 버튼
		UIHelper.RegisterUIButtonHandler(SolidCardObjects.ViewButton.Button3D.ButtonEnable, gameObject, OnClickButton3D);
		// The enabled and disabled looks of each toggle call the same handler, because the handler
		// flips the view rather than setting it.
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ViewButton.Button3D.ButtonEnable, gameObject, OnClickButton3D);
		UIHelper.RegisterUIButtonHandler(SolidCardObjects.ViewButton.Button3D.ButtonDisable, gameObject, OnClickButton3D);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ViewButton.Button3D.ButtonDisable, gameObject, OnClickButton3D);
		UIHelper.RegisterUIButtonHandler(SolidCardObjects.ViewButton.ButtonAnim.ButtonEnable, gameObject, OnClickButtonAnim);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ViewButton.ButtonAnim.ButtonEnable, gameObject, OnClickButtonAnim);
		UIHelper.RegisterUIButtonHandler(SolidCardObjects.ViewButton.ButtonAnim.ButtonDisable, gameObject, OnClickButtonAnim);
		UIHelper.RegisterUIButtonHandler(FullScreenObjects.ViewButton.ButtonAnim.ButtonDisable, gameObject, OnClickButtonAnim);
	}

	/// <summary>
	/// Runs only in holo view. It eases the character's rotation toward straight ahead, or toward
	/// forward plus _currentCardSlope while pressed. The rate is 3 normally and 10 while pressed.
	/// For example, at deltaTime 0.016 with rate 3, each frame moves 4.8% of the remaining angle.
	/// It also feeds a morph force from the rotation speed and from accelerometer changes.
	/// </summary>
	void Update()
	{
		float curTime = Time.time;
		float deltaTime = Time.deltaTime;
		
		Vector3 targetDirection = Vector3.forward;
		float targetTime = 3.0f;

		if (_cardViewProp.TypeIs(ViewType.Holo))
		{
			if (_cardPressed || curTime < _cardPressedTime + 0.01f)
			{
				targetDirection += _currentCardSlope;
				targetDirection.Normalize();
				targetTime = 10.0f;
			}

			var targetQuaternion = Quaternion.FromToRotation(Vector3.forward, targetDirection);

			// The character component and its parent root are fetched lazily because the portrait
			// is created asynchronously by SetAdvencedView. On the frame the root is found, no
			// rotation is applied yet; rotation starts on the next frame.
			if (_characterComponent == null)
			{
				_characterComponent = _cardComponent.CharacterMotionPortraitComponent;
			}
			if (_motionPortraitRoot == null)
			{
				if (_characterComponent != null)
				{
					_motionPortraitRoot = _characterComponent.transform.parent.gameObject;
				}
			}
			else
			{
				// Captured before Rotate so that the velocity below measures the change in the
				// character's forward vector across this frame's Rotate call.
				Vector3 oldForward = (_characterComponent.transform.localRotation * Vector3.forward);

				PortraitRootComponent root = _motionPortraitRoot.GetComponent<PortraitRootComponent>();
				if (root != null)
				{
					root.Rotate(Quaternion.Lerp(_characterComponent.transform.localRotation, targetQuaternion, deltaTime * targetTime));

					// When all three rotation components are below 0.0001, the rotation is snapped
					// to identity so the easing settles exactly instead of creeping forever.
					if (Mathf.Abs(_characterComponent.transform.localRotation.x) < 0.0001f)
					{
						if (Mathf.Abs(_characterComponent.transform.localRotation.y) < 0.0001f)
						{
							if (Mathf.Abs(_characterComponent.transform.localRotation.z) < 0.0001f)
							{
								_characterComponent.transform.localRotation = Quaternion.identity;
							}
						}
					}

					// While the card is released, the force equals the root's constant times the
					// frame's change in forward direction divided by deltaTime, so the portrait
					// reacts to its own swing.
					if (_characterComponent != null && !_cardPressed)
					{
						Vector3 forward = _characterComponent.transform.localRotation * Vector3.forward;
						Vector3 velocity = forward - oldForward;

						_characterComponent.MorphExternalForce = root.MorphExternalForceConstant * velocity / deltaTime;
					}

					if (_characterComponent != null)
					{
						Vector3 input = Vector3.zero;
						// Starting at 1 pairs each accelerometer event with the one before it.
						// With zero or one event this frame, the input stays zero. The summed
						// change is clamped to unit length and applied only above 0.3.
						for (int i = 1; i < Input.accelerationEventCount; ++i)
						{
							input += Input.accelerationEvents[i].acceleration - Input.accelerationEvents[i - 1].acceleration;
						}
						if (input.magnitude > 1)
						{
							input = input.normalized;
						}

						if (input.magnitude > 0.3f)
						{
							_characterComponent.MorphExternalForce += input * MotionPortrait.AccConst;
						}
					}
				}
			}
		}
	}

    #endregion


	#region Public Framework Method

	/// <summary>
	/// Must run with a card whose number exists in CardDataManager. Otherwise an error popup is
	/// shown and no card is built. Runs the stretch setup first so the full-screen panel has its
	/// laid-out size before any card is placed.
	/// </summary>
	public void Init(UserCardInfo cardInfo)
	{
		// UIManualStretch 일괄 초기화 및 갱신.
		UIManualStretch[] cardBackPanelStretches = FullScreenObjects.CardBackPanel.GetComponentsInChildren<UIManualStretch>(true);
		foreach (var stretch in cardBackPanelStretches)
		{
			stretch.Initialize(reprocessFlag: false);
			stretch.ProcessStretch();
		}

		DebugWrapper.Log("CardDetail Open : " + cardInfo.CardNumber);

		// Applies the layout for the current mode without refreshing, because a refresh calls
		// InitCard, which needs _cardData, and _cardData is not loaded until the next lines.
		ChangeScreenMode(_fullSizeWindow, false);

		// Works on the result of GetClone. InitCard later overwrites EvolveCount on this copy for
		// whichever rank is viewed, and OnClickButtonSelectEvolveImage compares it with the entry
		// still held in UserCardInfoList.
		_userCardInfo = cardInfo.GetClone();
		_cardData = PersistentScene.Static.CardDataManager.GetCardData(_userCardInfo.CardNumber);
		if (_cardData == null)
		{
			DebugWrapper.LogError("CardInfo / CardData does not exist!");
			PersistentScene.Static.ShowErrorPopup("NONONONONONO");
			return;
		}
		
		_isUniqueCard = (_cardData.IsUnique() == true);

		// Captured before SelectedEvolveOffset is zeroed on the working copy.
		_selectedUserCardEvolveCount = _userCardInfo.GetSelectedEvolveCount(_cardData);
		_userCardInfo.SelectedEvolveOffset = 0;

		// Choosing an image rank is offered only for non-unique cards with a positive slot index.
		bool showSelectedEvolve = (_isUniqueCard == false && _userCardInfo.SlotIndex > 0);
		UIHelper.EnableGameObject(CardDetailObjects.SelectedEvolveObject, showSelectedEvolve);

		_bonusPoint = PersistentScene.Static.BoostCardManager.GetPointBonusRate(
			_cardData.Number,
			PersistentScene.Static.CommonDataManager.CommonTableData);

		// 초기화
		_cardViewProp.CurrentViewType = ViewType.Normal;

		UIHelper.EnableGameObject(SolidCardObjects.ViewButton.NotEnoughtEvolveSprite, false);
		UIHelper.EnableGameObject(FullScreenObjects.ViewButton.NotEnoughtEvolveSprite, false);

		// SetCardFlag returns the starting rank, and ChangeRankType then builds the card for it
		// because _buttonType is still None.
		ChangeRankType(SetCardFlag());
	}

	#endregion

	private void Start()
	{}


	#region Frameworks

	/// <summary>
	/// Both counts are clamped to maxGauge. Every slot is hidden first, then the first maxGauge
	/// slots are shown. For example, with current 2, result 4 and max 5: slots 0 and 1 are enabled
	/// and steady, slots 2 and 3 are enabled and flashing, slot 4 is disabled, and any further
	/// slots stay hidden.
	/// </summary>
	private void RefreshGauge(int currentGauge, int resultGauge, int maxGauge, int currentOverCount, bool flashOverGauge = false)
	{
		currentGauge = Math.Min(currentGauge, maxGauge);
		resultGauge = Math.Min(resultGauge, maxGauge);

		foreach (var gaugeObject in CardDetailObjects.EnhanceGaugeButtons)
		{
			UIHelper.EnableGameObject(gaugeObject, false);
		}

		for (var i = 0; i < maxGauge; ++i)
		{
			var gaugeObject = CardDetailObjects.EnhanceGaugeButtons[i];
			UIHelper.EnableGameObject(gaugeObject, true);

			var button = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);
			if (button != null)
			{
				if (i < currentGauge)
				{
					// Type.1
					button.SetButtonEnable(true);
					button.SetFlash(false, true);
				}
				else if (i < resultGauge)
				{
					// Type.2
					button.SetButtonEnable(true);
					button.SetFlash(true, true);
				}
				else if (i < maxGauge)
				{
					// Type.3
					button.SetButtonEnable(false);
					button.SetFlash(false, true);
				}
				else
				{
					// Type.4
					UIHelper.EnableGameObject(button.gameObject, false);
				}
			}
		}

		// The over marker is always the last slot of the array, not slot maxGauge-1. It is used
		// only when there is an over count or a flash request and the result has not filled the
		// gauge.
		var useOver = ((flashOverGauge || currentOverCount > 0) && (maxGauge != resultGauge));
		if (useOver)
		{
			var slot = CardDetailObjects.EnhanceGaugeButtons[CardDetailObjects.EnhanceGaugeButtons.Length - 1];
			var button = UIHelper.GetComponentBySubGameObject<UIButtonController>(slot);
			if (button != null)
			{
				button.SetButtonEnable(resultGauge == maxGauge);
				button.SetFlash(flashOverGauge, false);
			}
		}

	}

	/// <summary>
	/// Looks for the holo texture of one evolution level. It builds the small-card asset name,
	/// swaps "N." for "C." and checks that the file exists. A null or empty asset key returns
	/// false.
	/// </summary>
	public static bool Have3DResources(CardData cardData, CardEvolutionLevel evolutionLevel)
	{
		var assetKey = PersistentScene.GetCardAssetbundleName(CardMaterialSizeType.Small, cardData.ImageIndex, evolutionLevel, CardChannelType.Original);

		if (!string.IsNullOrEmpty(assetKey))
		{
			string filename = assetKey.Replace("N.", "C.");
			return File.Exists(filename);
		}
		
		return false;
	}
	
	/// <summary>
	/// Resets everything Init and InitCard set up. Dropping the textures makes the next full-screen
	/// open download them again. Destroying the card makes the next InitCard build a new one.
	/// Resetting _buttonType to None forces the first ChangeRankType to rebuild. The screen
	/// rotation lock taken by the full-screen mode is released.
	/// </summary>
	private void OnDisable()
	{
		DebugWrapper.Log("Closing CardDetailPopup");
		
		ClearFullScreenCardImage();
		
		if (_cardComponent != null)
		{
			GameObject.Destroy(_cardComponent.gameObject);
		}
		_cardComponent = null;
		
		_cardData = null;
		_userCardInfo = null;

		_buttonType = ButtonType.None;

		PersistentScene.Static.FixScreenRotation = false;
	}

	public bool IsPopupOn()
	{
		// True only while this object and all its parents are active.
		return gameObject.activeInHierarchy;
	}

	public void Close()
	{
		// Deactivating the object triggers OnDisable, which does the cleanup.
		OnClickBackButton();
	}
	
	public void CloseFullSizeWindow()
	{
		ChangeScreenMode(false);
	}

	#endregion
	
	#region Event

	private void OnClickBackButton()
	{
		gameObject.SetActive(false);
	}
	
	private void OnClickFullScreen()
	{
		// The mode switch waits for the textures. If they are already cached, the callback runs at
		// once.
		StartLoadFullScreenCardImageFromWeb(() =>
		{
			ChangeScreenMode(true);
		});
	}
	
	private void OnClickFullScreenClose()
	{
		CloseFullSizeWindow();
	}
	
	private void OnClickButtonNormal()
	{
		// Rank changes are ignored while the card's materials are still loading in the normal
		// layout; see CheckProcessExist.
		if (CheckProcessExist() == true)
			return;		

		ChangeRankType(ButtonType.Normal);
	}
	
	private void OnClickButtonMax()
	{
		if (CheckProcessExist() == true)
			return;		

		ChangeRankType(ButtonType.Max);
	}
	
	private void OnClickButtonPlus()
	{
		if (CheckProcessExist() == true)
			return;		

		ChangeRankType(ButtonType.Plus);
	}

	/// <summary>
	/// Scans both UI roots, inactive children included, and refreshes every card and thumbnail
	/// template bound to the given slot, so other screens show the newly chosen image.
	/// </summary>
	private void RefreshAllCardTemplate(int slotIndex)
	{
		var rootList = new List<GameObject>();
		if (PersistentScene.Static.UIRoot != null)
			rootList.Add(PersistentScene.Static.UIRoot.gameObject);
		if (PersistentScene.Static.PersistentUiRoot != null)
			rootList.Add(PersistentScene.Static.PersistentUiRoot.gameObject);

		foreach (var uiRoot in rootList)
		{
			var cardComponents = uiRoot.GetComponentsInChildren<CardTemplateComponent>(true);
			foreach (var cardComponent in cardComponents)
			{
				if (cardComponent.UserCardInfo.SlotIndex == slotIndex)
				{
					cardComponent.Refresh();
				}
			}

			var thumbnailComponents = uiRoot.GetComponentsInChildren<ThumbnailTemplateComponent>(true);
			foreach (var thumbnailComponent in thumbnailComponents)
			{
				if (thumbnailComponent.UserCardInfo.SlotIndex == slotIndex)
				{
					thumbnailComponent.Refresh();
				}
			}
		}
	}

	/// <summary>
	/// Sends a request to make the rank being viewed the card's displayed image. Unique cards, a
	/// slot missing from UserCardInfoList, and a rank that is already selected end silently.
	/// </summary>
	private void OnClickButtonSelectEvolveImage()
	{
		// 유니크 카드 처리
		if (_isUniqueCard == true)
			return;

		// 강화는 가능하나 진화는 제한이 필요
		var currentUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(_userCardInfo.SlotIndex);
		if (currentUserCardInfo == null)
			return;

		// 이미 선택한 상태
		if (_userCardInfo.GetSelectedEvolveCount(_cardData) == currentUserCardInfo.GetSelectedEvolveCount(_cardData))
			return;

		// A rank above the card's real evolve count can be viewed but not selected.
		if (_userCardInfo.EvolveCount > currentUserCardInfo.EvolveCount)
		{
			string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_DETAIL_EVOLVE_CANNOT_SELECT_EVOLVE_LEVEL);
			PersistentScene.Static.ShowErrorPopup(message);
			return;
		}

		// The offset is the viewed rank minus the real evolve count, so it is zero or negative
		// here. For example, a card evolved to 2 viewed at Normal gives -2.
		var request = new Shared.CardSelectEvolve.Request()
		{
			CardIndex = _userCardInfo.SlotIndex,
			SelectedEvolveOffset = _userCardInfo.EvolveCount - currentUserCardInfo.EvolveCount
		};

		PersistentScene.RequestToServer<Shared.CardSelectEvolve.Request, Shared.CardSelectEvolve.Response>(request,
			(response) =>
			{
				// On success the cached list entry is replaced with the server's copy, the check
				// mark follows the new selection, and a confirmation is shown through the error
				// popup.
				_selectedUserCardEvolveCount = response.UserCardInfo.GetSelectedEvolveCount(_cardData);

				PersistentScene.Static.UserCardInfoList.UpdateInfo(response.UserCardInfo);				
				UIHelper.EnableGameObject(CardDetailObjects.SelectedEvolveCheckSprite, (_userCardInfo.EvolveCount == _selectedUserCardEvolveCount));

				if (_userCardInfo.SlotIndex > 0)
				{
					// 메인화면과 덱설정화면의 카드정보 갱신
					RefreshAllCardTemplate(_userCardInfo.SlotIndex);
				}

				string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_DETAIL_EVOLVE_COMPLETE_IMAGE_CHANGE);
				PersistentScene.Static.ShowErrorPopup(message);
			}
		);
	}
	
	private void OnClickButton3D()
	{
		if (CheckProcessExist() == true)
			return;		

		Toggle3DMode();
	}

	private void OnClickButtonAnim()
	{
		if (CheckProcessExist() == true)
			return;		

		ToggleAnimMode();
	}
	
	/// <summary>
	/// Press handler for the card collider. In holo view it records the press state and time and
	/// seeds the slope from the root's current tilt. On release, a press shorter than 150 ms counts
	/// as a tap.
	/// </summary>
	private void OnPress(bool pressed)
	{
		if (_cardViewProp.TypeIs(ViewType.Holo))
		{
			_cardPressed = pressed;
			_cardPressedTime = Time.time;
			if (_characterComponent != null)
			{
				_currentCardSlope = _motionPortraitRoot.transform.localRotation * Vector3.forward;
			}
		}

		if (pressed == true)
		{
			_screenModeChangePressed = true;
			_screenModeChangePressedTime = DateTime.Now;
		}
		else
		{
			if (_screenModeChangePressed == true)
			{
				// 누른 시간이 0.15초 미만
				if ((DateTime.Now - _screenModeChangePressedTime).TotalMilliseconds < 150f)
				{
					// 애니메이션 카드는 클릭시 동작을 시킨다.
					if (_cardViewProp.TypeIs(ViewType.Anim) && _spineObject)
					{
						CustomSkeletonAnimation spineController = _spineObject.GetComponent<CustomSkeletonAnimation>();
						Spine.TrackEntry currentTrackEntry = spineController.state.GetCurrent(0);

						if (currentTrackEntry != null && currentTrackEntry.Animation.Name == "action")
							return;

						spineController.state.SetAnimation(0, "action", false);
						spineController.state.AddAnimation(0, "normal", true, 0f);
					}
				}
			}
			
			_screenModeChangePressed = false;
		}
	}
	
	/// <summary>
	/// Each pixel of drag moves the slope by 0.005 in the opposite direction; a 100-pixel drag
	/// right lowers x by 0.5. In full screen the card is turned a quarter turn in SetCardSize, so
	/// the axes are swapped there.
	/// </summary>
	private void OnDrag(Vector2 delta)
	{
		var clampBoundSquare = MotionPortrait.ClampBound * MotionPortrait.ClampBound; 

		float speed = 0.005f;
		
		float dx = 0.0f;
		float dy = 0.0f;

		if (_fullSizeWindow == true)
		{
			dx = delta.y;
			dy = -delta.x;
		}
		else
		{
			dx = delta.x;
			dy = delta.y;
		}

		_currentCardSlope += -(new Vector3(dx * speed, dy * speed));
		
		// If the x/y length exceeds ClampBound, x/y are scaled back to exactly ClampBound and z is
		// set to 1.
		if (_currentCardSlope.x * _currentCardSlope.x + _currentCardSlope.y * _currentCardSlope.y > clampBoundSquare)
		{
			Vector3 adjusted = new Vector3(_currentCardSlope.x, _currentCardSlope.y, 0.0f);
			adjusted.Normalize();
			_currentCardSlope = adjusted * MotionPortrait.ClampBound;
			_currentCardSlope.z = 1.0f;
		}		
	}

	#endregion

	#region Frameworks

	/// <summary>
	/// Decides which ranks may be viewed and whether a special view is offered, then returns the
	/// starting rank. Unique cards unlock only Normal, and their special view is enabled whenever
	/// any holo collection bit is set. Non-unique cards unlock Max and Plus from collection bits,
	/// and their special view additionally needs the MaxHoloPlus bit.
	/// </summary>
	private ButtonType SetCardFlag()
	{
		_cardViewProp.SpecialViewShowButton = false;
		_cardViewProp.SpecialViewEnable = false;

		if (_isUniqueCard == true)
		{
			if (_userCardInfo.SpeicialView == true)
			{
				_cardViewProp.SpecialViewShowButton = (PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.Holo) ||
				                                       PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHolo) ||
				                                       PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHoloPlus));

				if (_isUniqueCard == true)
				{
					_cardViewProp.SpecialViewEnable = _cardViewProp.SpecialViewShowButton;
				}
				else
				{
					_cardViewProp.SpecialViewEnable = PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHoloPlus);
				}
			}
			
			_evolveFlag[0] = true;
			_evolveFlag[1] = false;
			_evolveFlag[2] = false;
		}
		else
		{
			if (_userCardInfo.SpeicialView == true)
			{
				_cardViewProp.SpecialViewShowButton = (PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.Holo)
				                                       || PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHolo)
				                                       || PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHoloPlus));

				if (_isUniqueCard == true)
				{
					_cardViewProp.SpecialViewEnable = _cardViewProp.SpecialViewShowButton;
				}
				else
				{
					_cardViewProp.SpecialViewEnable = PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHoloPlus);
				}
			}
			
			_evolveFlag[0] = true;
			_evolveFlag[1] = (PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHolo)
			                  || PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.Max));
			_evolveFlag[2] = (PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxHoloPlus)
			                  || PersistentScene.Static.CardCollectionBitmap.IsSet(_cardData.Number, CardCollectionBitmapInfo.BitType.MaxPlus));
		}

		// Unique cards return None, which ChangeRankType clamps to Normal. Otherwise the card's
		// own evolve count is unlocked and returned when it lies in 0 to 2. Anything else falls
		// back to the first unlocked rank, which is Normal because _evolveFlag[0] was just set.
		if (_isUniqueCard == true)
		{
			return ButtonType.None;
		}
		else
		{
			if (_userCardInfo.EvolveCount >= 0 && _userCardInfo.EvolveCount < _evolveFlag.Count)
			{
				_evolveFlag[_userCardInfo.EvolveCount] = true;
				return (ButtonType)_userCardInfo.EvolveCount;
			}
			else
			{
				return GetButtonStartType();
			}
		}
	}
	
	/// <summary>
	/// Returns the first unlocked rank, or None if no rank is unlocked.
	/// </summary>
	private ButtonType GetButtonStartType()
	{
		if (_evolveFlag != null)
		{
			for (int i = 0; i < _evolveFlag.Count; ++i)
			{
				if (_evolveFlag[i])
				{
					return (ButtonType)i;
				}
			}
		}
		
		return ButtonType.None;
	}

	/// <summary>
	/// True means input should wait: a card exists, the normal layout is showing, and its materials
	/// have not finished loading. The full-screen layout never blocks.
	/// </summary>
	private bool CheckProcessExist()
	{
		if( _cardComponent == null )
			return false;

		if( _fullSizeWindow == true )
			return false;

		return !_cardComponent.CardMaterialLoaded;
	}

	/// <summary>
	/// Clamps the request to ranks the card has: cards of rarity 7 have only Normal. For example,
	/// None becomes 0, and Plus on a card with EvolveCount 1 becomes 1. Locked ranks show the lock
	/// only if the card has that rank at all.
	/// </summary>
	private void ChangeRankType(ButtonType buttonType)
	{
		var originFlag = true;
		var equipMaxCount = _cardData.EvolveCount;

		// 최고 등급 스타덤은 별도 처리
		if (_cardData.Rarity == 7)
		{
			equipMaxCount = (int) ButtonType.Normal;
		}

		var targetRank = (int) Math.Max(Math.Min((int) buttonType, equipMaxCount), 0);

		for (var i = 0; i < CardDetailObjects.ButtonGameObject.Length; ++i)
		{
			var availableRank = (equipMaxCount >= i);
			var evolveRankFlag = (_evolveFlag[i] == originFlag);
			var buttonOb = CardDetailObjects.ButtonGameObject[i];
			if (evolveRankFlag == false)
			{
				UIHelper.EnableGameObject(buttonOb.ButtonLock, availableRank);
				UIHelper.EnableGameObject(buttonOb.ButtonOn, false);
				UIHelper.EnableGameObject(buttonOb.ButtonOff, false);
			}
			else
			{
				if (targetRank == i)
				{
					UIHelper.EnableGameObject(buttonOb.ButtonOn, availableRank);
					UIHelper.EnableGameObject(buttonOb.ButtonOff, false);
				}
				else
				{
					UIHelper.EnableGameObject(buttonOb.ButtonOff, availableRank);
					UIHelper.EnableGameObject(buttonOb.ButtonOn, false);
				}

				UIHelper.EnableGameObject(buttonOb.ButtonLock, false);
			}
		}

		for (var i = 0; i < FullScreenObjects.ButtonGameObject.Length; ++i)
		{
			var availableRank = (equipMaxCount >= i);
			var evolveRankFlag = (_evolveFlag[i] == originFlag);
			var buttonOb = FullScreenObjects.ButtonGameObject[i];
			if (evolveRankFlag == false)
			{
				UIHelper.EnableGameObject(buttonOb.ButtonLock, availableRank);
				UIHelper.EnableGameObject(buttonOb.ButtonOn, false);
				UIHelper.EnableGameObject(buttonOb.ButtonOff, false);
			}
			else
			{
				if (targetRank == i)
				{
					UIHelper.EnableGameObject(buttonOb.ButtonOn, availableRank);
					UIHelper.EnableGameObject(buttonOb.ButtonOff, false);
				}
				else
				{
					UIHelper.EnableGameObject(buttonOb.ButtonOff, availableRank);
					UIHelper.EnableGameObject(buttonOb.ButtonOn, false);
				}
				
				UIHelper.EnableGameObject(buttonOb.ButtonLock, false);
			}
		}

		_cardViewProp.Is3DEnable = false;
		_cardViewProp.IsAnimEnable = false;

		// The hold checks use the requested buttonType before clamping. Non-unique cards can use
		// their special view only while Plus is requested.
		if (_cardViewProp.SpecialViewShowButton)
		{
			switch (_cardData.SpecialViewType)
			{
			case SpecialViewType.Dim:
				_cardViewProp.Is3DEnable = Have3DResources(_cardData, CardEvolutionLevel.Chaos);
				var hold = (_cardViewProp.SpecialViewEnable == originFlag);
				if (!_cardData.IsUnique())
				{
					hold = (hold && buttonType == ButtonType.Plus);
				}

				if (_cardViewProp.Is3DEnable)
				{
					SetButtonState(ViewType.Holo, true, hold);
				}
				break;
			case SpecialViewType.Anim:
				_cardViewProp.IsAnimEnable = HaveSpineResources(_cardData.ImageIndex.ToString(CultureInfo.InvariantCulture));	
				var isHold = (_cardViewProp.SpecialViewEnable == originFlag);
				if (!_cardData.IsUnique())
				{
					isHold = (isHold && buttonType == ButtonType.Plus);
				}
				if (_cardViewProp.IsAnimEnable)
				{
					SetButtonState(ViewType.Anim, true, isHold);
				}
				break;
			default:
				break;
			}
		}

		// Without holo or animation resources, all view toggles are hidden.
		if (_cardViewProp.Is3DEnable == false && _cardViewProp.IsAnimEnable == false)
		{
			SetButtonState(ViewType.Normal, false, false);
		}

		buttonType = (ButtonType) targetRank;
		// The card is rebuilt only when the clamped rank changes. Holo needs resources for that
		// rank's level. The animation view also needs Plus on non-unique cards.
		if (_buttonType != buttonType)
		{
			_buttonType = buttonType;

			var need3DRefresh = false;

			switch (_cardViewProp.CurrentViewType)
			{
			case ViewType.Holo:
				need3DRefresh = Have3DResources(_cardData, (CardEvolutionLevel) _buttonType);
				break;
			case ViewType.Anim:
				need3DRefresh = HaveSpineResources(_cardData.ImageIndex.ToString(CultureInfo.InvariantCulture));
				if (!_cardData.IsUnique())
				{
					need3DRefresh = (need3DRefresh && _buttonType == ButtonType.Plus);
				}
				break;
			}

			InitCard(need3DRefresh, _fullSizeWindow);
		}

		var currentUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(_userCardInfo.SlotIndex);
		if (currentUserCardInfo != null)
		{
			// The image-select label is grayed when the viewed rank is above the real evolve
			// count, matching the refusal in OnClickButtonSelectEvolveImage.
			if (_userCardInfo.EvolveCount > currentUserCardInfo.EvolveCount)
			{
				UIHelper.SetUiWidgetColor(CardDetailObjects.SelectedEvolveTextLabel, Color.gray);
			}
			else
			{
				UIHelper.SetUiWidgetColor(CardDetailObjects.SelectedEvolveTextLabel, Color.white);
			}
		}
	}

	/// <summary>
	/// Shows one kind of view toggle across both layouts and hides the other; the default case
	/// hides both kinds. With turnOn, each toggle's on look tracks whether the current view
	/// matches. Without turnOn, the lock sprite replaces the buttons and the labels stay visible.
	/// With showButtons false, the lock sprite is left as it was.
	/// </summary>
	public void SetButtonState(ViewType viewType, bool showButtons, bool turnOn)
	{
		switch(viewType)
		{
			case ViewType.Holo:
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Button3D, showButtons);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Button3D, showButtons);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Label3D, showButtons);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Label3D, showButtons);

				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.ButtonAnim, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.ButtonAnim, false);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.LabelAnim, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.LabelAnim, false);

			break;
			case ViewType.Anim:
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.ButtonAnim, showButtons);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.ButtonAnim, showButtons);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.LabelAnim, showButtons);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.LabelAnim, showButtons);

				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Label3D, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Label3D, false);
				break;
			default:
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Label3D, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Label3D, false);

				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.ButtonAnim, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.ButtonAnim, false);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.LabelAnim, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.LabelAnim, false);
				break;
		}

		// 표시가 될 경우와 잠금이 걸릴 경우
		if (showButtons)
		{
			if (turnOn)
			{
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.NotEnoughtEvolveSprite, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.NotEnoughtEvolveSprite, false);

				// 버튼 On / Off
				SolidCardObjects.ViewButton.Button3D.SetButtonEnable(_cardViewProp.CurrentViewType == viewType);
				SolidCardObjects.ViewButton.ButtonAnim.SetButtonEnable(_cardViewProp.CurrentViewType == viewType);
				FullScreenObjects.ViewButton.Button3D.SetButtonEnable(_cardViewProp.CurrentViewType == viewType);
				FullScreenObjects.ViewButton.ButtonAnim.SetButtonEnable(_cardViewProp.CurrentViewType == viewType);
			}
			else
			{
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.NotEnoughtEvolveSprite, true);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.NotEnoughtEvolveSprite, true);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(SolidCardObjects.ViewButton.ButtonAnim, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.Button3D, false);
				UIHelper.EnableGameObject(FullScreenObjects.ViewButton.ButtonAnim, false);
			}
		}
	}

	/// <summary>
	/// Flips between Normal and Holo; from the animation view it goes to Holo.
	/// </summary>
	private void Toggle3DMode()
	{
		if (_cardViewProp.Is3DEnable == false)
		{
			return;
		}

		_cardViewProp.CurrentViewType = _cardViewProp.TypeIs(ViewType.Holo) ? ViewType.Normal : ViewType.Holo;

		Refresh3DMode();
	}

	/// <summary>
	/// The advanced view is drawn only when Holo is selected, resources exist for the current rank,
	/// and the card is unique or shows Plus. The toggles stay visible for any card with a special
	/// view type.
	/// </summary>
	private void Refresh3DMode()
	{
		var originFlag = (_cardViewProp.TypeIs(ViewType.Holo));

		var available = Have3DResources(_cardData, (CardEvolutionLevel) _buttonType);

		var hold = true;
		if (!_cardData.IsUnique())
		{
			hold = (hold && _buttonType == ButtonType.Plus);
		}
		SetButtonState(ViewType.Holo, _cardData.SpecialViewType != SpecialViewType.None, hold);

		InitCard(originFlag && available && hold, _fullSizeWindow);
	}

	/// <summary>
	/// Builds the card template if none exists, otherwise re-applies the card data for the current
	/// rank. Then it places the card and fills the skill, level, enhance, story, rarity and
	/// experience displays. allowAdvencedView turns the holo or Spine portrait on or off.
	/// </summary>
	private void InitCard(bool allowAdvencedView, bool isFullScreen)
	{
		var newFlag = false;
		if (_cardComponent == null)
		{
			// EvolveCount is set to the viewed rank before building, so a new card is built at
			// that rank.
			if (!_isUniqueCard)
			{
				_userCardInfo.EvolveCount = (int)_buttonType;
				UIHelper.EnableGameObject(CardDetailObjects.SelectedEvolveCheckSprite, (_userCardInfo.EvolveCount == _selectedUserCardEvolveCount));
			}

			var buildInfoSmall = new BuildCardInfo(_userCardInfo, _cardData, Vector3.one, CardDetailObjects.CardPanel.transform)
				{ BoostValueShowType = BoostValueShowType.Flash};
			
			var cardSmallObject = PersistentScene.Static.BuildCardSmallImage(buildInfoSmall);
			_cardComponent = cardSmallObject.GetComponent<CardTemplateComponent>();
			newFlag = true;
		}

		if (_cardComponent != null)
		{
			_cardComponent.SizeType = CardMaterialSizeType.Small;
			_cardComponent.UseCustomCardTexture = false;
			var level = (CardEvolutionLevel)_buttonType;

			// A card just built at Normal already has the right data, so only reused cards or
			// non-Normal ranks get SetCardData and Refresh.
			if (!newFlag || level != CardEvolutionLevel.Normal)
			{
				if (!_isUniqueCard)
				{
					_userCardInfo.EvolveCount = (int)_buttonType;
					UIHelper.EnableGameObject(CardDetailObjects.SelectedEvolveCheckSprite, (_userCardInfo.EvolveCount == _selectedUserCardEvolveCount));
				}

				_cardComponent.SetCardData(_userCardInfo, _cardData, boostCheckType: BoostCheckType.CheckPersistent, boostValueShowType: BoostValueShowType.Flash);
				_cardComponent.Refresh();
			}

			_cardComponent.Use3DStatUi(true);
			UIHelper.ChangeLayerRecursive(_cardComponent.gameObject, LayerMask.NameToLayer("Water"));
			SetAdvencedView(allowAdvencedView);
			SetCardSize(isFullScreen);
		}

		// 스킬 설명
		var mixCardData = new MixCardData(_userCardInfo, _cardData, BoostCheckType.CheckPersistent);
		string skillName;
		string skillDescription;

		// Without skill data, the "none" skill name is used and BuildSkillDescText(null) gives the
		// "none" text, plus the bonus line if there is one.
		var skillData = PersistentScene.Static.SkillDataManager.GetData(_cardData.SkillIndex, _cardData.SkillLevel);
		if (skillData != null)
		{
			skillName = skillData.NameKor;
			skillDescription = BuildSkillDescText(skillData, mixCardData, _bonusPoint, roleFix: false, enablePoint: true, lineSeparate: false);
		}
		else
		{
			skillName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_NAME_NONE);
			skillDescription = BuildSkillDescText(null, mixCardData, _bonusPoint, roleFix: false, enablePoint: true, lineSeparate: false);
		}

		UIHelper.SetUiLabelText(CardDetailObjects.CardNameLabel, _cardData.GetFullName());
		UIHelper.SetUiLabelText(CardDetailObjects.CardLevelLabel, _userCardInfo.Level);
		UIHelper.SetUiLabelText(CardDetailObjects.CardLevelMaxLabel, _cardData.GetMaxLevel(_userCardInfo.EvolveCount));

		UIHelper.SetUiLabelText(CardDetailObjects.SkillNameLabel, skillName);
		UIHelper.SetUiLabelText(CardDetailObjects.SkillDescLabel, skillDescription);
		UIHelper.SetUiLabelText(CardDetailObjects.FactionLabel, CardDataManager.GetCardFactionName(_cardData.Faction));
		UIHelper.SetUiLabelText(CardDetailObjects.IllustratorLabel, _cardData.Illustrator);

		// The gauge size includes the over-enhancements. For example, EnhanceCount 3, base 5 and
		// over 2 gives 7 slots and the label "3 / 7"; without over it reads "3 / 5".
		var maxEnhanceCount = _cardData.EnhanceCount + _userCardInfo.EnhanceOverCount;
		RefreshGauge(_userCardInfo.EnhanceCount, _userCardInfo.EnhanceCount, maxEnhanceCount, _userCardInfo.EnhanceOverCount, false);



		var useOver = (_userCardInfo.EnhanceOverCount > 0);
		UIHelper.EnableGameObject(CardDetailObjects.EnhanceOverSeperator, useOver);
		UIHelper.EnableGameObject(CardDetailObjects.EnhanceOverLabel, useOver);
		if (useOver)
		{
			UIHelper.SetUiLabelText(CardDetailObjects.CardEnhanceLabel, (string.Format("{0} / {1}", _userCardInfo.EnhanceCount, maxEnhanceCount)));

			UIHelper.ConcateUiLabelPosition(CardDetailObjects.EnhanceOverLabel, 2.0f, CardDetailObjects.CardEnhanceLabel);
		}
		else
		{
			UIHelper.SetUiLabelText(CardDetailObjects.CardEnhanceLabel, (string.Format("{0} / {1}", _userCardInfo.EnhanceCount, _cardData.EnhanceCount)));
		}


		UIHelper.SetUiLabelText(CardDetailObjects.StoryLabel, _cardData.CardDesc.Trim());
		// The backing sprites are scaled to the story label's rendered height plus each sprite's
		// inspector offset, so they grow with the text.
		var descHeight = (CardDetailObjects.StoryLabel.relativeSize.y * CardDetailObjects.StoryLabel.transform.localScale.y);
		CardDetailObjects.DescSpriteBack.transform.localScale = new Vector3(CardDetailObjects.DescSpriteBack.transform.localScale.x, descHeight + CardDetailObjects.DescSpriteBackSizeOffset, CardDetailObjects.DescSpriteBack.transform.localScale.z);
		CardDetailObjects.DescSpriteFront.transform.localScale = new Vector3(CardDetailObjects.DescSpriteFront.transform.localScale.x, descHeight + CardDetailObjects.DescSpriteFrontSizeOffset, CardDetailObjects.DescSpriteFront.transform.localScale.z);
		CardDetailObjects.DescSpriteOffset.transform.localScale = new Vector3(CardDetailObjects.DescSpriteOffset.transform.localScale.x, descHeight + CardDetailObjects.DescSpriteOffsetSizeOffset, CardDetailObjects.DescSpriteOffset.transform.localScale.z);

		for (var i = 0; i < CardDetailObjects.CardRarityObject.Length; ++i)
		{
			UIHelper.EnableGameObject(CardDetailObjects.CardRarityObject[i],  (i == _cardData.Rarity));
		}

		// At the level cap for the viewed rank, the next experience stays 0, so the label reads
		// "exp / 0" and the slider stays at 0. Otherwise the percentage is divided by 100 to give
		// the slider's 0-1 value.
		long nextExp = 0;
		if (_cardData.GetMaxLevel(_userCardInfo.EvolveCount) > _userCardInfo.Level)
		{
			nextExp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(_userCardInfo.Level);
		}
		UIHelper.SetUiLabelText(CardDetailObjects.ExpLabel, (string.Format("{0} / {1}", _userCardInfo.Exp, nextExp)));

		if (CardDetailObjects.ExpSlider != null)
		{
			var expPercentage = 0f;
			if (nextExp > 0)
			{
				expPercentage = (float) (Percentage.GetPercentageValue(_userCardInfo.Exp, nextExp) / 100d);
			}
			CardDetailObjects.ExpSlider.sliderValue = expPercentage;
		}
	}

	/// <summary>
	/// Showing the animation view reuses the Spine object, or converts the card asynchronously and
	/// sets its clip area once it exists. The mixes give 0.5 s from "normal" to "action" and 0.2 s
	/// back. Showing hides the flat image texture and reapplies the layer so the new portrait
	/// objects get it too. Hiding destroys the motion portrait only if Update has already found its
	/// root.
	/// </summary>
	public void SetAdvencedView(bool show)
	{
		if (show)
		{
			switch (_cardViewProp.CurrentViewType)
			{
			case ViewType.Anim:
				if (_spineObject != null)
				{
					UIHelper.EnableGameObject(_spineObject, true);
				}
				else
				{
					_cardComponent.ConvertToSpinePortrait(_cardData.ImageIndex.ToString(), false, delegate (SkeletonAnimation customSkeletonAnimation)
					{
						var spineObject = customSkeletonAnimation;
						if (spineObject != null)
						{
							spineObject.state.Data.SetMix("normal", "action", 0.5f);
							spineObject.state.Data.SetMix("action", "normal", 0.2f);
							spineObject.state.SetAnimation(0, "normal", true);

							_spineObject = spineObject.gameObject;
						}
						SetClipAreaForSpine();
					});
				}
				break;
			case ViewType.Holo:
				_cardComponent.ConvertToMotionPortrait(127, 127, 1.0f, 1.0f, 1.0f, 512f, true);
				break;
			}
		
			UIHelper.ChangeLayerRecursive(_cardComponent.gameObject, LayerMask.NameToLayer("Water"));
			_cardComponent.ImageTexture.enabled = false;
		}
		else
		{
			if (_motionPortraitRoot != null)
			{
				if (_cardComponent != null)
				{
					_cardComponent.DestroyMotionPortrait();
				}

				_motionPortraitRoot = null;
				_characterComponent = null;
			}
			
			if (_spineObject != null)
			{
				UIHelper.EnableGameObject(_spineObject, false);
			}
			_cardComponent.ImageTexture.enabled = true;
		}
	}
	
	/// <summary>
	/// Unparents the card so the scale and position below act in world space. In full screen, the
	/// scale grows on screens wider than 3:2. For example, on 1920x1080 the ratio is 1.778, the
	/// scaler is 0.844, and the rate is multiplied by about 1.185. The card is turned about a
	/// quarter turn around z, and the downloaded texture for the rank replaces its image when
	/// loaded.
	/// </summary>
	public void SetCardSize(bool isFullScreen)
	{
		if (isFullScreen)
		{
			float rate = FullScreenObjects.CardScale;
			
			float screenRatio = (float) PersistentScene.Static.ScreenResolutionWidth / (float) PersistentScene.Static.ScreenResolutionHeight;
			float defaultRatio = 1500f / 1000f;
			float scaler = defaultRatio / screenRatio;
			
			if (screenRatio >= defaultRatio)
			{
				rate /= scaler;
			}
			
			_cardComponent.gameObject.transform.parent = null;
			_cardComponent.gameObject.transform.localScale = Vector3.one * rate;
			_cardComponent.gameObject.transform.localPosition = FullScreenObjects.CardPosition;		
			_cardComponent.gameObject.transform.rotation = new Quaternion(0, 0, 0.7f, 0.7f);

			// full screen image
			Texture texture = GetFullScreenCardImage();
			if (texture)
			{
				UIHelper.SetUITexture(_cardComponent.ImageTexture, texture);
				_cardComponent.UseCustomCardTexture = true;
			}
		}
		else
		{
			_cardComponent.gameObject.transform.parent = null;
			_cardComponent.gameObject.transform.localScale = Vector3.one * SolidCardObjects.CardScale;
			_cardComponent.gameObject.transform.localPosition = SolidCardObjects.CardPosition;		
			_cardComponent.gameObject.transform.rotation = Quaternion.identity;
		}

		// The clip area depends on where the card now sits, so it is recomputed after every
		// resize.
		SetClipAreaForSpine();
	}

	/// <summary>
	/// Multiplies local scales up the parent chain, ignoring any rotation between levels.
	/// </summary>
	public Vector3 GetWorldScale(Transform transform)
	{
		var localScale = transform.localScale;
		while (transform.parent != null)
		{
			transform = transform.parent;
			localScale = Vector3.Scale(localScale, transform.localScale);
		}
		return localScale;
	}

	/// <summary>
	/// Only in the animation view with a Spine object. It projects the card's four clip markers
	/// through the card camera and adjusts the y values by the UI camera's viewport offset and
	/// height; with a full viewport (yMin 0, yMax 1) the adjustment changes nothing. In full screen
	/// the card is turned, so the top and bottom markers give the x range and left and right give
	/// the y range.
	/// </summary>
	public void SetClipAreaForSpine()
	{
		if (_cardViewProp.TypeIs(ViewType.Anim) && _spineObject)
		{
			var leftClip = SolidCardObjects.CardCamera.WorldToScreenPoint(_cardComponent.SpineClipLeft.transform.position);
			var rightClip = SolidCardObjects.CardCamera.WorldToScreenPoint(_cardComponent.SpineClipRight.transform.position);
			var topClip = SolidCardObjects.CardCamera.WorldToScreenPoint(_cardComponent.SpineClipTop.transform.position);
			var bottomClip = SolidCardObjects.CardCamera.WorldToScreenPoint(_cardComponent.SpineClipBottom.transform.position);

			var persistentUiCameraRect = PersistentScene.Static.PersistentUiCamera.cachedCamera.rect;

			var viewportHeight = persistentUiCameraRect.yMax - persistentUiCameraRect.yMin;

			var clipRect = new Rect();
			if (_fullSizeWindow)
			{
				rightClip.y -= persistentUiCameraRect.yMin * rightClip.y;

				leftClip.y = viewportHeight * leftClip.y - persistentUiCameraRect.yMin * ((rightClip.y) - leftClip.y);

				clipRect.xMin = topClip.x;
				clipRect.xMax = bottomClip.x;
				clipRect.yMin = leftClip.y;
				clipRect.yMax = rightClip.y;
			}
			else
			{
				topClip.y -= persistentUiCameraRect.yMin * topClip.y;

				bottomClip.y = viewportHeight * bottomClip.y - persistentUiCameraRect.yMin * ((topClip.y) - bottomClip.y);

				clipRect.xMin = leftClip.x;
				clipRect.xMax = rightClip.x;
				clipRect.yMin = bottomClip.y;
				clipRect.yMax = topClip.y;
			}
			DebugWrapper.Log(string.Format("rect: {0}, {1}, {2}, {3}", clipRect.xMin, clipRect.xMax, clipRect.yMin, clipRect.yMax));
			var spine = _spineObject.GetComponent<SkeletonRenderer>();

			spine.Clipping = true;
			spine.ClipRect = clipRect;
			spine.ClipShader = SpineClipShader;
		}
	}

	/// <summary>
	/// Does nothing unless all three arguments are non-null and the card camera has a
	/// CameraCustomProjection; then it sets the offset and forces the projection to update.
	/// </summary>
	public void SetCardCameraOffset(Camera cardCam, Camera uiCam, Transform location)
	{
		if (cardCam == null || uiCam == null || location == null)
		{
			return;
		}

		CameraCustomProjection cameraProj = cardCam.GetComponent<CameraCustomProjection>();
		if (cameraProj != null)
		{
			Vector3 pos = location.position;
			Vector3 wvpt = uiCam.WorldToViewportPoint(pos);
			Vector3 offset = (wvpt + new Vector3(-0.5f, -0.5f, 0f)) * 2f;

			cameraProj.offset = offset;
			cameraProj.offset = new Vector2(-0.565f, 0.085f);
			cameraProj.ForceSetProjection();
		}
	}

	/// <summary>
	/// Flips between Normal and Anim; from Holo it goes to Anim.
	/// </summary>
	public void ToggleAnimMode()
	{
		if (_cardViewProp.IsAnimEnable == false)
		{
			return;
		}

		_cardViewProp.CurrentViewType = _cardViewProp.TypeIs(ViewType.Anim) ? ViewType.Normal : ViewType.Anim;

		RefreshAnimMode();
	}

	/// <summary>
	/// Same gating as Refresh3DMode, except that availability is checked on Spine files by image
	/// index instead of per-rank holo textures.
	/// </summary>
	private void RefreshAnimMode()
	{
		var originFlag = (_cardViewProp.TypeIs(ViewType.Anim));
		var available = HaveSpineResources(_cardData.ImageIndex.ToString());

		var hold = true;
		if (!_cardData.IsUnique())
		{
			hold = (hold && _buttonType == ButtonType.Plus);
		}
		SetButtonState(ViewType.Anim, _cardData.SpecialViewType != SpecialViewType.None, hold);

		InitCard(originFlag && available && hold, _fullSizeWindow);
	}

	/// <summary>
	/// On Windows, or when asked for the base Spine, it checks a prefab under the data path. For
	/// example, id 12 gives ".../Spine/12CS.prefab". Elsewhere it checks "12CS.qu" under the asset
	/// bundle path.
	/// </summary>
	public static bool HaveSpineResources(string resourceId, bool useBaseSpine = false)
	{
		if (PersistentScene.IsWindows || useBaseSpine)
		{
			var filename2 = Application.dataPath;
			filename2 += useBaseSpine ? ("/Resources/Spine/" + resourceId + "CS.prefab") : ("/AssetbundleSource/iPhone4/Spine/" + resourceId + "CS.prefab");
			
			return File.Exists(filename2);
		}
		
		var filename = PersistentScene.GetAssetbundlePath("/Spine/" + resourceId + "CS.qu");
		return File.Exists(filename);
	}

	/// <summary>
	/// Full screen locks screen rotation and swaps which object sets are visible. With refresh, the
	/// card is re-initialized through the current view's refresh path so its size and portrait
	/// match the new layout.
	/// </summary>
	private void ChangeScreenMode(bool fullSize, bool refresh = true)
	{
		_fullSizeWindow = fullSize;

		if (_fullSizeWindow)
		{
			foreach (var gameObject in FullScreenObjects.ObjectNormal)
			{
				UIHelper.EnableGameObject(gameObject, false);
			}
			
			PersistentScene.Static.FixScreenRotation = true;

			foreach (var gameObject in FullScreenObjects.ObjectFull)
			{
				UIHelper.EnableGameObject(gameObject, true);
			}

			Texture texture = GetFullScreenCardImage();
			if (texture)
			{
				UIHelper.SetUITexture(_cardComponent.ImageTexture, texture);
			}
		}
		else
		{
			foreach (var gameObject in FullScreenObjects.ObjectFull)
			{
				UIHelper.EnableGameObject(gameObject, false);
			}
			
			PersistentScene.Static.FixScreenRotation = false;

			foreach (var gameObject in FullScreenObjects.ObjectNormal)
			{
				UIHelper.EnableGameObject(gameObject, true);
			}

		}

		if (refresh)
		{
			switch (_cardViewProp.CurrentViewType)
			{
			case ViewType.Holo:
				Refresh3DMode();
				break;
			case ViewType.Anim:
				RefreshAnimMode();
				break;
			default:
				InitCard(false, _fullSizeWindow);
				break;
			}

		}
	}
	
	private void ClearFullScreenCardImage()
	{
		_fullScreenTexture = null;
	}
	
	/// <summary>
	/// Returns the texture for the current rank, or null when nothing is loaded or the rank index
	/// is at or past the array length.
	/// </summary>
	private Texture GetFullScreenCardImage()
	{
		if (_fullScreenTexture != null && (int)_buttonType < _fullScreenTexture.Length)
		{
			return _fullScreenTexture[(int)_buttonType];
		}
		return null;
	}
	
	private void StartLoadFullScreenCardImageFromWeb(Action onLoad)
	{
		StartCoroutine(LoadFullScreenCardImageFromWebCoroutine(onLoad));
	}
		
	/// <summary>
	/// Exits without calling onLoad when no card data is loaded, and calls it at once if the
	/// textures are cached. Otherwise it downloads one image per evolution level, 0 through
	/// EvolveCount, one after another. Screen clicks are captured and a loading panel is shown
	/// until all images arrive, and then onLoad runs.
	/// </summary>
	IEnumerator LoadFullScreenCardImageFromWebCoroutine(Action onLoad)
	{
		if (_cardData == null)
			yield break;
		
		if (_fullScreenTexture != null)
		{
			if (onLoad != null)
			{
				onLoad();
			}
			yield break;
		}
		
		int maxEvolveCount = _cardData.EvolveCount + 1;
		_fullScreenTexture = new Texture[maxEvolveCount];
		int cardNumber = _cardData.Number;
		
		// 텍스쳐 Load 도중 창이 닫히는 현상을 방지하기 위해 ScreenClickEvent를 사용해 창을 닫지 못하도록 방지
		UIHelper.EnableWholeScreenClickHandler(true);
		UIHelper.RegisterWholeScreenClickHandler(gameObject);
		PersistentScene.Static.ShowLoadingPanel();
		
		int evolveCount = 0;
		while (evolveCount < maxEvolveCount)
		{
			string cardResourceName = PersistentScene.GetCardResourceName(cardNumber, (CardEvolutionLevel)evolveCount, CardChannelType.Original);
			string cardImageUrl = PersistentScene.CardAssetRequestUrl + cardResourceName + ".jpg";

			DebugWrapper.Log("Load card url : "+PersistentScene.CardAssetRequestUrl);
			DebugWrapper.Log("Load card image from web : " + cardImageUrl);
			
			bool loaded = false;
			// A per-iteration copy, so the callback stores into the slot of the level it requested
			// even though evolveCount keeps changing.
			int loadingEvoveCount = evolveCount;
			
			// The time query makes every request URL different.
			PersistentScene.Static.AssetbundleManager.LoadImageFromWeb(
				cardImageUrl + "?t=" + UnityEngine.Time.time,
				(Texture texture) =>
				{
					loaded = true;
					_fullScreenTexture[loadingEvoveCount] = texture;
				}
				);
			
			while (!loaded)
			{
				yield return null;
			}
			
			evolveCount++;
		}
		
		UIHelper.UnregisterWholeScreenClickHandler();
		PersistentScene.Static.HideLoadingPanel();
		
		if (onLoad != null)
		{
			onLoad();
		}
	}

    #endregion

    /// <summary>
    /// Picks FixDesc over Desc when roleFix is set and FixDesc is not empty, then fills the
    /// placeholders from card stats. It appends a cooldown in seconds: 2500 ms shows 2.5. A
    /// positive bonus is appended after integer division by 100, so 250 shows 2. lineSeparate adds
    /// the newline before the cooldown only if the text does not already end with one.
    /// </summary>
    public static string BuildSkillDescText(SkillData skillData, MixCardData mixCardData, int bonusPoint,
        bool roleFix, bool enablePoint, bool lineSeparate)
	{
		string skillDescription = string.Empty;
		
		if (skillData != null)
		{
			skillDescription += (roleFix && !string.IsNullOrEmpty(skillData.FixDesc)) ? skillData.FixDesc : skillData.Desc;
			skillDescription = ProcessSkillDescByCardStat(skillDescription, skillData, mixCardData, roleFix);

			if (skillData.CooltimeMs > 0)
			{
				if (lineSeparate && skillDescription.LastOrDefault() != '\n')
				{
					skillDescription += "\n";
				}

				if (skillData.CooltimeGroup != 0)
				{
					skillDescription += UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_COOLTIME_WITH_GROUP, "value", skillData.CooltimeMs / 1000f);
				}
				else
				{
					skillDescription += UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_COOLTIME, "value", skillData.CooltimeMs / 1000f);
				}
			}
		}
		else
		{
			skillDescription += UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_SKILL_DESC_NONE);
		}

		if (bonusPoint > 0)
		{
			if (lineSeparate)
			{
				skillDescription += "\n";
			}

			var messageKey = enablePoint ? ClientTextKey.MessageKey.CARD_SKILL_BONUS_POINT : ClientTextKey.MessageKey.CARD_SKILL_BONUS_POINT_EMPTY;
			skillDescription += UtilityLocalize.GetClientTextMessage(messageKey, "value", bonusPoint / 100);
		}
		return skillDescription;
	}

	/// <summary>
	/// Collects each distinct "{key}" token, stopping at the first "{" that has no closing "}".
	/// Duplicates are dropped because Replace already changes every occurrence. For each key the
	/// value comes from the buff list or else the sub-value list, using a 1-based index where 0
	/// means unused.
	/// </summary>
	private static string ProcessSkillDescByCardStat(string skillDesc, SkillData skillData, MixCardData mixCardData, bool roleFix)
	{
		var tempList = new HashSet<string>();

		var prevIndex = 0;
		while (true)
		{
			var startIndex = skillDesc.IndexOf('{', prevIndex);
			if (startIndex < 0)
			{
				break;
			}
			
			var endIndex = skillDesc.IndexOf('}', startIndex);
			if (endIndex < 0)
			{
				break;
			}
			
			var key = skillDesc.Substring(startIndex + 1, endIndex - startIndex - 1);
			tempList.Add(key);
			
			prevIndex = endIndex;
		}
		
		foreach (var key in tempList)
		{
			var replaceKey = "{" + key + "}";
			var replaceSuccess = false;
			var skillDescData = PersistentScene.Static.SkillDescDataManager.GetData(key);
			if (skillDescData != null)
			{
				var pptValue = 0; // Point per 10000
				if (skillDescData.BuffValueIndex > 0)
				{
					var listValue = roleFix ? skillData.FixBuffData1.BuffValue : skillData.NormalBuffData1.BuffValue;
					pptValue = CalculateHelper.GetArrayValue(listValue, (int) skillDescData.BuffValueIndex - 1, arrangeOverIndex: true);
				}
				else if (skillDescData.SubValueIndex > 0)
				{
					var listValue = roleFix ? skillData.FixBuffData1.SubValue : skillData.NormalBuffData1.SubValue;
					pptValue = CalculateHelper.GetArrayValue(listValue, (int) skillDescData.SubValueIndex - 1, arrangeOverIndex: true);
				}

				// Heal uses the integer mean of attack and HP. With roleFix and the role-bonus
				// flag set, the stat gets the role's percent added; for example, attack 1000 with
				// a dealer effect of 20 becomes 1200.
				if (pptValue != 0)
				{
					long statValue = 0;
					switch (skillDescData.StatType)
					{
					case SkillDescStatType.Atk:
						statValue = mixCardData.Attack;
						if (roleFix && skillDescData.ApplyRoleBonusIfExist)
						{
							statValue = (statValue * (PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Dealer + 100)) / 100;
						}
						break;
					case SkillDescStatType.Hp:
						statValue = mixCardData.Hp;
						if (roleFix && skillDescData.ApplyRoleBonusIfExist)
						{
							statValue = (statValue * (PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Tanker + 100)) / 100;
						}
						break;
					case SkillDescStatType.Heal:
						statValue = (mixCardData.Attack + mixCardData.Hp) / 2;
						if (roleFix && skillDescData.ApplyRoleBonusIfExist)
						{
							statValue = (statValue * (PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Healer + 100)) / 100;
						}
						break;
					}

					var calcValue = RateCalculator.GetValuePptt(statValue, pptValue);

					// The computed value is shown divided by 100 with two decimals, so 12345 shows
					// "123.45", inserted into the key's text in place of "{value}".
					var displayValue = skillDescData.Text.Replace("{value}", string.Format("{0:0.00}", calcValue/100.0));

					skillDesc = skillDesc.Replace(replaceKey, displayValue);
					replaceSuccess = true;
				}
			}
			
			// Unknown keys, or keys whose value is 0, are removed from the text rather than left
			// as raw braces.
			if (!replaceSuccess)
			{
				skillDesc = skillDesc.Replace(replaceKey, string.Empty);
			}
		}
		return skillDesc;
	}


	private void OnGUI()
	{
	}
}
