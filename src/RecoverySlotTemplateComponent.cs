/*
 * Draws one egg slot on the recovery screen and turns taps on it into scene changes or server
 * requests. The slot's `EggData` comes in through `SetData`, which picks a mode; `Init` then shows
 * the root object for that mode (`InitMode`) and fills it in (`InitUi`). `Update` counts down the
 * hatch time every frame and switches to the complete button once it reaches zero. Each navigation
 * handler stores `Data.EggSlot` in `RecoverySceneContext` before moving scene, so the target scene
 * knows which slot it serves. Buying a locked slot and helping another player's egg go through
 * `PersistentScene.RequestToServer`, and the results are reported back through the two public
 * callbacks.
 */
#region Using Directives

using System;

using Shared;
using Shared.DataClass;
using Shared.Helper;

using UnityEngine;

#endregion


public class RecoverySlotTemplateComponent : MonoBehaviour
{
	#region Enums

	/// <summary>
	/// Each mode except `None` matches one root object in `InitMode`. `None` passed to `Init` means
	/// keep the mode already chosen by `SetData`.
	/// </summary>
	public enum Mode
	{
		None,

		Empty,

		EmptySelect,

		Enable,

		Locked,

		Help,
	};

	#endregion

	#region Properties

	public GameObject EmptyGameObject;

	public GameObject EmptySelectGameObject;

	public GameObject EnableGameObject;

	public GameObject LockedGameObject;

	public GameObject HelpGameObject;

	/// <summary>
	/// The seven buttons from here to `HelpButton` get click handlers in `Awake`;
	/// `HelpDisabledButton` is only shown or hidden and has no handler.
	/// </summary>
	public GameObject EmptySlotButton;

	public GameObject GrowCardButton;

	public GameObject RecoveryButton;

	public GameObject CompleteButton;

	public GameObject DetailButton;

	public GameObject LockSlotButton;

	public GameObject HelpButton;

	public GameObject HelpDisabledButton;

	public GameObject DisableShadeObject;

	public UILabel FpLabel;

	public UILabel SupportBonusLabel;

	public GameObject SupportBuffBonusPanel;

	public UILabel SupportBuffBonusLabel;

	public GameObject CardPosition;

	/// <summary>
	/// Used as both the x and y scale (z is 1) of the card or item image built under
	/// `CardPosition`.
	/// </summary>
	public float CardSize;

	public GameObject UnlockFpObject;

	public GameObject UnlockCashObject;

	public UILabel UnlockFpLabel;

	public UILabel UnlockCashLabel;

	public GameObject TimePositionObject;

	public UILabel TimeLabel;

	/// <summary>
	/// Read by every handler; `SetData` must run before `Init` or any click, or the handlers
	/// dereference null.
	/// </summary>
	public EggData Data;

	/// <summary>
	/// Sent as `TargetId` in the support request and passed to `OnUnsupportableAction`, so it
	/// identifies whose egg this slot shows in help mode.
	/// </summary>
	public string TargetLoginId;

	/// <summary>
	/// Invoked after a slot purchase with the server's new cash, free cash and FP balances, in that
	/// order.
	/// </summary>
	public Action<long, long, long> BuyEggSlotAction;

	/// <summary>
	/// Called with `TargetLoginId` when the server reports the egg can no longer be supported, or
	/// when the support request fails.
	/// </summary>
	public Action<string> OnUnsupportableAction;

	#endregion

	#region Methods

	private void Awake()
	{
		UIHelper.RegisterUIButtonHandler(EmptySlotButton, this.gameObject, OnClickEmptyButton);
		UIHelper.RegisterUIButtonHandler(GrowCardButton, this.gameObject, OnClickGrowCardButton);
		UIHelper.RegisterUIButtonHandler(RecoveryButton, this.gameObject, OnClickRecoveryButton);
		UIHelper.RegisterUIButtonHandler(CompleteButton, this.gameObject, OnClickCompleteButton);
		UIHelper.RegisterUIButtonHandler(DetailButton, this.gameObject, OnClickDetailButton);
		UIHelper.RegisterUIButtonHandler(LockSlotButton, this.gameObject, OnClickLockSlotButton);
		UIHelper.RegisterUIButtonHandler(HelpButton, this.gameObject, OnClickHelpButton);
	}

	// Update is called once per frame
	private void Update()
	{
		UpdateEggTimer();
	}

	/// <summary>
	/// Does nothing until `Data` is set, and leaves the label untouched while `EndHatchTimeMs` is
	/// 0, meaning no hatch timer. The end time is passed through `GetOffsetApplyedClientTime`
	/// before it is compared with the device clock.
	/// </summary>
	private void UpdateEggTimer()
	{
		if (Data == null)
		{
			return;
		}

		DateTime endTime = PersistentScene.Static.GetOffsetApplyedClientTime(Data.EndHatchTimeMs);
		DateTime now = DateTime.Now;

		long remainMs = (long)(endTime - now).TotalMilliseconds;
		if (remainMs >= 0 && Data.EndHatchTimeMs != 0)
		{
			// Example: remainMs 3,725,400 gives remainSec 3725, hour 1, min 2, sec 5, shown as
			// "01:02:05". Hours are not capped, so 100 hours or more prints three digits.
			long remainSec = remainMs / 1000;

			long hour = remainSec / 3600;
			long min = (remainSec % 3600) / 60;
			long sec = remainSec % 60;

			UIHelper.SetUiLabelText(TimeLabel, string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec));
		}
		else if (Data.EndHatchTimeMs != 0)
		{
			// Once the time has passed, this branch runs again every frame: the complete button
			// stays visible, the detail button stays hidden, and the label stays at 00:00:00.
			UIHelper.EnableGameObject(CompleteButton, true);
			UIHelper.EnableGameObject(DetailButton, false);
			UIHelper.SetUiLabelText(TimeLabel, string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0));
		}
	}

	/// <summary>
	/// Only picks the mode: a locked slot counts as locked even if it is empty, and any slot that
	/// is neither locked nor empty is `Enable`. Nothing is redrawn until `Init` is called.
	/// </summary>
	public void SetData(EggData eggData)
	{
		Data = eggData;
		if (Data.Locked)
		{
			_mode = Mode.Locked;
		}
		else if (Data.IsEmpty())
		{
			_mode = Mode.Empty;
		}
		else
		{
			_mode = Mode.Enable;
		}
	}

	/// <summary>
	/// Pass `Mode.None` to keep the mode from `SetData`. The root object must be switched before
	/// `InitUi` fills it in.
	/// </summary>
	public void Init(Mode mode = Mode.None)
	{
		if (mode != Mode.None)
		{
			_mode = mode;
		}

		InitMode(_mode);
		InitUi();
	}

	/// <summary>
	/// Exactly one root object ends up active, or none for `Mode.None`. It does not change `_mode`,
	/// so a later `InitUi` still uses the stored mode.
	/// </summary>
	public void InitMode(Mode mode)
	{
		UIHelper.EnableGameObject(EmptyGameObject, mode == Mode.Empty);
		UIHelper.EnableGameObject(EmptySelectGameObject, mode == Mode.EmptySelect);
		UIHelper.EnableGameObject(EnableGameObject, mode == Mode.Enable);
		UIHelper.EnableGameObject(LockedGameObject, mode == Mode.Locked);
		UIHelper.EnableGameObject(HelpGameObject, mode == Mode.Help);
	}

	public void InitUi()
	{
		// Always true, so the comparison below just shows the complete button when the reward is
		// ready and hides it otherwise.
		bool isEnableCompleteButton = true;

		if (_mode == Mode.Enable)
		{
			if (Data.Type == EggData.EggType.Item)
			{
				ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(Data.ItemNumber);
				var buildInfo = new BuildItemInfo(null, itemData, new Vector3(CardSize, CardSize, 1f), CardPosition.transform);
				PersistentScene.Static.BuildWornSmallCard(buildInfo);
			}
			else if (Data.Type == EggData.EggType.Card)
			{
				UserCardInfo userCardInfo = Data.UserCardInfo;
				if (userCardInfo == null)
				{
					// Missing card info or card data ends the method early, so the detail and
					// complete buttons keep whatever state they had.
					return;
				}

				CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
				if (cardData == null)
				{
					return;
				}

				var buildInfo = new BuildCardInfo(
					userCardInfo,
					cardData,
					new Vector3(CardSize, CardSize, 1f),
					CardPosition.transform);

				GameObject cardTemplog = PersistentScene.Static.BuildCardTinySmallImage(buildInfo);
				CardTemplateComponent cardTemplateComponent =
					cardTemplog.GetComponentBySubGameObject<CardTemplateComponent>();

				cardTemplateComponent.SetGrowingMark(true);
			}

			// The offset conversion is passed in as a delegate, so readiness is judged on the same
			// clock as the countdown in `UpdateEggTimer`.
			bool eggComplete = Data.IsRewardReady(PersistentScene.Static.GetOffsetApplyedClientTime);
			UIHelper.EnableGameObject(DetailButton, !eggComplete);
			UIHelper.EnableGameObject(CompleteButton, eggComplete == isEnableCompleteButton);
		}
		else if (_mode == Mode.Help)
		{
			if (Data.Type == EggData.EggType.Item)
			{
				ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(Data.ItemNumber);
				var buildInfo = new BuildItemInfo(null, itemData, new Vector3(CardSize, CardSize, 1f), CardPosition.transform);
				PersistentScene.Static.BuildWornSmallCard(buildInfo);
			}
			else if (Data.Type == EggData.EggType.Card)
			{
				UserCardInfo userCardInfo = Data.UserCardInfo;
				if (userCardInfo == null)
				{
					return;
				}

				CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
				if (cardData == null)
				{
					return;
				}

				var buildInfo = new BuildCardInfo(
					userCardInfo,
					cardData,
					new Vector3(CardSize, CardSize, 1f),
					CardPosition.transform);

				GameObject cardTemplog = PersistentScene.Static.BuildCardTinySmallImage(buildInfo);
				CardTemplateComponent cardTemplateComponent =
					cardTemplog.GetComponentBySubGameObject<CardTemplateComponent>();

				cardTemplateComponent.SetGrowingMark(true);
			}

			// An egg already supported shows the disabled help button; otherwise the active one
			// appears.
			UIHelper.EnableGameObject(HelpDisabledButton, Data.IsSupported);
			UIHelper.EnableGameObject(HelpButton, !Data.IsSupported);
		}
		else if (_mode == Mode.Locked)
		{
			// `BuyEggSlotList` is indexed by slot minus one, so slots count from 1: slot 1 reads
			// entry 0. A buy type that is neither FP nor cash leaves both price objects as they
			// were.
			EggData.BuyType buyType = (EggData.BuyType)PersistentScene.Static.CommonDataManager.CommonTableData.BuyEggSlotList[Data.EggSlot - 1];
			if (buyType == EggData.BuyType.Fp)
			{
				UIHelper.SetUiLabelText(UnlockFpLabel, string.Format("{0}", PersistentScene.Static.CommonDataManager.CommonTableData.BuyEggSlotFp));
				UIHelper.EnableGameObject(UnlockFpObject, true);
				UIHelper.EnableGameObject(UnlockCashObject, false);
			}
			else if (buyType == EggData.BuyType.Cash)
			{
				int itemId = EggData.GetEggSlotItemId(Data.EggSlot);
				ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemId);
				// `{0:00}` pads to two digits: a price of 5 shows as "x 05".
				UIHelper.SetUiLabelText(UnlockCashLabel, string.Format("x {0:00}", itemData.Cash));
				UIHelper.EnableGameObject(UnlockFpObject, false);
				UIHelper.EnableGameObject(UnlockCashObject, true);
			}
		}
	}

	/// <summary>
	/// Only swaps the visible root object; `_mode` stays `Empty`.
	/// </summary>
	private void OnClickEmptyButton()
	{
		InitMode(Mode.EmptySelect);
	}

	/// <summary>
	/// Searches the player's cards for at least one that the grow-card list would enable, stopping
	/// at the first match and skipping cards with no card data. If none is found, an error popup
	/// appears instead of opening an empty list.
	/// </summary>
	private void OnClickGrowCardButton()
	{
		bool validCard = false;
		var validateFunction = new CardListInfoGrowCard();
		foreach (UserCardInfo info in PersistentScene.Static.UserCardInfoList)
		{
			CardData data = PersistentScene.Static.CardDataManager.GetCardData(info.CardNumber);
			if (data == null)
			{
				continue;
			}

			if (validateFunction.IsValidCardOnList(
				info,
				data,
				null,
				null) == CardListInfoSubBase.ValidType.Enable)
			{
				validCard = true;
				break;
			}
		}
		if (!validCard)
		{
			string errorMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ERROR_NO_GROWCARD);
			PersistentScene.Static.ShowErrorPopup(errorMessage, null);

			return;
		}

		PersistentScene.Static.RecoverySceneContext.EggSlot = Data.EggSlot;

		PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.GrowCard;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
	}

	/// <summary>
	/// Same check as the grow-card path, but over the player's items using the worn-card rule.
	/// `BaseItem` is cleared so the item list opens without a preselected base.
	/// </summary>
	private void OnClickRecoveryButton()
	{
		bool validCard = false;
		var validateFunction = new ItemListInfoRecoveryWorn();
		foreach (UserItemData info in PersistentScene.Static.UserItemInfoList)
		{
			ItemData data = PersistentScene.Static.ItemDataManager.GetItemData(info.Number);
			if (data == null)
			{
				continue;
			}

			if (validateFunction.IsValidItemOnList(
				info,
				data) == CardListInfoSubBase.ValidType.Enable)
			{
				validCard = true;
				break;
			}
		}
		if (!validCard)
		{
			string errorMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ERROR_NO_WORNCARD);
			PersistentScene.Static.ShowErrorPopup(errorMessage, null);

			return;
		}

		PersistentScene.Static.RecoverySceneContext.EggSlot = Data.EggSlot;

		PersistentScene.Static.ItemListSetupData.Type = ItemListScene.ItemListInfoSubType.WornCard;
		PersistentScene.Static.ItemListSetupData.BaseItem = null;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeItemList, true);
	}

	private void OnClickCompleteButton()
	{
		PersistentScene.Static.RecoverySceneContext.EggSlot = Data.EggSlot;

		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecovery, true);
	}

	/// <summary>
	/// Goes to the same scene with the same slot as the complete button; only which of the two is
	/// visible differs.
	/// </summary>
	private void OnClickDetailButton()
	{
		PersistentScene.Static.RecoverySceneContext.EggSlot = Data.EggSlot;

		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecovery, true);
	}

	/// <summary>
	/// Shows a confirmation with the price and the player's current balance; for cash the balance
	/// is paid plus free cash. The purchase request is sent only when the player confirms.
	/// </summary>
	private void OnClickLockSlotButton()
	{
		EggData.BuyType buyType = (EggData.BuyType)PersistentScene.Static.CommonDataManager.CommonTableData.BuyEggSlotList[Data.EggSlot - 1];
		if (buyType == EggData.BuyType.Fp)
		{
			string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ADD_SLOT_FP_CONFIRM, "fp", PersistentScene.Static.CommonDataManager.CommonTableData.BuyEggSlotFp, "count", PersistentScene.Static.AccountInfo.Fp);
			Action confirmAction = BuyEggSlot;
			PersistentScene.Static.ShowConfirmPopup(message, confirmAction);
		}
		else if (buyType == EggData.BuyType.Cash)
		{
			int itemId = EggData.GetEggSlotItemId(Data.EggSlot);
			ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemId);

			string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ADD_SLOT_CASH_CONFIRM, "value", itemData.Cash, "count", PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash);
			// 프리미엄을 "확인" 눌렀을때
			Action confirmAction = BuyEggSlot;
			PersistentScene.Static.ShowConfirmPopup(message, confirmAction);
		}
	}

	private void BuyEggSlot()
	{
		var request = new BuyEggSlot.Request
		{
			EggSlot = Data.EggSlot,
		};

		PersistentScene.RequestToServer(
			request,
			(BuyEggSlot.Response response) =>
			{
				if (BuyEggSlotAction != null)
				{
					BuyEggSlotAction(response.ResultCash, response.ResultFreeCash, response.ResultFp);
				}

				// Redraws the slot as empty straight away. `Data` is not changed here, so a later
				// `SetData` picks the mode again from its own values.
				this.Init(Mode.Empty);
			}
		);
	}

	/// <summary>
	/// The buttons change only in the success handler, so a failed request leaves help available
	/// and only notifies `OnUnsupportableAction`.
	/// </summary>
	private void OnClickHelpButton()
	{
		var request = new SupportEgg.Request
		{
			TargetId = TargetLoginId,
			EggSlot = Data.EggSlot,
		};

		PersistentScene.RequestToServer(
			request,
			(SupportEgg.Response response) =>
			{
				// 응답 완료 이후 변경 가능
				UIHelper.EnableGameObject(HelpButton, false);
				UIHelper.EnableGameObject(HelpDisabledButton, true);
				UIHelper.EnableGameObject(DisableShadeObject, true);

				UIHelper.SetUiLabelText(FpLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ADD_FP, "fp", response.AddedFp));
				// Shows the label for 0.5 seconds through `ShowInstantGameObject`.
				UIHelper.ShowInstantGameObject(FpLabel.gameObject, 0.5f);

				// Only the first bonus kind with a positive amount is applied, checked in the
				// order FP, money, SP. If none is positive, any bonus message is shown in a
				// general popup instead.
				if (response.AddedBonusFp > 0)
				{
					PersistentScene.Static.SetStat(StatType.Fp, response.Fp);

					UIHelper.SetUiLabelText(SupportBonusLabel, response.BonusMessage);
					UIHelper.ShowInstantGameObject(SupportBonusLabel.gameObject, 0.5f);
				}
				else if (response.AddedBonusMoney > 0)
				{
					PersistentScene.Static.SetStat(StatType.Money, response.NewBonusMoney);

					UIHelper.SetUiLabelText(SupportBonusLabel, response.BonusMessage);
					UIHelper.ShowInstantGameObject(SupportBonusLabel.gameObject, 0.5f);

					if (0 < response.BuffAddedBonusMoney)
					{
						var buffMoneyStr = Util.StatString.GetStatColorString(Util.StatString.ColorType.Money) + "+" + response.BuffAddedBonusMoney.ToString("N0");
						UIHelper.SetUiLabelText(SupportBuffBonusLabel, buffMoneyStr);
						UIHelper.ShowInstantGameObject(SupportBuffBonusPanel, 0.5f);
					}
				}
				else if (response.AddedBonusSp > 0)
				{
					PersistentScene.Static.SetStat(StatType.CurrentSp, response.NewBonusSp);

					UIHelper.SetUiLabelText(SupportBonusLabel, response.BonusMessage);
					UIHelper.ShowInstantGameObject(SupportBonusLabel.gameObject, 0.5f);
				}
				else if (!string.IsNullOrEmpty(response.BonusMessage))
				{
					PersistentScene.Static.ShowGeneralPopup(response.BonusMessage);
				}

				// The account FP is set from the response whether or not an FP bonus was given.
				PersistentScene.Static.AccountInfo.Fp = response.Fp;

				//Tapjoy 이벤트 추가
				TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.HelpRecovery.ToString());

				if (OnUnsupportableAction != null)
				{
					if (response.IsSupportable == false)
					{
						OnUnsupportableAction(TargetLoginId);
					}
				}
			},
			response =>
			{
				if (OnUnsupportableAction != null)
				{
					OnUnsupportableAction(TargetLoginId);
				}
			}
		);
	}

	#endregion

	#region Fields and Variables
	/// <summary>
	/// Starts as `Mode.None`, the enum's first value, so `InitUi` draws nothing until `SetData` or
	/// `Init` sets a real mode.
	/// </summary>
	private Mode _mode;
	#endregion
}
