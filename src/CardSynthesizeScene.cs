/*
 * Runs the card synthesis screen. The player picks a target recipe and three material cards (base,
 * sub and normal), sees the item and money cost, and sends the synthesis request to the server.
 * The selection is kept in PersistentScene.Static.CardListSetupData (type, BaseCard and
 * SelectedCardList), which the card list scene fills before returning here. On Start,
 * RefreshOverall rebuilds the three slots and the card widgets from that data, then
 * RefreshMaterial lists the required items and ends in UpdateCost, which reads the material result
 * to enable the OK button. After a successful response, local item and card lists are updated, the
 * result effect refreshes the slots on its first frame, and closing it rebuilds the materials and
 * shows a by-product popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using Shared.CraftQRare;
using Shared.Helper;
using UnityEngine;

public class CardSynthesizeScene : BaseScene
{
	
	/// <summary>
	/// Widgets bound in the inspector: labels, card slots, the material grid with its row template,
	/// cost colors and the OK button.
	/// </summary>
	[System.Serializable]
	public class CardSynthesizeInfoContainer
	{
		public UILabel	MoneyLabel;
		public GameObject	ButtonTargetCard;
		public Transform	PositionTargetCard;
		public Vector3		CardSize;

		public SynthesizeCardComponent	CardPrime;
		public SynthesizeCardComponent	CardSub1;
		public SynthesizeCardComponent	CardSub2;

		public UIGrid	GridMaterial;
		public GameObject	TemplateMaterial;
		
		public UILabel	CostMoneyLabel;
		public Color	CostColorNormal;
		public Color	CostColorExceed;

		public UILabel	SpecialMaerialCountLabel;

		public UIButtonController	OkButton;
	}
	public CardSynthesizeInfoContainer	CardSynthesizeInfos;

	/// <summary>
	/// State of one material slot: the recipe's requirement for that slot (skills and level), the
	/// user card placed in it, and the display mode its widget should use.
	/// </summary>
	public class	RecipeCardInfo
	{
		public SynthesizeCardComponent.UIModeEnum	UIMode;
		public UserCardInfo	UserCardInfo;
		public CardData	CardData;
		public List<int>	SkillNumbers	= new List<int>();
		public int	CardLevel;

		/// <summary>
		/// Looked up in a common table by the card's EnhanceCount, so a more enhanced card can
		/// yield a different number of by-product items; an empty slot adds zero.
		/// </summary>
		public int	ByProductCount
		{
			get
			{
				if(UserCardInfo == null)
				{
					return 0;
				}
	
				int	byProductCount	= CalculateHelper.GetArrayValue(PersistentScene.Static.CommonDataManager.CommonTableData.QRare_ByProduct_Count, UserCardInfo.EnhanceCount);
				return	byProductCount;
			}
		}

		public void	Reset()
		{
			UIMode	= SynthesizeCardComponent.UIModeEnum.BaseNone;
			UserCardInfo	= null;
			CardData = null;
			SkillNumbers.Clear();
			CardLevel = 0;
		}

		/// <summary>
		/// Rebuilds the slot from scratch: it copies the recipe's skills and level, takes the card
		/// at position index of the shared selection, and then discards the card if it is locked or
		/// fails CraftCalculator.CheckUniqueMaterialValid.
		/// </summary>
		public void	SetValue(CardData baseCardData, CraftUniqueDataSub recipeData, List<CardSlotInfo> selectedCardList, int index, bool jokerUsable)
		{
			Reset();
			SkillNumbers.Clear();
			SkillNumbers.AddRange(recipeData.SkillList);
			CardLevel = recipeData.Level;
			// The selection can hold fewer than three entries, for example after it was cleared,
			// so the index is checked before it is read.
			if(selectedCardList.Count > index)
			{
				CardSlotInfo	cardSlotInfo	= PersistentScene.Static.CardListSetupData.SelectedCardList[index];
				if(cardSlotInfo != null)
				{
					UserCardInfo	= PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotInfo.SlotIndex);
				}
			}
			if(UserCardInfo != null)
			{
				if(UserCardInfo.Locked == true)
				{
					UserCardInfo	= null;
				}
			}
			if(UserCardInfo != null)
			{
				CardData	= PersistentScene.Static.CardDataManager.GetCardData(UserCardInfo.CardNumber);
			}
			// A rejected card is also nulled in the shared selection, so it is not carried into
			// the next card list visit.
			if(CraftCalculator.CheckUniqueMaterialValid(UserCardInfo, CardData, recipeData, jokerUsable) == false)
			{
				UserCardInfo	= null;
				if(selectedCardList.Count > index)
				{
					PersistentScene.Static.CardListSetupData.SelectedCardList[index]	= null;
				}
			}
			// CardExist means a usable card is in the slot; BaseExist means a target is chosen but
			// the slot is empty; BaseNone means there is no target, and the click handlers then
			// ignore the slot.
			if(UserCardInfo == null)
			{
				UIMode	= (baseCardData != null)? SynthesizeCardComponent.UIModeEnum.BaseExist: SynthesizeCardComponent.UIModeEnum.BaseNone;
			}
			else
			{
				UIMode	= SynthesizeCardComponent.UIModeEnum.CardExist;
			}
		}
	}
	/// <summary>
	/// The three slots map to selection indices 0, 1 and 2 and to the CardPrime, CardSub1 and
	/// CardSub2 widgets, in that order.
	/// </summary>
	private	RecipeCardInfo	_baseCardInfo	= new RecipeCardInfo();
	private	RecipeCardInfo	_subCardInfo	= new RecipeCardInfo();
	private	RecipeCardInfo	_normalCardInfo	= new RecipeCardInfo();

	private	CraftUniqueData	_recipeData;
	private	CardData	_baseCardData;
	private	GameObject	_baseCardObject;

	/// <summary>
	/// Sum of the three slots' ByProductCount, shown in the special material label.
	/// </summary>
	private	int	_totalByProductItem;
	/// <summary>
	/// Items added by the last successful response; ShowByProductPanel shows them after the result
	/// effect closes.
	/// </summary>
	private	RewardItemData[]	_byProductItem;

	/// <summary>
	/// Set by RefreshMaterial and read by UpdateCost; it stays false when there is no recipe.
	/// </summary>
	private	bool	_enoughMaterial;

	/// <summary>
	/// A money change reformats the balance and recomputes the cost color and the OK button,
	/// because affordability depends on the balance.
	/// </summary>
	public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		base.OnStatModified(statType, isInitial, value, modifiedAmount);
		switch(statType)
		{
		case StatType.Money:
			// The "#,##0" format groups thousands, so 1234567 shows as "1,234,567".
			UIHelper.SetUiLabelText(CardSynthesizeInfos.MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
			UpdateCost();
			break;
		}
	}

	void Awake()
	{
		if(BaseStatTemplateComponent != null)
		{
			BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
		}
		// The template row only serves as a source for copies, one per material, so the template
		// itself is hidden.
		UIHelper.EnableGameObject(CardSynthesizeInfos.TemplateMaterial, false);


		UIHelper.RegisterUIButtonHandler(CardSynthesizeInfos.ButtonTargetCard, this.gameObject, OnClickTargetCard);
		UIHelper.RegisterUIButtonHandler(CardSynthesizeInfos.OkButton.ButtonEnable, this.gameObject, OnClickSnthesize);
		UIHelper.RegisterUIButtonHandler(CardSynthesizeInfos.CardPrime.ButtonSelect, this.gameObject, OnClickBaseCard);
		UIHelper.RegisterUIButtonHandler(CardSynthesizeInfos.CardSub1.ButtonSelect, this.gameObject, OnClickSubCard);
		UIHelper.RegisterUIButtonHandler(CardSynthesizeInfos.CardSub2.ButtonSelect, this.gameObject, OnClickNormalCard);
	}
	
	void Start()
	{
		// RefreshMaterial must run after RefreshOverall, because it reads _recipeData and the slot
		// cards that RefreshOverall sets.
		RefreshOverall();
		RefreshMaterial();
	}

	void RefreshOverall()
	{
		_recipeData	= null;
		_baseCardData	= null;

		_totalByProductItem	= 0;

		_baseCardInfo.Reset();
		_subCardInfo.Reset();
		_normalCardInfo.Reset();

		// Arriving from any flow other than synthesis means the shared selection belongs to
		// another screen, so it is cleared and the slots stay reset.
		if(PersistentScene.Static.CardListSetupData.Type != CardListScene.CardListInfoSubType.SynthesizeTarget
			&& PersistentScene.Static.CardListSetupData.Type != CardListScene.CardListInfoSubType.SynthesizeBase
			&& PersistentScene.Static.CardListSetupData.Type != CardListScene.CardListInfoSubType.SynthesizeSub
			&& PersistentScene.Static.CardListSetupData.Type != CardListScene.CardListInfoSubType.SynthesizeNormal
			)
		{
			PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
		}
		else
		{
			if(PersistentScene.Static.CardListSetupData.BaseCard != null)
			{
				// The recipe is found by the BaseCard's SlotIndex, and the target card data comes
				// from the recipe's CardNumber.
				_recipeData	= PersistentScene.Static.CraftQRareDataManager.GetData(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
				_baseCardData	= (_recipeData != null)? PersistentScene.Static.CardDataManager.GetCardData(_recipeData.CardNumber): null;
			}
			// Without a recipe, an empty sub-recipe still gives SetValue a skill list and level to
			// copy.
			CraftUniqueDataSub	baseCardRecipeData	= (_recipeData != null)? _recipeData.BaseCardInfo: new CraftUniqueDataSub();
			// Only the base slot passes jokerUsable as false; the sub and normal slots accept
			// jokers.
			_baseCardInfo.SetValue(_baseCardData, baseCardRecipeData, PersistentScene.Static.CardListSetupData.SelectedCardList, 0, false);

			CraftUniqueDataSub	subCardRecipeData	= (_recipeData != null)? _recipeData.SubCardInfo: new CraftUniqueDataSub();
			_subCardInfo.SetValue(_baseCardData, subCardRecipeData, PersistentScene.Static.CardListSetupData.SelectedCardList, 1, true);

			CraftUniqueDataSub	normalCardRecipeData	= (_recipeData != null)? _recipeData.NormalCardInfo: new CraftUniqueDataSub();
			_normalCardInfo.SetValue(_baseCardData, normalCardRecipeData, PersistentScene.Static.CardListSetupData.SelectedCardList, 2, true);
		}

		// For example, slot counts of 1, 0 and 2 give a total of 3.
		_totalByProductItem	= _baseCardInfo.ByProductCount + _subCardInfo.ByProductCount + _normalCardInfo.ByProductCount;
		RefreshUi();
	}

	void	BuildTargetCardImage()
	{
		// The previous target image is removed first so that repeated refreshes do not stack
		// images.
		Destroy(_baseCardObject);
		if(_baseCardData == null)
		{
			return;
		}
			
		// The preview is drawn from a new UserCardInfo built from the target's card data, not from
		// a card the user owns.
		UserCardInfo	userCardInfo	= new UserCardInfo(_baseCardData);
		BuildCardInfo	buildCardInfo	= new BuildCardInfo(userCardInfo, _baseCardData, CardSynthesizeInfos.CardSize, CardSynthesizeInfos.PositionTargetCard.transform, null)	{BoostValueShowType = BoostValueShowType.Flash};
		_baseCardObject	= PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
		
		// Tapping the preview reopens target selection, the same as the target button.
		UIHelper.RegisterUIButtonHandler(_baseCardObject, this.gameObject, OnClickTargetCard);
	}

	void	RefreshMaterial()
	{
		// show is the constant true, so comparing against it is a plain boolean test.
		const	bool	show	= true;
			
		UIHelper.ClearListObjectComponent(CardSynthesizeInfos.GridMaterial);

		_enoughMaterial	= false;
		bool	isFirst	= false;
		if(_recipeData != null)
		{
			// One entry per slot in the fixed order base, sub, normal; null marks an empty slot so
			// the positions stay aligned for GetUniqueMaterialSaleCount.
			List<CraftUniqueSaleInfo>	saleInfoList	= new List<CraftUniqueSaleInfo>();

			if(_baseCardInfo.UserCardInfo != null && _baseCardInfo.CardData != null)
			{
				saleInfoList.Add(new CraftUniqueSaleInfo{CardLevel = _baseCardInfo.UserCardInfo.Level, Joker = _baseCardInfo.CardData.FusionType == (int)FusionType.Joker});
			}
			else
			{
				saleInfoList.Add(null);
			}
			if(_subCardInfo.UserCardInfo != null && _subCardInfo.CardData != null)
			{
				saleInfoList.Add(new CraftUniqueSaleInfo{CardLevel = _subCardInfo.UserCardInfo.Level, Joker = _subCardInfo.CardData.FusionType == (int)FusionType.Joker});
			}
			else
			{
				saleInfoList.Add(null);
			}
			if(_normalCardInfo.UserCardInfo != null && _normalCardInfo.CardData != null)
			{
				saleInfoList.Add(new CraftUniqueSaleInfo{CardLevel = _normalCardInfo.UserCardInfo.Level, Joker = _normalCardInfo.CardData.FusionType == (int)FusionType.Joker});
			}
			else
			{
				saleInfoList.Add(null);
			}

			// Starts true, and any short material sets it false; a recipe that lists no materials
			// leaves it true.
			_enoughMaterial	= true;
			foreach(KeyValuePair<int, int> keyValuePair in _recipeData.Material)
			{
				ItemData	itemData	= PersistentScene.Static.ItemDataManager.GetItemData(keyValuePair.Key);
				if(itemData == null)
				{
					// Items missing from the item data are skipped and do not affect
					// _enoughMaterial.
					continue;
				}

				CraftMaterialTemplateComponent	templateComponent	= UIHelper.AddListObject<CraftMaterialTemplateComponent>(CardSynthesizeInfos.TemplateMaterial, CardSynthesizeInfos.GridMaterial);
				if(templateComponent == null)
				{
					continue;
				}
				int	itemCount	= PersistentScene.Static.UserItemInfoList.GetItemCount(itemData.Number);
				templateComponent.ItemData	= itemData;

				int	costCount	= keyValuePair.Value;
				// The discount from the slotted cards is subtracted and clamped at zero: a cost of
				// 10 with a discount of 3 shows 7, and a discount of 12 shows 0.
				int	byProductItemCount	= CraftCalculator.GetUniqueMaterialSaleCount(costCount, _recipeData, PersistentScene.Static.CommonDataManager.CommonTableData, saleInfoList);
				costCount	= Math.Max(costCount - byProductItemCount, 0);

				UIHelper.RegisterUIButtonHandler(templateComponent, base.gameObject, OnClickMaterial);
				UIHelper.SetUiLabelText(templateComponent.NameLabel, itemData.Name);
				UIHelper.SetUiLabelText(templateComponent.CostCountLabel, costCount);
				UIHelper.SetUiLabelText(templateComponent.CountLabel, itemCount);

				// The discounted cost, not the listed cost, is compared with the owned count.
				bool	isMaterialLack	= costCount > itemCount;
				if(isMaterialLack == true)
				{
					_enoughMaterial	= false;
					UIHelper.SetUiWidgetColor(templateComponent.CountLabel, templateComponent.MaterialLackColor);
					UIHelper.SetUiWidgetColor(templateComponent.AnyUseLabel, templateComponent.MaterialLackColor);
				}
				UIHelper.EnableGameObject(templateComponent.ShadePanel, isMaterialLack == show);

				GameObject	itemObject	= PersistentScene.Static.BuildItemImage(itemData, templateComponent.ThumbSize, templateComponent.ThumbPosition.transform);
				ItemImageComponent	component	= itemObject.GetComponent<ItemImageComponent>();
				component.EnableBackground(false);

				// Drag scrolling is set up only when at least one row was built.
				isFirst	= true;
			}
		}
		if(isFirst == true)
		{
			UIHelper.InitDrag(CardSynthesizeInfos.GridMaterial);
		}

		// UpdateCost runs last because it reads the _enoughMaterial just computed.
		UpdateCost();
	}

	void UpdateCost()
	{
		const	bool	show	= true;

		// With no recipe, the cost shows 0 in the normal color; RefreshUi has already disabled the
		// OK button in this case.
		if(_recipeData == null)
		{
			UIHelper.SetUiLabelText(CardSynthesizeInfos.CostMoneyLabel, 0);
			UIHelper.SetUiWidgetColor(CardSynthesizeInfos.CostMoneyLabel, CardSynthesizeInfos.CostColorNormal);
			return;
		}
		UIHelper.SetUiLabelText(CardSynthesizeInfos.CostMoneyLabel, _recipeData.Price < 0? string.Format("- {0:#,##0}", _recipeData.Price): string.Format("{0:#,##0}", _recipeData.Price));

		// A price of zero or less can never exceed the balance.
		bool	exceedMoney	= (_recipeData.Price > 0) && _recipeData.Price > PersistentScene.Static.AccountInfo.Money;
		UIHelper.SetUiWidgetColor(CardSynthesizeInfos.CostMoneyLabel, exceedMoney == true? CardSynthesizeInfos.CostColorExceed: CardSynthesizeInfos.CostColorNormal);

		// OK is enabled only when the money suffices, all three slots hold cards and every
		// material is covered.
		bool	active	= !exceedMoney && CheckSynthsizeAble() && _enoughMaterial == show;
		CardSynthesizeInfos.OkButton.SetButtonEnable(active);
	}

	/// <summary>
	/// True only when a recipe is set and every slot is in CardExist mode.
	/// </summary>
	bool	CheckSynthsizeAble()
	{
		if(_recipeData == null)
		{
			return	false;
		}

		if(_baseCardInfo.UIMode != SynthesizeCardComponent.UIModeEnum.CardExist
			|| _subCardInfo.UIMode != SynthesizeCardComponent.UIModeEnum.CardExist
			|| _normalCardInfo.UIMode != SynthesizeCardComponent.UIModeEnum.CardExist
			)
		{
			return	false;
		}

		return	true;
	}
		
	void	RefreshUi()
	{
		CardSynthesizeInfos.CardPrime.SetMode(_baseCardInfo.UIMode, _baseCardInfo.UserCardInfo, _baseCardInfo.SkillNumbers, _baseCardInfo.CardLevel);
		CardSynthesizeInfos.CardSub1.SetMode(_subCardInfo.UIMode, _subCardInfo.UserCardInfo, _subCardInfo.SkillNumbers, _subCardInfo.CardLevel);
		CardSynthesizeInfos.CardSub2.SetMode(_normalCardInfo.UIMode, _normalCardInfo.UserCardInfo, _normalCardInfo.SkillNumbers, _normalCardInfo.CardLevel);

		// Without a target, the target button is shown, cost and by-product labels are hidden, and
		// OK is disabled.
		if(_recipeData == null || _baseCardData == null)
		{
			UIHelper.EnableGameObject(CardSynthesizeInfos.ButtonTargetCard, true);
			UIHelper.EnableGameObject(CardSynthesizeInfos.CostMoneyLabel, false);
			UIHelper.EnableGameObject(CardSynthesizeInfos.SpecialMaerialCountLabel, false);
			CardSynthesizeInfos.OkButton.SetButtonEnable(false);
			
			return;
		}

		UIHelper.EnableGameObject(CardSynthesizeInfos.ButtonTargetCard, false);
		string	message	= UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SYNTHESIZE_BYPRODUCT_COUNT, "value", _totalByProductItem);
		UIHelper.SetUiLabelText(CardSynthesizeInfos.SpecialMaerialCountLabel, message);

		BuildTargetCardImage();
	}

	void OnClickMaterial(GameObject senderObject)
	{
		if(senderObject == null)
		{
			return;
		}
		CraftMaterialTemplateComponent	templateComponent	= senderObject.GetComponent<CraftMaterialTemplateComponent>();
		if(templateComponent == null)
		{
			return;
		}
		// Tapping a material row shows that item's ResultText in a general popup.
		PersistentScene.Static.ShowGeneralPopup(templateComponent.ItemData.ResultText, null);
	}
	
	void OnClickTargetCard()
	{
		PersistentScene.Static.CardListSetupData.Type	= CardListScene.CardListInfoSubType.SynthesizeTarget;
		// The current recipe is passed as BaseCard so the card list knows the current target; it
		// is null when none is chosen.
		PersistentScene.Static.CardListSetupData.BaseCard	= (_recipeData != null)? new CardSlotInfo(_baseCardData, _recipeData): null;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
	}
	
	void OnClickBaseCard()
	{
		if(_baseCardInfo.UIMode == SynthesizeCardComponent.UIModeEnum.BaseNone)
		{
			return;
		}

		ProcessOnMaterialCard(CardListScene.CardListInfoSubType.SynthesizeBase);
	}
	
	void OnClickSubCard()
	{
		if(_subCardInfo.UIMode == SynthesizeCardComponent.UIModeEnum.BaseNone)
		{
			return;
		}

		ProcessOnMaterialCard(CardListScene.CardListInfoSubType.SynthesizeSub);
	}

	void OnClickNormalCard()
	{
		if(_normalCardInfo.UIMode == SynthesizeCardComponent.UIModeEnum.BaseNone)
		{
			return;
		}
		
		ProcessOnMaterialCard(CardListScene.CardListInfoSubType.SynthesizeNormal);
	}

	/// <summary>
	/// Opens the card list to pick a material. BaseCard is kept only when already inside the
	/// synthesis flow, and the selection is rebuilt from the three widgets' current cards so they
	/// come back at indices 0 to 2 for SetValue.
	/// </summary>
	void	ProcessOnMaterialCard(CardListScene.CardListInfoSubType type)
	{
		if(PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.SynthesizeTarget
			|| PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.SynthesizeBase
			|| PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.SynthesizeSub
			|| PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.SynthesizeNormal
			)
		{
		}
		else
		{
			PersistentScene.Static.CardListSetupData.BaseCard	= null;
		}
		PersistentScene.Static.CardListSetupData.Type	= type;
		PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
		PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(CardSynthesizeInfos.CardPrime.UserCardInfo));
		PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(CardSynthesizeInfos.CardSub1.UserCardInfo));
		PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(CardSynthesizeInfos.CardSub2.UserCardInfo));
		
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
	}

	void	OnClickSnthesize()
	{
		if(_recipeData == null)
		{
			return;
		}
		// Card slot indices are sent in the order prime, sub1, sub2, matching the recipe slots.
		Request	request	= new Request {RecipeIndex = _recipeData.Index, CardSlot = new int[]{CardSynthesizeInfos.CardPrime.CardSlotIndex, CardSynthesizeInfos.CardSub1.CardSlotIndex, CardSynthesizeInfos.CardSub2.CardSlotIndex}};
		PersistentScene.RequestToServer<Request, Response>(request, HandleSuccessResponse,
			delegate(Response response)
			{
				// A Refresh error flags the user card list for reload and sends the player home
				// after the popup closes; other errors only show the popup.
				if(response.ErrorCode == ErrorCode.Refresh)
				{
					PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest	= true;
					Action	action	= delegate
					{
						PersistentScene.Static.SceneMoveManager.MoveToHomeScene();
					};
					string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(message, action);
				}
				else
				{
					string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(message, null);
				}
			}, 
			PersistentScene.RequestToServerArgs.HideErrorPanel
			);
	}

	public void HandleSuccessResponse(Response response)
	{
		// During a tutorial, the money and by-product items are not applied, and _byProductItem
		// keeps its earlier value.
		if(PersistentScene.Static.TutorialProcessor == null || PersistentScene.Static.TutorialProcessor.IsInTutorial == false)
		{
			_byProductItem	= response.UserRewardInfo.AddedItemDatas;

			PersistentScene.Static.SetStat(StatType.Money, response.Money);
		}

		// Item stacks from the reward box are written into the local item list.
		UserItemData[]	boxItemDatas	= response.UserRewardInfo.BoxItemDatas;
		if(boxItemDatas != null)
		{
			foreach(UserItemData itemData in boxItemDatas)
			{
				PersistentScene.Static.UserItemInfoList.ChangeItemStack(itemData.Number, itemData.Stack);
			}
		}

		// Consumed cards are removed before new cards are added to the local list.
		if(response.RemoveCardSlot != null)
		{
			foreach(int removeCardSlot in response.RemoveCardSlot)
			{
				PersistentScene.Static.UserCardInfoList.RemoveInfo(removeCardSlot);
			}
		}
		if(response.UserRewardInfo.BoxCardInfos != null)
		{
			foreach(UserCardInfo cardInfo in response.UserRewardInfo.BoxCardInfos)
			{
				if(cardInfo == null)
				{
					continue;
				}

				PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
			}
		}

		// The effect needs the first added card as the before state and the first box card as the
		// after state; otherwise it goes straight to the close handling.
		if(response.UserRewardInfo.AddedCardInfos != null && response.UserRewardInfo.AddedCardInfos.Length > 0
			&&response.UserRewardInfo.BoxCardInfos != null && response.UserRewardInfo.BoxCardInfos.Length > 0
			)
		{
			BuildRewardEffect(response.UserRewardInfo.AddedCardInfos[0], response.UserRewardInfo.BoxCardInfos[0]);
		}
		else
		{
			OnClickRewardEffect();
		}
	}

	/// <summary>
	/// If either card is null, the method returns without showing an effect.
	/// </summary>
	public void	BuildRewardEffect(UserCardInfo prevCardInfo, UserCardInfo postCardInfo)
	{
		if(prevCardInfo == null || postCardInfo == null)
		{
			return;
		}

		PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(delegate(BattleResultComponent component)
			{
				// Other UI is disabled while the result shows; the close callback continues to
				// OnClickRewardEffect, and the first frame refreshes the slots behind the effect.
				PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode	= true;
				component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
				component.AddSynthesizeScene(prevCardInfo, postCardInfo);
				component.OnClickCloseFunc	= OnClickRewardEffect;
				component.FirstFrameFunc	= OnBattleResultFirstFrame;
				component.Started	= true;
			}, OnClickRewardEffect);
	}

	void	OnBattleResultFirstFrame()
	{
		// The slots are rebuilt while the effect covers the screen, because the consumed cards are
		// no longer in the user card list.
		RefreshOverall();
	}
	
	void	OnClickRewardEffect()
	{
		// After the effect, the materials are rebuilt because item counts changed, then the
		// by-product items are shown.
		PersistentScene.Static.CommonPrefabUIManager.DestroyUi();

		RefreshMaterial();
		ShowByProductPanel();
	}
	
	/// <summary>
	/// Each non-null item becomes a bonus entry with the same localized title; nothing is shown if
	/// the list is null or ends up empty.
	/// </summary>
	void	ShowByProductPanel()
	{
		if(_byProductItem == null)
		{
			return;
		}
		
		string	title	= UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.SYNTHESIZE_BYPRODUCT_TITLE);
		
		List<TimeLimitedBonusInfo>	result	= new	List<TimeLimitedBonusInfo>();
		foreach(RewardItemData itemData in _byProductItem)
		{
			if(itemData == null)
			{
				continue;
			}
			
			result.Add(new TimeLimitedBonusInfo{AddedItemData = itemData, Name = title});
		}
		if(result.Count <= 0)
		{
			return;
		}
		
		PopupTimeLimitedBonusComponent	timeLimitedBonusComponent	= GetPopupTimeLimitedBonusComponent();
		if(timeLimitedBonusComponent != null)
		{
			timeLimitedBonusComponent.ShowBonus(result.ToArray());
		}
	}
}
