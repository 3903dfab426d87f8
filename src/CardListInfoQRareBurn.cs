/*
 * Picks one material card for one of three positions (base, sub or normal) of the QRare recipe
 * chosen earlier. Initialize reads the list type and base card from CardListSetupData, loads the
 * recipe, takes the requirement for this position, and collects the slots already picked for the
 * other two positions. SelectedCardList uses index 0 for base, 1 for sub and 2 for normal.
 * BuildCardListForRefresh lists only owned cards that CraftCalculator accepts for the requirement,
 * greying out cards already used elsewhere, cards that cannot be burned, and cards without a
 * fusion. Focusing shows the enhance gauge, required and current level, and by-product count;
 * confirming writes the pick back to this position.
 */
using System;
using System.Collections.Generic;

using Shared;
using Shared.DataClass;
using Shared.Helper;

using UI.CardList.InfoSub;
using UnityEngine;

/// <summary>
/// XレアトランスのカードリストUIを操作するクラス
/// </summary>
public class CardListInfoQRareBurn : CardListInfoSubBase
{
	#region プロパティ

	/// <summary>進化に必要なレベル</summary>
	public UILabel NeedLevelLabel;
	/// <summary>素材カードのレベル</summary>
	public UILabel CurrLevelLabel;
	/// <summary>副産物の数</summary>
	public UILabel ItemCountLabel;

	/// <summary>強化進捗ボタン群</summary>
	public GameObject[] EnhanceGaugeButtons;
	/// <summary>MaxGauge超過場合の区切り線</summary>
	public GameObject EnhanceOverSeperator = null;
	/// <summary>MaxGauge超過表示ラベル</summary>
	public UILabel EnhanceOverLabel;
	/// <summary>基準カードの強化進捗表示ラベル</summary>
	public UILabel EnhanceCountLabel;

	#endregion // プロパティ

	#region メンバー

	/// <summary>
	/// The recipe behind the stored base card. It stays null for non-synthesize types or when the
	/// base card or recipe is missing, and in that case BuildCardListForRefresh returns an empty
	/// list.
	/// </summary>
	private CraftUniqueData _recipeData = null;
	/// <summary>
	/// The requirement for the position being filled. It starts as an empty CraftUniqueDataSub, so
	/// OnFocusCard can read its Level even when no recipe was loaded.
	/// </summary>
	private CraftUniqueDataSub _materialCardInfo = null;
	/// <summary>
	/// Set to true for the sub and normal positions, false for base, and passed to
	/// CheckUniqueMaterialValid.
	/// </summary>
	private bool _jokerUsable = false;

	/// <summary>
	/// Slot indices already picked for the other two positions; IsValidCardOnList disables those
	/// cards.
	/// </summary>
	private readonly HashSet<int> _selectedQRareMaterialCardSlotSet = new HashSet<int>();

	/// <summary>
	/// The position this screen fills. It selects the SelectedCardList index used by
	/// GetSelectedCardSlotIndex and OnClickConfirm.
	/// </summary>
	private CardListScene.CardListInfoSubType _type = CardListScene.CardListInfoSubType.None;

	#endregion // メンバー

	#region メソッド

	public override void Initialize(CardListScene scene)
	{
		// All state is reset first, so the early returns below leave nothing from a previous use
		// behind.
		_jokerUsable = false;

		_recipeData = null;

		_selectedQRareMaterialCardSlotSet.Clear();

		_materialCardInfo = new CraftUniqueDataSub();

		_type = PersistentScene.Static.CardListSetupData.Type;

		//============================================================
		// 合成品情報
		//============================================================
		switch (_type) {
		// SynthesizeTarget passes this filter but has no case in the position switch below, so for
		// it only the recipe is loaded.
		case CardListScene.CardListInfoSubType.SynthesizeTarget:
		case CardListScene.CardListInfoSubType.SynthesizeBase:
		case CardListScene.CardListInfoSubType.SynthesizeSub:
		case CardListScene.CardListInfoSubType.SynthesizeNormal:
			break;
		default:
			return;
		}

		if (PersistentScene.Static.CardListSetupData.BaseCard == null) {
			return;
		}

		// The base card's slot index is looked up as a recipe key in CraftQRareDataManager.
		_recipeData = PersistentScene.Static.CraftQRareDataManager.GetData(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
		if (_recipeData != null) {
			switch (_type) {
			case CardListScene.CardListInfoSubType.SynthesizeBase:
				// Each case adds the picks from the other two positions, skipping empty ones, then
				// takes its own position's requirement from the recipe.
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[1] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[1].SlotIndex);
				}
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[2] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[2].SlotIndex);
				}

				_materialCardInfo = _recipeData.BaseCardInfo;
				break;
			case CardListScene.CardListInfoSubType.SynthesizeSub:
				// The sub and normal positions allow a joker card; the base position leaves it
				// false.
				_jokerUsable = true;
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[0] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[0].SlotIndex);
				}
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[2] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[2].SlotIndex);
				}

				_materialCardInfo = _recipeData.SubCardInfo;
				break;
			case CardListScene.CardListInfoSubType.SynthesizeNormal:
				_jokerUsable = true;
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[0] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[0].SlotIndex);
				}
				if (PersistentScene.Static.CardListSetupData.SelectedCardList[1] != null) {
					_selectedQRareMaterialCardSlotSet.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[1].SlotIndex);
				}

				_materialCardInfo = _recipeData.NormalCardInfo;
				break;
			}
		}
	}

	/// <summary>
	/// カード選択が行われた時の処理
	/// </summary>
	/// <param name="cardSlotIndex"></param>
	/// <param name="menuController"></param>
	/// <returns></returns>
	public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
	{
		// Clearing before adding makes a new pick replace the previous one.
		cardListUIController.ClearUserCardSelected();
		cardListUIController.AddUserCardSelected(cardSlotIndex);

		return true;
	}

	/// <summary>
	/// カード選択が解除された時の処理
	/// </summary>
	/// <param name="cardSlotIndex"></param>
	/// <param name="menuController"></param>
	/// <returns></returns>
	public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		return true;
	}

	/// <summary>
	/// 外部要因で、情報の更新が必要となった時の処理
	/// </summary>
	/// <param name="menuController"></param>
	public override void Refresh(ICardListController cardListUIController)
	{
		// Reuses the focus path with slot index -1; when no card is found, the disabled
		// placeholders are shown.
		OnFocusCard(-1, cardListUIController);
	}

	/// <summary>
	/// フォーカスが合ったカードが変更された時の処理
	/// </summary>
	/// <param name="cardSlotIndex"></param>
	/// <param name="menuController"></param>
	/// <returns></returns>
	public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
	{
		UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
		CardData cardData = (userCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber) : null;

		if (userCardInfo == null || cardData == null) {
			string disableText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DISABLED_VALUE);

			// Draws a one-slot gauge with nothing filled. An over count of 0 keeps the remaining
			// buttons hidden.
			RefreshGauge(0, 0, 1, 0);
			UIHelper.SetUiLabelText(NeedLevelLabel, disableText);
			UIHelper.SetUiLabelText(CurrLevelLabel, disableText);
			UIHelper.SetUiLabelText(EnhanceCountLabel, disableText + " / " + disableText);
			UIHelper.SetUiLabelText(ItemCountLabel, 0);

			return;
		}

		// Card data EnhanceCount 5 plus an over count of 2 gives a limit of 7. Current and result
		// are passed the same value, so no slot flashes.
		int maxEnhanceCount = cardData.EnhanceCount + userCardInfo.EnhanceOverCount;
		RefreshGauge(userCardInfo.EnhanceCount, userCardInfo.EnhanceCount, maxEnhanceCount, userCardInfo.EnhanceOverCount);

		// Uses the requirement's level with a floor of 1, so 0 becomes 1. A card whose FusionType
		// is Errand always shows 1.
		int needLevel = Math.Max(_materialCardInfo.Level, 1);
		if (cardData.FusionType == (int)CardData.FusionItem.Errand) {
			needLevel = 1;
		}
		UIHelper.SetUiLabelText(NeedLevelLabel, needLevel);
		UIHelper.SetUiLabelText(CurrLevelLabel, userCardInfo.Level);

		bool bOverGauge = (userCardInfo.EnhanceOverCount > 0);

		UIHelper.EnableGameObject(EnhanceOverSeperator, bOverGauge);
		UIHelper.EnableGameObject(EnhanceOverLabel, bOverGauge);

		// With an over count, the text uses the full limit, for example "4 / 7", and the over
		// label is placed after the count label with a 2f gap. Otherwise it uses the card data
		// limit, for example "4 / 5".
		if (bOverGauge) {
			UIHelper.SetUiLabelText(EnhanceCountLabel, userCardInfo.EnhanceCount + " / " + maxEnhanceCount);

			UIHelper.ConcateUiLabelPosition(EnhanceOverLabel, 2f, EnhanceCountLabel);
		}
		else {
			UIHelper.SetUiLabelText(EnhanceCountLabel, userCardInfo.EnhanceCount + " / " + cardData.EnhanceCount);
		}

		// 副産物取得枚数
		int itemCount = CalculateHelper.GetArrayValue(PersistentScene.Static.CommonDataManager.CommonTableData.QRare_ByProduct_Count, userCardInfo.EnhanceCount);
		UIHelper.SetUiLabelText(ItemCountLabel, itemCount);
	}

	/// <summary>
	/// 強化ゲージの表示/非表示を切り替える
	/// </summary>
	/// <param name="currentGauge">現在までの強化ゲージ最大値</param>
	/// <param name="resultGauge">素材選択を行った場合の強化ゲージ最大値</param>
	/// <param name="maxGauge">強化ゲージ上限値</param>
	/// <param name="currentOverCount">現在の超過分</param>
	/// <param name="flashOverGauge">超過分を強制点滅させるかどうか</param>
	private void RefreshGauge(int currentGauge, int resultGauge, int maxGauge, int currentOverCount, bool flashOverGauge = false)
	{
		// Both values are clamped to the limit, so 9 against a limit of 7 fills every slot.
		currentGauge = Math.Min(currentGauge, maxGauge);
		resultGauge = Math.Min(resultGauge, maxGauge);

		// Only existing buttons are touched when the limit is larger than the array.
		int gaugeCount = Math.Min(maxGauge, EnhanceGaugeButtons.Length);
		for (int i = 0; i < gaugeCount; ++i) {
			GameObject gaugeObject = EnhanceGaugeButtons[i];

			UIHelper.EnableGameObject(gaugeObject, true);
			UIButtonController controller = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);
			if (controller != null) {
				// Slots below current are lit, slots below result are lit and flashing, and the
				// rest are unlit. With current 4, result 6 and limit 7: slots 0-3 are lit, 4-5
				// flash, and 6 is unlit.
				if (i < currentGauge) {
					controller.SetButtonEnable(true);
					controller.SetFlash(false);
				}
				else if (i < resultGauge) {
					controller.SetButtonEnable(true);
					controller.SetFlash(true);
				}
				else if (i < maxGauge) {
					controller.SetButtonEnable(false);
					controller.SetFlash(false);
				}
			}
		}

		// Buttons past the limit are shown only when flashing is forced or the card has an over
		// count. They are enabled only when the result fills the gauge.
		bool bOverGauge = (flashOverGauge || currentOverCount > 0);
		// With 10 buttons and a limit of 7, buttons 7-9 are handled here; with a limit of 10 or
		// more, this loop does nothing.
		for (int i = maxGauge; i < EnhanceGaugeButtons.Length; ++i) {
			GameObject gaugeObject = EnhanceGaugeButtons[i];

			UIHelper.EnableGameObject(gaugeObject, bOverGauge);

			if (bOverGauge) {
				UIButtonController controller = UIHelper.GetComponentBySubGameObject<UIButtonController>(gaugeObject);
				if (controller != null) {
					controller.SetButtonEnable(resultGauge == maxGauge);
					controller.SetFlash(flashOverGauge);
				}
			}
		}
	}

	/// <summary>
	/// 選択されているカードのスロットインデックスを取得する
	/// </summary>
	/// <param name="menuController">合成UIコントローラー</param>
	/// <returns>選択されているカードのスロットインデックス</returns>
	public override List<int> GetSelectedCardSlotIndex()
	{
		List<int> indexList = new List<int>();

		// Returns this position's stored pick, or an empty list when the position is empty or the
		// type has no case here, such as SynthesizeTarget.
		switch (_type) {
		case CardListScene.CardListInfoSubType.SynthesizeBase:
			if (PersistentScene.Static.CardListSetupData.SelectedCardList[0] != null) {
				indexList.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[0].SlotIndex);
			}
			break;
		case CardListScene.CardListInfoSubType.SynthesizeSub:
			if (PersistentScene.Static.CardListSetupData.SelectedCardList[1] != null) {
				indexList.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[1].SlotIndex);
			}
			break;
		case CardListScene.CardListInfoSubType.SynthesizeNormal:
			if (PersistentScene.Static.CardListSetupData.SelectedCardList[2] != null) {
				indexList.Add(PersistentScene.Static.CardListSetupData.SelectedCardList[2].SlotIndex);
			}
			break;
		}

		return indexList;
	}

	/// <summary>
	/// 確定ボタンが押された時の処理
	/// </summary>
	/// <returns>true:シーン遷移する/false:シーン遷移しない</returns>
	public override bool OnClickConfirm(ICardListController cardListUIController)
	{
		// Only the first selected card is stored, and with none selected the position is cleared.
		// Types without a case store nothing.
		List<CardSlotInfo> selectedCardInfos = cardListUIController.GetSelectedUserCardSlotInfoList();
		CardSlotInfo selectedCardInfo = selectedCardInfos.Count > 0 ? selectedCardInfos[0] : null;

		switch (_type) {
		case CardListScene.CardListInfoSubType.SynthesizeBase:
			PersistentScene.Static.CardListSetupData.SelectedCardList[0] = selectedCardInfo;
			break;
		case CardListScene.CardListInfoSubType.SynthesizeSub:
			PersistentScene.Static.CardListSetupData.SelectedCardList[1] = selectedCardInfo;
			break;
		case CardListScene.CardListInfoSubType.SynthesizeNormal:
			PersistentScene.Static.CardListSetupData.SelectedCardList[2] = selectedCardInfo;
			break;
		}

		return true;
	}

	/// <summary>
	/// カード一覧に表示するカードの有効状態を取得する
	/// </summary>
	/// <param name="userCardInfo">検査対象のユーザーカード情報</param>
	/// <param name="cardData">検査対象のカードデータ</param>
	/// <param name="baseUserCardInfo">検査基準となるユーザーカード情報</param>
	/// <param name="baseCardData">検査基準となるカードデータ</param>
	/// <returns>カード一覧に表示するカードの有効状態</returns>
	public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData,
			UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
	{
		//-----------------------------------------
		// 基準
		//-----------------------------------------
		if (baseUserCardInfo == null || baseCardData == null) {
			// Without a base card that has a fusion set, every card is None, so the list comes out
			// empty.
			return ValidType.None;
		}

		if (baseCardData.Fusion == (int)CardData.FusionItem.None) {
			return ValidType.None;
		}

		//-----------------------------------------
		// 対象
		//-----------------------------------------
		//合成品種名を持っていること
		if (cardData.Fusion == (int)CardData.FusionItem.None) {
			// From here on, a failing card stays listed but disabled: it has no fusion, cannot be
			// burned, or is already picked for another position.
			return ValidType.Disable;
		}

		//消化可能
		if (!UserCardInfoList.IsBurnAbleCard(userCardInfo)) {
			return ValidType.Disable;
		}

		//他素材用途で、選択済であること
		if (_selectedQRareMaterialCardSlotSet.Contains(userCardInfo.SlotIndex)) {
			return ValidType.Disable;
		}

		return ValidType.Enable;
	}

	/// <summary>
	/// カード一覧情報作成
	/// </summary>
	/// <param name="cardListUIController">カード一覧</param>
	/// <param name="baseUserCardInfo">基準となるユーザーカード情報</param>
	/// <param name="baseCardData">基準となるカードデータ</param>
	/// <param name="clearSelectInfo">選択状態をクリアするか</param>
	/// <returns>作成した一覧</returns>
	public override CardListForRefresh BuildCardListForRefresh(CardListSelectController cardListUIController,
					UserCardInfo baseUserCardInfo, CardData baseCardData, bool clearSelectInfo)
	{
		var result = new CardListForRefresh();

		// A missing base card or no recipe loaded in Initialize gives an empty list.
		if (baseUserCardInfo == null || baseCardData == null || _recipeData == null) {
			return result;
		}

		foreach (UserCardInfo userCardInfo in PersistentScene.Static.UserCardInfoList) {
			CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
			if (cardData == null) {
				continue;
			}

			// 素材可能かチェック
			if (!IsValidMaterialCard(userCardInfo, cardData)) {
				// Cards that fail the material requirement are left out entirely, unlike
				// IsValidCardOnList failures, which stay listed as disabled.
				continue;
			}

			ValidType validType = IsValidCardOnList(userCardInfo, cardData, baseUserCardInfo, baseCardData);
			if (validType == ValidType.None) {
				continue;
			}

			if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData)) {
				continue;
			}

			switch (validType) {
			case ValidType.Enable:
				result.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
				break;
			case ValidType.Disable:
				result.UserCardList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
				// Disabled cards are listed and also recorded in DisableCardSlotList.
				result.DisableCardSlotList.Add(userCardInfo.SlotIndex);
				break;
			}
		}

		return result;
	}

	/// <summary>
	/// Checks the card against this position's requirement and the joker flag set in Initialize.
	/// </summary>
	private bool IsValidMaterialCard(UserCardInfo userCardInfo, CardData cardData)
	{
		if (!CraftCalculator.CheckUniqueMaterialValid(
				userCardInfo,
				cardData,
				_materialCardInfo,
				_jokerUsable)) {

			return false;
		}

		return true;
	}

	#endregion // メソッド
}
