/*
 * Lists QRare craft recipes as selectable cards and shows what each recipe needs.
 * BuildCardListForRefresh turns every recipe in CraftQRareDataManager into a card entry whose slot
 * index is the recipe Index, and it remembers those entries in _recipeCardDic. Focusing an entry
 * looks the recipe up again by that index and shows the level and skills required for its base,
 * sub and normal materials. Confirming turns the chosen recipe's card into
 * CardListSetupData.BaseCard and empties SelectedCardList, so the dictionary must have been filled
 * by a build before OnClickConfirm runs.
 */
using Shared;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;
using System.Collections.Generic;

using UI.CardList.InfoSub;

/// <summary>
/// XレアトランスのカードリストUIを操作するクラス
/// </summary>
public class CardListInfoQRareBase : CardListInfoSubBase
{
	/// <summary>
	/// Groups the level and skill labels for one material requirement; the three fields below hold
	/// one group each.
	/// </summary>
	[System.Serializable]
	public class MaterialCarfdInfo
	{
		public UILabel LevelLabel;
		public UILabel SkillLabel;
	}

	#region プロパティ

	/// <summary>ベースカード</summary>
	public MaterialCarfdInfo BaseCard;
	/// <summary>サブカード</summary>
	public MaterialCarfdInfo SubCard;
	/// <summary>通常カード</summary>
	public MaterialCarfdInfo NormalCard;

	#endregion // プロパティ

	#region メンバー

	/// <summary>
	/// Maps each listed entry's slot index, which is the recipe Index, to the card info built for
	/// it. It is refilled by BuildCardListForRefresh and read by OnClickConfirm.
	/// </summary>
	private Dictionary<int, UserCardInfo> _recipeCardDic = new Dictionary<int, UserCardInfo>();

	#endregion // メンバー

	#region メソッド

	public override void Initialize(CardListScene scene)
	{
		// Turns off the growing and in-use icons on list entries and shows boost values as a
		// flash.
		scene.CardListSelectController.CardInfos.UseGrowing = false;
		scene.CardListSelectController.CardInfos.UseUsingIcon = false;

		scene.CardListSelectController.BoostValueShowType = BoostValueShowType.Flash;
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
		// Reuses the focus path with slot index -1; a failed recipe lookup blanks every label.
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
		// The focus index is used as a recipe Index, matching the slot index given to each entry
		// in BuildCardListForRefresh. If no recipe is found, all six labels are blanked.
		CraftUniqueData craftQRareData = PersistentScene.Static.CraftQRareDataManager.GetData(cardSlotIndex);
		if (craftQRareData == null) {
			UIHelper.SetUiLabelText(BaseCard.LevelLabel, string.Empty);
			UIHelper.SetUiLabelText(BaseCard.SkillLabel, string.Empty);

			UIHelper.SetUiLabelText(SubCard.LevelLabel, string.Empty);
			UIHelper.SetUiLabelText(SubCard.SkillLabel, string.Empty);

			UIHelper.SetUiLabelText(NormalCard.LevelLabel, string.Empty);
			UIHelper.SetUiLabelText(NormalCard.SkillLabel, string.Empty);

			return;
		}

		// A level of 0 or less leaves the label empty. Otherwise the localized CARD_LEVEL message
		// receives the number in its "value" placeholder.
		if (craftQRareData.BaseCardInfo.Level > 0) {
			string valueText = string.Format("{0}", craftQRareData.BaseCardInfo.Level);
			string lvText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_LEVEL, "value", valueText);

			UIHelper.SetUiLabelText(BaseCard.LevelLabel, lvText);
		}
		else {
			UIHelper.SetUiLabelText(BaseCard.LevelLabel, string.Empty);
		}

		string baseSkillText = string.Empty;
		// Joins skill short names with " / ", adding the separator only once some text exists.
		// Skills with no data (looked up with a second argument of 1) are skipped, so ids A,
		// unknown, B give "A / B".
		foreach (int skillId in craftQRareData.BaseCardInfo.SkillList) {
			SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(skillId, 1);
			if (skillData == null) {
				continue;
			}

			if (!string.IsNullOrEmpty(baseSkillText)) {
				baseSkillText += " / ";
			}
			baseSkillText += skillData.ShortName;
		}

		//スキル
		UIHelper.SetUiLabelText(BaseCard.SkillLabel, baseSkillText);

		// Same level and skill rendering as the base card, applied to the sub material
		// requirement.
		if (craftQRareData.SubCardInfo.Level > 0) {
			string valueText = string.Format("{0}", craftQRareData.SubCardInfo.Level);
			string lvText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_LEVEL, "value", valueText);

			UIHelper.SetUiLabelText(SubCard.LevelLabel, lvText);
		}
		else {
			UIHelper.SetUiLabelText(SubCard.LevelLabel, string.Empty);
		}

		string subSkillText = string.Empty;
		foreach (int skillId in craftQRareData.SubCardInfo.SkillList) {
			SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(skillId, 1);
			if (skillData == null) {
				continue;
			}

			if (!string.IsNullOrEmpty(subSkillText)) {
				subSkillText += " / ";
			}
			subSkillText += skillData.ShortName;
		}

		//スキル
		UIHelper.SetUiLabelText(SubCard.SkillLabel, subSkillText);

		// Same rendering again, for the normal material requirement.
		if (craftQRareData.NormalCardInfo.Level > 0) {
			string valueText = string.Format("{0}", craftQRareData.NormalCardInfo.Level);
			string lvText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_LEVEL, "value", valueText);

			UIHelper.SetUiLabelText(NormalCard.LevelLabel, lvText);
		}
		else {
			UIHelper.SetUiLabelText(NormalCard.LevelLabel, string.Empty);
		}

		string normalSkillText = string.Empty;
		foreach (int skillId in craftQRareData.NormalCardInfo.SkillList) {
			SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(skillId, 1);
			if (skillData == null) {
				continue;
			}

			if (!string.IsNullOrEmpty(normalSkillText)) {
				normalSkillText += " / ";
			}
			normalSkillText += skillData.ShortName;
		}

		//スキル
		UIHelper.SetUiLabelText(NormalCard.SkillLabel, normalSkillText);
	}

	/// <summary>
	/// 選択されているカードのスロットインデックスを取得する
	/// </summary>
	/// <param name="menuController">合成UIコントローラー</param>
	/// <returns>選択されているカードのスロットインデックス</returns>
	public override List<int> GetSelectedCardSlotIndex()
	{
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
		// The selected index must be a key added by the latest BuildCardListForRefresh; otherwise
		// the Dictionary indexer throws KeyNotFoundException. The recipe's card is wrapped as the
		// base card passed on through the setup data.
		List<int> selectedCardInfos = cardListUIController.GetSelectedUserCardIndices();
		if (selectedCardInfos.Count > 0) {
			PersistentScene.Static.CardListSetupData.BaseCard = new CardSlotInfo(_recipeCardDic[selectedCardInfos[0]]);
		}
		else {
			PersistentScene.Static.CardListSetupData.BaseCard = null;
		}

		// Empties the material picks held in the shared setup data, so earlier picks are not
		// carried into the newly chosen recipe.
		PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();

		return true;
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
		// Cleared first, so the map only holds entries from this build.
		_recipeCardDic.Clear();

		CardListForRefresh result = new CardListForRefresh();

		foreach (CraftUniqueData recipeData in PersistentScene.Static.CraftQRareDataManager) {
			CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(recipeData.CardNumber);
			if (cardData == null) {
				continue;
			}

			// Builds a card info from the card data alone and gives it the recipe Index as its
			// slot index. The list, the focus lookup and the dictionary all key on this value.
			UserCardInfo currentRecipeCardInfo = new UserCardInfo(cardData);
			currentRecipeCardInfo.SlotIndex = recipeData.Index;

			// Uses the inherited validity check. A result of None drops the recipe from the list
			// entirely.
			ValidType validType = IsValidCardOnList(currentRecipeCardInfo, cardData, baseUserCardInfo, baseCardData);
			if (validType == ValidType.None) {
				continue;
			}

			if (!PersistentScene.Static.CardListSetupData.SortMode.IsValid(cardData)) {
				continue;
			}

			switch (validType) {
			case ValidType.Enable:
				result.UserCardList.Add(new MixCardData(currentRecipeCardInfo, cardData, BoostCheckType.CheckPersistent));
				break;
			case ValidType.Disable:
				result.UserCardList.Add(new MixCardData(currentRecipeCardInfo, cardData, BoostCheckType.CheckPersistent));
				// Disabled recipes are still listed, and their slot is also recorded in
				// DisableCardSlotList.
				result.DisableCardSlotList.Add(currentRecipeCardInfo.SlotIndex);
				break;
			}

			// Every recipe that got this far is stored, disabled ones included. Dictionary.Add
			// throws ArgumentException if two recipes share an Index.
			_recipeCardDic.Add(currentRecipeCardInfo.SlotIndex, currentRecipeCardInfo);
		}

		return result;
	}

	#endregion // メソッド
}
