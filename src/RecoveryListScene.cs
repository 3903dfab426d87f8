/*
 * Lists the current account's egg slots and starts recoveries that another screen has set up.
 * Unity runs Awake, OnEnable and then Start, so the egg-info request goes out before any recovery
 * request. The reply to the egg-info request goes to InitSlotList, which checks the eggs against
 * the purchasable slot count and records them in UserEggDataList. It then builds one row per egg,
 * and each row's buy callback refreshes the cash and FP labels. Start chooses between a grow-card
 * request and a worn-card request from whichever setup data reports recovery. RequestEggInfo is
 * static so other components can fetch any account's eggs with their own callbacks.
 */
using System;
using System.Linq;
using Shared;
using UnityEngine;
using System.Collections;
using Shared.DataClass;

public class RecoveryListScene : BaseScene
{
    #region For Inspector

	[Serializable]
    public class RecoveryObjectsContainer
	{
        public UIPanel Panel;
		public UIGrid Grid;
		public RecoverySlotTemplateComponent SlotComponentTemplate;
	}
	public RecoveryObjectsContainer RecoveryObjects;

    [Serializable]
    public class TopBottomMenuObjectsContainer
	{
		public UILabel CashLabel;
		public UILabel FpLabel;
	}
	public TopBottomMenuObjectsContainer TopBottomMenuObjects;

	#endregion // For Inspector

	private EggData[] _eggDatas;

	/// <summary>
	/// On a Refresh error it marks the user card list for refresh, shows the message, and returns
	/// home once the popup closes. Any other error only shows the message.
	/// </summary>
	private static PersistentScene.OnResponseFail<AddGrowCardEgg.Response> OnAddGrowCardEggFailHandler = delegate(AddGrowCardEgg.Response response)
	{
		if (response.ErrorCode == AddGrowCardEgg.ErrorCode.Refresh)
		{
			PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;

			string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			PersistentScene.Static.ShowErrorPopup(message, () =>
			{
				PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false);
			});
		}
		else
		{
			string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			PersistentScene.Static.ShowErrorPopup(message);
		}
	};

    private static PersistentScene.OnResponseFail<AddWornCard.Response> OnRecoveryWornCardFailHandler = delegate(AddWornCard.Response response)
    {
    };

    private static Action OnRecoveryGrowCardSuccessCallback = delegate
	{
	};

    private static Action OnRecoveryWornCardSuccessCallback = delegate
	{
		RecoveryScene.RequestReceiveEgg(() => PersistentScene.Static.CommonPrefabUIManager.DestroyUi());
	};

	private void Awake()
    {
        if (BaseStatTemplateComponent != null)
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

		// The template row stays hidden; rows are created from its gameObject in InitSlotList.
		UIHelper.EnableGameObject(RecoveryObjects.SlotComponentTemplate, false);

        UIHelper.SetUiLabelText(TopBottomMenuObjects.FpLabel, PersistentScene.Static.AccountInfo.Fp);
        PersistentScene.Static.SetCashUiLabel(TopBottomMenuObjects.CashLabel);
    }

	private void Start()
	{
        // Card setup data is checked first. If neither card nor item setup data reports recovery,
        // no request is sent.
        if (PersistentScene.Static.CardListSetupData.IsRecovery())
            RequestGrowCard(PersistentScene.Static.RecoverySceneContext.EggSlot);
        else if (PersistentScene.Static.ItemListSetupData.IsRecovery())
            RequestRecoveryWornCard(PersistentScene.Static.RecoverySceneContext.EggSlot);
        else
        {}
	}

    private void OnEnable()
    {
        RequestEggInfo(PersistentScene.Static.AccountInfo.LoginId, InitSlotList);
    }

	private void OnDestroy()
	{
	}

    /// <summary>
    /// Reads the base card's slot index and number before clearing BaseCard, because after the
    /// clear they could no longer be read.
    /// </summary>
    private void RequestGrowCard(int eggSlot)
	{
        int cardSlotIndex = PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex;
        // The card number is captured here for the analytics event in the success callback.
        int cardNumber = PersistentScene.Static.CardListSetupData.BaseCard.CardNumber;

        PersistentScene.Static.CardListSetupData.BaseCard = null;

        var request = new AddGrowCardEgg.Request
        {
            CardSlotIndex = cardSlotIndex,
			EggSlot = eggSlot
		};

        PersistentScene.RequestToServer(request,
            (AddGrowCardEgg.Response response) =>
			{
                TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.RecoveryGrowCard.ToString(), cardNumber);
                // FP is overwritten with the server's RemainFp. The egg slot is stored in the
                // context before moving to the recovery scene, which can then read it.
                PersistentScene.Static.SetStat(StatType.Fp, response.RemainFp);

                PersistentScene.Static.RecoverySceneContext.EggSlot = eggSlot;
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecovery);
			},
            OnAddGrowCardEggFailHandler,
            PersistentScene.RequestToServerArgs.HideErrorPanel
		);
	}

    private void RequestRecoveryWornCard(int eggSlot)
    {
        // The item number is captured before BaseItem is cleared, so the request and the tracking
        // event can still use it.
        int itemNumber = PersistentScene.Static.ItemListSetupData.BaseItem.CardNumber;

        PersistentScene.Static.ItemListSetupData.BaseItem = null;

        var request = new AddWornCard.Request
        {
            ItemNumber = itemNumber,
            EggSlot = eggSlot
        };

        PersistentScene.RequestToServer(request,
            (AddWornCard.Response response) =>
            {
                TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.RecoveryWornCard.ToString(), itemNumber);
                PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
                // The item's stack is set to the count the server returned, not reduced locally.
                PersistentScene.Static.UserItemInfoList.ChangeItemStack(response.ItemNumber, response.Stack);

                // If the egg's offset-adjusted hatch end is still ahead, the recovery scene is
                // opened. Otherwise the egg is received at once and the common UI is destroyed
                // afterwards.
                DateTime endHatchTime = PersistentScene.Static.GetOffsetApplyedClientTime(response.EggData.EndHatchTimeMs);
                if(DateTime.Now < endHatchTime)
                {
                    PersistentScene.Static.RecoverySceneContext.EggSlot = eggSlot;
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecovery);
                }
                else
                {
                    RecoveryScene.RequestReceiveEgg(() => PersistentScene.Static.CommonPrefabUIManager.DestroyUi());
                }
            },
            OnRecoveryWornCardFailHandler,
            PersistentScene.RequestToServerArgs.None
        );
    }

    /// <summary>
    /// Each egg is added to UserEggDataList, but validSlotCount counts only eggs whose EggSlot is
    /// between 1 and the purchasable slot count. For example, with 3 slots, eggs in slots 1, 2 and
    /// 3 pass, while slots 1, 2 and 5 give 2 and fail. The check compares counts only, so slots 1,
    /// 1 and 2 would also give 3.
    /// </summary>
    public void InitSlotList(EggData[] eggDatas)
	{
        // for validation check
        PersistentScene.Static.UserEggDataList.ClearInfoList();

        if(eggDatas != null)
        {
            int buySlotCount = PersistentScene.Static.CommonDataManager.CommonTableData.BuyEggSlotList.Length;
            int validSlotCount = 0;

            foreach (EggData eggData in eggDatas)
            {
                for (int i = 1; i <= buySlotCount; ++i)
                {
                    if (eggData.EggSlot == i)
                    {
                        ++validSlotCount;
                        break;
                    }
                }
                PersistentScene.Static.UserEggDataList.AddInfo(eggData);
            }

            // On a mismatch no rows are built, and closing the error popup returns to the previous
            // scene.
            if (validSlotCount != buySlotCount)
            {
                PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_GET_EGG_INFO_FAILED), () => PersistentScene.Static.SceneMoveManager.MoveToPrevScene());
                return;
            }
        }

        _eggDatas = eggDatas;

		foreach (var data in _eggDatas)
		{
			RecoverySlotTemplateComponent slotComponent = UIHelper.AddListObject<RecoverySlotTemplateComponent>(RecoveryObjects.SlotComponentTemplate.gameObject, RecoveryObjects.Grid, string.Empty);
			if (slotComponent == null)
			{
				return;
			}

			slotComponent.SetData(data);
			// A negative argument leaves that value unchanged. The cash label is refreshed if
			// either cash value is non-negative, and FP is narrowed to int.
			slotComponent.BuyEggSlotAction = delegate(long resultCash, long resultFreeCash, long resultFp)
			{
                if (0 <= resultCash || 0 <= resultFreeCash)
                {
                    if (0 <= resultCash)
                        PersistentScene.Static.AccountInfo.Cash = resultCash;
                    if (0 <= resultFreeCash)
                        PersistentScene.Static.AccountInfo.FreeCash = resultFreeCash;
                    PersistentScene.Static.SetCashUiLabel(TopBottomMenuObjects.CashLabel);
                }

                if (0 <= resultFp)
                {
                    PersistentScene.Static.AccountInfo.Fp = (int)resultFp;
                    UIHelper.SetUiLabelText(TopBottomMenuObjects.FpLabel, resultFp);
                }
			};
			slotComponent.Init(RecoverySlotTemplateComponent.Mode.None);
		}

		InitPageMode();
	}

	/// <summary>
	/// Uses every egg row, with the same three-fewer, zero-floored snap range as the help popup.
	/// </summary>
	private void InitPageMode()
	{
        if (RecoveryObjects.Panel == null)
            return;

		UISimpleDragSnapper snapper = RecoveryObjects.Panel.GetComponent<UISimpleDragSnapper>();

		if (snapper)
		{
			snapper.Init(0, Math.Max(_eggDatas.Count() - 3, 0));
		}
	}

    #region Static Public Function

    public static void RequestEggInfo(string loginId, Action<EggData[]> onEggInfo, Action<GetEggInfo.Response> onError = null)
    {
        var request = new GetEggInfo.Request
        {
            TargetId = loginId
        };

        // The success callback is skipped when either the callback or EggDatas is null, so a reply
        // without eggs gets no further handling.
        PersistentScene.RequestToServer(request,
            (GetEggInfo.Response response) =>
            {
                if (onEggInfo != null && response.EggDatas != null)
                {
                    onEggInfo(response.EggDatas);
                }
            },
            (GetEggInfo.Response response) =>
            {
                if (onError != null)
                {
                    onError(response);
                }
                else
                {
                    string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(message, () => 
                    {
                        if(response.BaseErrorCode == BaseSocketItem.BaseErrorCode.ContentStop)
                        {
                            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                        }
                    });
                }
            },
        PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    #endregion // Static Public Function

    /// <summary>
    /// Back always goes to the home scene, not the previous one.
    /// </summary>
    public override void OnClickBack()
    {
        PersistentScene.Static.SceneMoveManager.MoveToHomeScene();
    }
}
