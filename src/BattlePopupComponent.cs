/*
 * Drives two battle popups: one shows a party member's deck, level, nickname, role and attack/HP
 * totals from a deck-change message, and the other shows a challenge user's deck with a skill name
 * under each card. Both popups fill the same two five-slot lists of thumbnail objects and destroy
 * the old thumbnails first, so only the cards from the last fill exist. The Ok, dismiss and exit
 * buttons, wired in Start, hide both popups, record the click for PopClickedStateInfo and run
 * OkAction or CancelAction. OnUserChanged, OnStatChanged and OnUserExit act on the elite popup
 * only when the login id matches the member it shows, and OnOpenStateChanged picks which close
 * buttons appear.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Shared.DataClass;

/// <summary>
/// Battle Scene 에서 사용하는 메시지박스 컴포넌트
/// </summary>
public class BattlePopupComponent : MonoBehaviour
{
	#region Nested Types
	/// <summary>
	/// Colors shared by both popups for the "new" attack and HP labels: StatColor when base equals
	/// total, StatPlusColor when the total is higher, StatMinusColor when it is lower.
	/// </summary>
	[Serializable]
	public class CommonInfoContainer
	{
		public Color StatColor;
		public Color StatPlusColor;
		public Color StatMinusColor;
	}

	[Serializable]
	public class EliteUserInfoContainer
	{
		public GameObject Root;
		
		public UILabel LevelLabel;
		public UILabel NickNameLabel;

		public GameObject ClassMarkDealer;
		public GameObject ClassMarkHealer;
		public GameObject ClassMarkTanker;
		
		public UILabel TotalAtkOriginal;
		public UILabel TotalAtkNew;
		public UILabel TotalHpOriginal;
		public UILabel TotalHpNew;
		public UILabel TotalCost;

		public UIButtonController IconActive;
		public UIButtonController IconPassive;

		/// <summary>
		/// SetEliteUserInfo indexes these parents by the card's position in the message arrays, so
		/// each array needs an entry for every card index sent.
		/// </summary>
		public GameObject[] DeckCardPosition1; // Card1 ~ 5
		public GameObject[] DeckCardPosition2; // Card6 ~ 10
		public Vector3 DeckCardSize;

		// Buttons
		public string LoginId { get; set; }
		public GameObject OkButton;
		public GameObject DismissButton;
		public GameObject ExitButton;
	}

	[Serializable]
	public class UserDeckInfoContainer
	{
		public GameObject Root;

		public UILabel TitleLabel;

		public GameObject ClassMarkDealer;
		public GameObject ClassMarkHealer;
		public GameObject ClassMarkTanker;

		public UILabel TotalAtkOriginal;
		public UILabel TotalAtkNew;
		public UILabel TotalHpOriginal;
		public UILabel TotalHpNew;
		public UILabel TotalCost;

		public UIButtonController IconActive;
		public UIButtonController IconPassive;

		/// <summary>
		/// The card loops dereference the entry at each card index without a null check, so every
		/// occupied index needs an entry; only the skill-hiding loops skip null entries.
		/// </summary>
		public UserDeckCardInfo[] DeckCardPosition1; // Card1 ~ 5
		public UserDeckCardInfo[] DeckCardPosition2; // Card6 ~ 10
		public Vector3 DeckCardSize;

		// Buttons
		public string LoginId { get; set; }
		public GameObject OkButton;
		public GameObject ExitButton;
	}

	[Serializable]
	public class UserDeckCardInfo
	{
		public GameObject Position;

		public GameObject SkillRoot;
		public UILabel SkillNameLabel;
	}

	/// <summary>
	/// Result of the last button press; it stays set until PopClickedStateInfo reads it and resets
	/// it to None.
	/// </summary>
	public enum ClickedState
	{
		None,
		Ok,
		Cancel
	}

	// 팝업의 종류들
	public enum PopupType
	{
		UserInfo,
	}
	#endregion // Nested Types

	#region Fields
	// 외부에서 셋팅해주어야 하는 액션
	public Action OkAction { get; set; }
	public Action<string> SubmitAction { get; set; } // inputLabel
	public Action CancelAction { get; set; }

	public CommonInfoContainer CommonInfos = null;
	public EliteUserInfoContainer EliteUserInfoPopup = null;
	public UserDeckInfoContainer UserDeckInfoPopup = null;

	private const float NegativeAudioDelay = 0.03f; // 부정 발음 딜레이

	private ClickedState _clicked = ClickedState.None;
	private PopupType _popupType = PopupType.UserInfo;
	private AudioSource _audioSource = null;
	private float _audioDelay = 0.0f;

	private BattleBaseActor _battleBaseActor;
	/// <summary>
	/// Message last shown in the elite popup; OnOpenStateChanged compares its LoginId with the
	/// account's to choose between the exit and dismiss buttons.
	/// </summary>
	private WebSocketEliteDeckChange _webSocketData;

	/// <summary>
	/// Each list holds exactly five entries after Awake, so slots are assigned by index rather than
	/// added; an entry is the thumbnail built into that slot, or null.
	/// </summary>
	private List<GameObject> _cardTemplateListActive = new List<GameObject>(); // 액티브 오브젝트 관리
	private List<GameObject> _cardTemplateListPassive = new List<GameObject>(); // 패시브 오브젝트 관리

	public PopupType Type { get { return _popupType; } }
	public BattleBaseActor BattleBaseActor { get { return _battleBaseActor; } }
	#endregion // Fields

	#region MonoBehaviour Methods
	/// <summary>
	/// The null placeholders let the clear-and-rebuild loops index slots 0 to 4 before any card has
	/// been built.
	/// </summary>
	private void Awake()
	{
		// Active, Passive에 각각 들어갈 수 있는 5개씩의 슬롯
		for (int i = 0; i < 5; i ++)
		{
			_cardTemplateListActive.Add(null);
			_cardTemplateListPassive.Add(null);
		}
	}

	/// <summary>
	/// Both containers must be assigned before Start runs. Dismiss and exit share OnClickExit, so
	/// dismissing another user is reported as Cancel.
	/// </summary>
	private void Start()
	{
		// Button Events
		UIHelper.RegisterUIButtonHandler(EliteUserInfoPopup.OkButton, gameObject, OnClickOk, true);
		UIHelper.RegisterUIButtonHandler(EliteUserInfoPopup.DismissButton, gameObject, OnClickExit, true);
		UIHelper.RegisterUIButtonHandler(EliteUserInfoPopup.ExitButton, gameObject, OnClickExit, true);
		UIHelper.RegisterUIButtonHandler(UserDeckInfoPopup.OkButton, gameObject, OnClickOk, true);
		UIHelper.RegisterUIButtonHandler(UserDeckInfoPopup.ExitButton, gameObject, OnClickExit, true);
	}

	private void Update()
	{
	}
	#endregion // MonoBehaviour Methods

	#region Methods
	/// <summary>
	/// Checks only the elite popup's root, so an open deck popup does not count; OnUserChanged and
	/// OnStatChanged rely on this.
	/// </summary>
	public bool IsPopupOn()
	{
		return EliteUserInfoPopup.Root.activeInHierarchy;
	}

	/// <summary>
	/// For the only popup type, closing behaves exactly like pressing Ok: both popups hide, Ok is
	/// recorded, and OkAction runs.
	/// </summary>
	public void Close()
	{
		switch (_popupType)
		{
		case PopupType.UserInfo:
			OnClickOk();
			break;
		}
	}

	public void ShowEliteUserInfoPopup(bool show)
	{
		UIHelper.EnableGameObject(EliteUserInfoPopup.Root, show);
	}

	public void ShowUserDeckInfoPopup(bool show)
	{
		UIHelper.EnableGameObject(UserDeckInfoPopup.Root, show);
	}

	public void HidePopup()
	{
		UIHelper.EnableGameObject(EliteUserInfoPopup.Root, false);
		UIHelper.EnableGameObject(UserDeckInfoPopup.Root, false);
	}

	/// <summary>
	/// The callback runs after both roots are hidden, so a callback that opens a popup again is not
	/// undone here.
	/// </summary>
	private void OnClickOk()
	{
		_clicked = ClickedState.Ok;
		HidePopup();

		if (OkAction != null)
			OkAction();
	}

	private void OnClickExit()
	{
		_clicked = ClickedState.Cancel;
		HidePopup();

		if (CancelAction != null)
			CancelAction();
	}

	/// <summary>
	/// Read-and-clear: after an Ok press the first call returns Ok and any later call returns None
	/// until another button is pressed.
	/// </summary>
	public ClickedState PopClickedStateInfo()
	{
		ClickedState r = _clicked;
		_clicked = ClickedState.None;
		return r;
	}

	/// <summary>
	/// Returns false when the message is null or its login id is not a party member; otherwise it
	/// rebuilds the thumbnails, fills the labels and colors, and refreshes the buttons. It does not
	/// make the root visible, which ShowEliteUserInfoPopup does.
	/// </summary>
	public bool SetEliteUserInfo(WebSocketEliteDeckChange webSocketData)
	{
		// The same constant is used as the return value and as the value compared with IsActive
		// below.
		const bool EXECUTE_RESULT = true;

		if (webSocketData == null)
			return false;

		// 유저정보 얻어오기
		int dummyInt;
		// The lookup result is stored before the null check, so a failed lookup also clears the
		// previously shown member.
		_battleBaseActor = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out dummyInt);

		if (_battleBaseActor == null)
			return false;

		_webSocketData = webSocketData;

		// 덱 삭제
		for (int i = 0; i < 5; i ++)
		{
			// Removes the thumbnails from whichever popup last filled the slots before new ones
			// are built.
			Destroy(_cardTemplateListActive[i]);
			_cardTemplateListActive[i] = null;
			Destroy(_cardTemplateListPassive[i]);
			_cardTemplateListPassive[i] = null;
		}

		// Only cards found in the card data add to the total; a missing card leaves its slot null.
		// Example: active costs 3 and 5 plus passive cost 4 give 12.
		int totalCost = 0;

		// 액티브 슬롯
		for (int i = 0; i < webSocketData.Active.Length; ++ i)
		{
			UserCardInfo card = new UserCardInfo((ShowCardInfo)webSocketData.Active[i]);

			CardData data = PersistentScene.Static.CardDataManager.GetCardData(card.CardNumber);
			if (data == null) continue;

			// The thumbnail is parented under the active position for index i, sized by
			// DeckCardSize and built with the battle boost check.
			BuildCardInfo buildCardInfo = new BuildCardInfo(
				card,
				data,
				EliteUserInfoPopup.DeckCardSize,
				EliteUserInfoPopup.DeckCardPosition1[i].transform, null)
				{
					BoostCheckType = BoostCheckType.CheckBattle,
				};

			var cardIcon = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

			_cardTemplateListActive[i] = cardIcon;

			// Cost comes from MixCardData with the battle boost check, unlike the challenge popup,
			// which sums data.Cost directly.
			MixCardData mixCardData = new MixCardData(card, data, BoostCheckType.CheckBattle);
			totalCost += mixCardData.Cost;
		}

		// 패시브 슬롯
		for (int i = 0; i < webSocketData.Passive.Length; ++ i)
		{
			// Passive cards use DeckCardPosition2 and the passive slot list; otherwise they follow
			// the same steps as the active loop.
			UserCardInfo card = new UserCardInfo((ShowCardInfo)webSocketData.Passive[i]);
			
			CardData data = PersistentScene.Static.CardDataManager.GetCardData(card.CardNumber);
			if (data == null) continue;

			BuildCardInfo buildCardInfo = new BuildCardInfo(
				card,
				data,
				EliteUserInfoPopup.DeckCardSize,
				EliteUserInfoPopup.DeckCardPosition2[i].transform, null)
				{
					BoostCheckType = BoostCheckType.CheckBattle,
				};
			
			var cardIcon = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
			
			_cardTemplateListPassive[i] = cardIcon;
			
			MixCardData mixCardData = new MixCardData(card, data, BoostCheckType.CheckBattle);
			totalCost += mixCardData.Cost;
		}

		// 레벨
		UIHelper.SetUiLabelText(EliteUserInfoPopup.LevelLabel, string.Format("Lv.{0}", _battleBaseActor.Level));
		// 닉네임
		UIHelper.SetUiLabelText(EliteUserInfoPopup.NickNameLabel, _battleBaseActor.NickName);

		// 클래스 마크
		UIHelper.EnableGameObject(EliteUserInfoPopup.ClassMarkDealer, webSocketData.Role == CardRoleType.Dealer);
		// At most one class mark is shown; a role other than these three leaves all marks hidden.
		UIHelper.EnableGameObject(EliteUserInfoPopup.ClassMarkHealer, webSocketData.Role == CardRoleType.Healer);
		UIHelper.EnableGameObject(EliteUserInfoPopup.ClassMarkTanker, webSocketData.Role == CardRoleType.Tanker);

		// 공격력
		UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalAtkOriginal, webSocketData.BaseAtk);
		UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalAtkNew, webSocketData.TotalAtk);
		// 체력
		UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalHpOriginal, webSocketData.BaseHp);
		UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalHpNew, webSocketData.TotalHp);
		// 코스트
		UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalCost, totalCost);

		// Example: BaseAtk 100 with TotalAtk 120 gives the plus color, 80 gives the minus color,
		// and 100 keeps StatColor.
		Color valueColor = CommonInfos.StatColor;
		if (webSocketData.BaseAtk > webSocketData.TotalAtk) valueColor = CommonInfos.StatMinusColor;
		else if (webSocketData.BaseAtk < webSocketData.TotalAtk) valueColor = CommonInfos.StatPlusColor;
		UIHelper.SetUiWidgetColor(EliteUserInfoPopup.TotalAtkNew, valueColor);

		valueColor = CommonInfos.StatColor;
		if (webSocketData.BaseHp > webSocketData.TotalHp) valueColor = CommonInfos.StatMinusColor;
		else if (webSocketData.BaseHp < webSocketData.TotalHp) valueColor = CommonInfos.StatPlusColor;
		UIHelper.SetUiWidgetColor(EliteUserInfoPopup.TotalHpNew, valueColor);

		// 현재 덱
		EliteUserInfoPopup.IconActive.SetButtonEnable(webSocketData.IsActive == EXECUTE_RESULT);
		// Exactly one of the two deck icons is enabled: the active icon when IsActive is true,
		// otherwise the passive icon.
		EliteUserInfoPopup.IconPassive.SetButtonEnable(webSocketData.IsActive != EXECUTE_RESULT);

		// Runs after _webSocketData is stored, so the buttons reflect the member now shown.
		OnOpenStateChanged();
		return EXECUTE_RESULT;
	}

	/// <summary>
	/// Always returns true and does not null-check its argument. It does not update
	/// _battleBaseActor or _webSocketData, so the elite update handlers ignore this popup.
	/// onCreateCardFunc receives each thumbnail after it is placed.
	/// </summary>
	public bool SetUserDeckInfoForChallenge(ChallengeUserRefineData challengeUserRefineData, Action<GameObject> onCreateCardFunc = null)
	{
		// 카드 슬롯
		for (int i = 0; i < 5; i ++)
		{
			Destroy(_cardTemplateListActive[i]);
			_cardTemplateListActive[i] = null;
			Destroy(_cardTemplateListPassive[i]);
			_cardTemplateListPassive[i] = null;
		}

		// 스킬 슬롯
		foreach (UserDeckCardInfo card in UserDeckInfoPopup.DeckCardPosition1)
		{
			// All skill labels are hidden first, so slots without a card or a resolvable skill
			// stay hidden.
			if (card == null) continue;
			UIHelper.EnableGameObject(card.SkillRoot, false);
		}
		foreach (UserDeckCardInfo card in UserDeckInfoPopup.DeckCardPosition2)
		{
			if (card == null) continue;
			UIHelper.EnableGameObject(card.SkillRoot, false);
		}

		int totalCost = 0;

		// 액티브 슬롯
		for (int i = 0; i < challengeUserRefineData.ActiveCard.Length; ++ i)
		{
			UserCardInfo card = new UserCardInfo((ShowCardInfo)challengeUserRefineData.ActiveCard[i]);
			
			CardData data = PersistentScene.Static.CardDataManager.GetCardData(card.CardNumber);
			if (data == null) continue;
			
			BuildCardInfo buildCardInfo = new BuildCardInfo(
				card,
				data,
				UserDeckInfoPopup.DeckCardSize,
				UserDeckInfoPopup.DeckCardPosition1[i].Position.transform,
				null);
			
			var cardGO = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

			_cardTemplateListActive[i] = cardGO;

			// Raw card-data cost; no boost check is applied here.
			totalCost += data.Cost;
			
			// 카드 스킬
			SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(data.SkillIndex, data.SkillLevel);
			// The label shows only when the card's skill index and level resolve to skill data.
			if (skillData != null)
			{
				UIHelper.EnableGameObject(UserDeckInfoPopup.DeckCardPosition1[i].SkillRoot, true);
				UIHelper.SetUiLabelText(UserDeckInfoPopup.DeckCardPosition1[i].SkillNameLabel, skillData.NameKor);
			}

			if (onCreateCardFunc != null)
			{
				onCreateCardFunc(cardGO);
			}
		}

		// 패시브 슬롯
		for (int i = 0; i < challengeUserRefineData.PassiveCard.Length; ++ i)
		{
			UserCardInfo card = new UserCardInfo((ShowCardInfo)challengeUserRefineData.PassiveCard[i]);
			
			CardData data = PersistentScene.Static.CardDataManager.GetCardData(card.CardNumber);
			if (data == null) continue;
			
			BuildCardInfo buildCardInfo = new BuildCardInfo(
				card,
				data,
				UserDeckInfoPopup.DeckCardSize,
				UserDeckInfoPopup.DeckCardPosition2[i].Position.transform,
				null);
			
			var cardGO = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
			
			_cardTemplateListPassive[i] = cardGO;

			totalCost += data.Cost;

			// 카드 스킬
			SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(data.SkillIndex, data.SkillLevel);
			if (skillData != null)
			{
				UIHelper.EnableGameObject(UserDeckInfoPopup.DeckCardPosition2[i].SkillRoot, true);
				UIHelper.SetUiLabelText(UserDeckInfoPopup.DeckCardPosition2[i].SkillNameLabel, skillData.NameKor);
			}

			if (onCreateCardFunc != null)
			{
				onCreateCardFunc(cardGO);
			}
		}

		// 클래스 마크
		UIHelper.EnableGameObject(UserDeckInfoPopup.ClassMarkDealer, challengeUserRefineData.Role == CardRoleType.Dealer);
		UIHelper.EnableGameObject(UserDeckInfoPopup.ClassMarkHealer, challengeUserRefineData.Role == CardRoleType.Healer);
		UIHelper.EnableGameObject(UserDeckInfoPopup.ClassMarkTanker, challengeUserRefineData.Role == CardRoleType.Tanker);

		// 공격력
		UIHelper.SetUiLabelText(UserDeckInfoPopup.TotalAtkOriginal, challengeUserRefineData.BaseAtk);
		UIHelper.SetUiLabelText(UserDeckInfoPopup.TotalAtkNew, challengeUserRefineData.TotalAtk);
		// 체력
		UIHelper.SetUiLabelText(UserDeckInfoPopup.TotalHpOriginal, challengeUserRefineData.BaseHp);
		UIHelper.SetUiLabelText(UserDeckInfoPopup.TotalHpNew, challengeUserRefineData.TotalHp);
		// 코스트
		UIHelper.SetUiLabelText(UserDeckInfoPopup.TotalCost, totalCost);

		Color valueColor = CommonInfos.StatColor;
		if (challengeUserRefineData.BaseAtk > challengeUserRefineData.TotalAtk) valueColor = CommonInfos.StatMinusColor;
		else if (challengeUserRefineData.BaseAtk < challengeUserRefineData.TotalAtk) valueColor = CommonInfos.StatPlusColor;
		UIHelper.SetUiWidgetColor(UserDeckInfoPopup.TotalAtkNew, valueColor);
		
		valueColor = CommonInfos.StatColor;
		if (challengeUserRefineData.BaseHp > challengeUserRefineData.TotalHp) valueColor = CommonInfos.StatMinusColor;
		else if (challengeUserRefineData.BaseHp < challengeUserRefineData.TotalHp) valueColor = CommonInfos.StatPlusColor;
		UIHelper.SetUiWidgetColor(UserDeckInfoPopup.TotalHpNew, valueColor);
		
		return true;
	}

	/// <summary>
	/// Rebuilds only when the message is for the member currently shown and the elite popup is
	/// visible.
	/// </summary>
	public void OnUserChanged(string loginId, WebSocketEliteDeckChange webSocketData)
	{
		if (_battleBaseActor != null && _battleBaseActor.LoginId == loginId && IsPopupOn())
		{
			SetEliteUserInfo(webSocketData);
		}
	}

	/// <summary>
	/// Only the two "new" labels change; their colors and the base labels keep the values from the
	/// last SetEliteUserInfo.
	/// </summary>
	public void OnStatChanged(string loginId, WebSocketStatChange webSocketData)
	{
		// 정보가 갱신됨
		if (_battleBaseActor != null && _battleBaseActor.LoginId == loginId && IsPopupOn())
		{
			UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalAtkNew, webSocketData.Atk);
			UIHelper.SetUiLabelText(EliteUserInfoPopup.TotalHpNew, webSocketData.MaxHp);
		}
	}

	/// <summary>
	/// Hides both popups whenever the shown member leaves, whether or not a popup is open.
	/// </summary>
	public void OnUserExit(string loginId)
	{
		if (_battleBaseActor != null && _battleBaseActor.LoginId == loginId)
		{
			HidePopup();
		}
	}

	/// <summary>
	/// During EliteReady and EliteStart both close buttons are hidden. Otherwise, a viewer looking
	/// at their own info gets exit only, and the battle owner looking at someone else gets dismiss
	/// only. A non-owner looking at someone else gets neither, as does any viewer before any
	/// message has been shown.
	/// </summary>
	public void OnOpenStateChanged()
	{
		switch (PersistentScene.Static.BattleDataManager.OpenState)
		{
		case OpenState.EliteReady:
		case OpenState.EliteStart:
			UIHelper.EnableGameObject(EliteUserInfoPopup.DismissButton, false);
			UIHelper.EnableGameObject(EliteUserInfoPopup.ExitButton, false);
			break;

		default:
			if (_webSocketData != null) {
				bool isMine = (PersistentScene.Static.AccountInfo.LoginId == _webSocketData.LoginId);
				bool ownerOnly = !isMine && (PersistentScene.Static.AccountInfo.LoginId == PersistentScene.Static.BattleDataManager.BattleData.OwnerLoginId);

				UIHelper.EnableGameObject(EliteUserInfoPopup.DismissButton, ownerOnly);
				UIHelper.EnableGameObject(EliteUserInfoPopup.ExitButton, isMine);
			} else {
				UIHelper.EnableGameObject(EliteUserInfoPopup.DismissButton, false);
				UIHelper.EnableGameObject(EliteUserInfoPopup.ExitButton, false);
			}
			break;
		}
	}
	#endregion // Methods
}
