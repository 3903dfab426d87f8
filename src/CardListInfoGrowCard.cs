/*
 * Drives the card-list info panel for picking one card to grow. Focusing a card shows its current
 * and maximum level, a time estimate to the next level and an FP cost checked against the
 * account's current FP. Selection is single: confirming writes the chosen card to the shared
 * CardListSetupData.BaseCard, which Initialize clears and GetSelectedCardSlotIndex reads back.
 * IsValidCardOnList greys out cards that cannot be grown.
 */
using System.Collections.Generic;

using Shared;
using Shared.DataClass;
using Shared.Helper;

using UI.CardList.InfoSub;
using UnityEngine;

/// <summary>
/// カード強化カード情報クラス
/// </summary>
public class CardListInfoGrowCard : CardListInfoSubBase
{
	#region プロパティ

	/// <summary>現在レベルラベル</summary>
	public UILabel CurLevelLabel;
	/// <summary>最大レベルラベル</summary>
	public UILabel MaxLevelLabel;
	/// <summary>所要時間（時間）ラベル</summary>
	public UILabel TimeHourLabel;
	/// <summary>所要時間（時間単位）ラベル</summary>
	public UILabel TimeHourTextLabel;
	/// <summary>所要時間（分）ラベル</summary>
	public UILabel TimeMinuteLabel;
	/// <summary>所要時間（分単位）ラベル</summary>
	public UILabel TimeMinuteTextLabel;
	/// <summary>所要時間（不明）ラベル</summary>
	public UILabel TimeUnknownLabel;
	/// <summary>必要スタミナラベル</summary>
	public UILabel FpCostLabel;
	/// <summary>現在のスタミナ</summary>
	public UILabel FpCurrentLabel;

	/// <summary>通常カラー</summary>
	public Color CostColorNormal;
	/// <summary>オーバーカラー</summary>
	public Color CostColorExceed;

	#endregion // プロパティ

	#region メンバー

	#endregion // メンバー

	#region メソッド

	/// <summary>
	/// Clears the shared base card, so GetSelectedCardSlotIndex reports nothing until
	/// OnClickConfirm stores a new pick.
	/// </summary>
	public override void Initialize(CardListScene scene)
	{
		PersistentScene.Static.CardListSetupData.BaseCard = null;
	}

	/// <summary>
	/// カード選択が行われた時の処理
	/// </summary>
	/// <param name="cardSlotIndex"></param>
	/// <param name="menuController"></param>
	/// <returns></returns>
	public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
	{
		// Clearing before adding makes a new pick replace the previous one instead of adding to
		// it.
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
		// Keeps no state of its own, so it only returns true.
		return true;
	}

	/// <summary>
	/// 外部要因で、情報の更新が必要となった時の処理
	/// </summary>
	/// <param name="menuController"></param>
	public override void Refresh(ICardListController cardListUIController)
	{
		// Reuses the focus path with slot index -1. When GetInfo finds no card for that index, the
		// panel falls back to the disabled placeholders.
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
		string disabledText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DISABLED_VALUE);

		UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
		CardData cardData = (userCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber) : null;
		// If either lookup fails, every value goes to the disabled state. The time labels are
		// hidden, the unknown-time label is shown, all texts get the disabled message, and the
		// cost color is reset so an earlier exceed color does not linger.
		if (userCardInfo == null || cardData == null) {
			UIHelper.EnableGameObject(TimeHourLabel, false);
			UIHelper.EnableGameObject(TimeHourTextLabel, false);
			UIHelper.EnableGameObject(TimeMinuteLabel, false);
			UIHelper.EnableGameObject(TimeMinuteTextLabel, false);
			UIHelper.EnableGameObject(TimeUnknownLabel, true);

			UIHelper.SetUiLabelText(CurLevelLabel, disabledText);
			UIHelper.SetUiLabelText(MaxLevelLabel, disabledText);
			UIHelper.SetUiLabelText(TimeUnknownLabel, disabledText);
			UIHelper.SetUiLabelText(FpCostLabel, disabledText);
			UIHelper.SetUiLabelText(FpCurrentLabel, disabledText);

			UIHelper.SetUiWidgetColor(FpCostLabel, CostColorNormal);

			return;
		}

		// Re-enables the hour and minute labels that the empty branch or an earlier short time may
		// have hidden.
		UIHelper.EnableGameObject(TimeHourLabel, true);
		UIHelper.EnableGameObject(TimeHourTextLabel, true);
		UIHelper.EnableGameObject(TimeMinuteLabel, true);
		UIHelper.EnableGameObject(TimeMinuteTextLabel, true);
		UIHelper.EnableGameObject(TimeUnknownLabel, false);

		UIHelper.SetUiLabelText(CurLevelLabel, userCardInfo.Level);
		UIHelper.SetUiLabelText(MaxLevelLabel, cardData.GetMaxLevel(userCardInfo.EvolveCount));

		// Rarity picks the column in both FP cost tables. Rarity 1 gives index 0, and rarity 3
		// gives (3-1)*2 = 4.
		int breedLevel = (cardData.Rarity - 1) * 2;
		int fpBase = CalculateHelper.GetArrayValue(PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Fp_Cost_Base, breedLevel);
		int fpAdd = CalculateHelper.GetArrayValue(PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Fp_Cost_Add, breedLevel);

		//残り時間
		long exp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(userCardInfo.Level);
		// The first constant is divided by 1000f, so a stored 1500 is passed as 1.5. The result is
		// split below as minutes: 135 becomes hour 2 and minute 15.
		int costSec = RecoverCardAccelCalcluator.GetHatchTimeMin(exp, PersistentScene.Static.CommonDataManager.CommonTableData.AddGrow_Constant1 / 1000f, PersistentScene.Static.CommonDataManager.CommonTableData.AddGrow_Constant2);
		int costHour = costSec / 60;
		int costMinute = costSec % 60;
		// Under an hour, both hour labels are hidden, so 45 shows only the minute value and its
		// unit.
		if (costHour > 0) {
			UIHelper.SetUiLabelText(TimeHourLabel, costHour);
		}
		else {
			UIHelper.EnableGameObject(TimeHourLabel, false);
			UIHelper.EnableGameObject(TimeHourTextLabel, false);
		}
		UIHelper.SetUiLabelText(TimeMinuteLabel, costMinute);

		//スタミナ
		int fp = RecoverCardAccelCalcluator.GetFpCost(fpBase, fpAdd, userCardInfo.Level);
		// Uses thousands separators, so 12345 is shown as "12,345".
		UIHelper.SetUiLabelText(FpCostLabel, string.Format("{0:#,##0}", fp));
		UIHelper.SetUiLabelText(FpCurrentLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Fp));

		// A cost of 0 is never treated as exceeding. A cost of 120 against 100 FP switches the
		// label to the exceed color.
		bool isOverFP = (fp > 0 && fp > PersistentScene.Static.AccountInfo.Fp);
		UIHelper.SetUiWidgetColor(FpCostLabel, (isOverFP) ? CostColorExceed : CostColorNormal);
	}

	/// <summary>
	/// 選択されているカードのスロットインデックスを取得する
	/// </summary>
	/// <param name="menuController">合成UIコントローラー</param>
	/// <returns>選択されているカードのスロットインデックス</returns>
	public override List<int> GetSelectedCardSlotIndex()
	{
		// Holds zero or one index, taken from the base card stored by OnClickConfirm.
		List<int> indexList = new List<int>();

		//合成ベースカード
		if (PersistentScene.Static.CardListSetupData.BaseCard != null) {
			indexList.Add(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
		}

		return indexList;
	}

	/// <summary>
	/// 確定ボタンが押された時の処理
	/// </summary>
	/// <returns>true:シーン遷移する/false:シーン遷移しない</returns>
	public override bool OnClickConfirm(ICardListController cardListUIController)
	{
		// Only the first selected card is kept. With nothing selected, the base card is cleared,
		// and true is returned either way.
		List<CardSlotInfo> selectedCardInfos = cardListUIController.GetSelectedUserCardSlotInfoList();
		PersistentScene.Static.CardListSetupData.BaseCard = (selectedCardInfos.Count > 0) ? selectedCardInfos[0] : null;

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
		//最大Lvを下回っていること
		if (userCardInfo.Level >= cardData.GetMaxLevel(userCardInfo.EvolveCount)) {
			// The checks run in order, and the first failure disables the card. This method never
			// returns None; a card that passes all four checks is Enable.
			return ValidType.Disable;
		}

		//編成及び進化素材に設定されていないこと
		if (PersistentScene.Static.UserCardDeckManager.IsEquipedCardSlotIndex(userCardInfo.SlotIndex)) {
			return ValidType.Disable;
		}

		//品種名が設定された合成を持つこと
		if (cardData.Fusion == (int)CardData.FusionItem.None) {
			return ValidType.Disable;
		}
                
		//温め中でないこと
		if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardInfo.SlotIndex)) {
			return ValidType.Disable;
		}

		return ValidType.Enable;
	}

	#endregion // メソッド
}
