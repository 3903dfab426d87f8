/*
 * Shows one recovery or growth slot, either the logged-in account's own or another user's, and
 * drives its countdown and actions through server requests. Awake fills in a missing context
 * TargetId with the own login id, hides the list templates, puts the timer panel into its empty
 * state and, through StartMode, wires the owner or the friend controls. Start then loads the egg
 * for the context's EggSlot through InitEggData. InitEggData stores the end time, builds the card
 * or item image and requests the supporter list. Update calls UpdateEggTimer every frame, which
 * counts down to _endTimeMs. The help and finish-now server responses overwrite _endTimeMs, and
 * IsOwner decides which object container each step uses.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;

/// <summary>
/// 회복 화면 클래스
/// </summary>
public class RecoveryScene : BaseScene
{
  /// <summary>
  /// Read through PersistentScene.Static.RecoverySceneContext. TargetId decides owner or friend
  /// mode, EggSlot picks the slot that is loaded and sent in the slot requests, and TargetLevel and
  /// TargetNickName are shown only in friend mode.
  /// </summary>
  public class Context
  {
    /// <summary>
    /// An empty or null value is replaced by the own login id in Awake, and OnClickBattleResult
    /// sets it back to the own login id.
    /// </summary>
    public string TargetId { get; set; }
    public int TargetLevel { get; set; }
    public string TargetNickName { get; set; }
    /// <summary>
    /// Used with UserEggDataList.GetInfo in Start and RemoveEgg, and sent in the RemoveEgg,
    /// ReceiveEgg, FinishNowEgg and SupportedFriendList requests.
    /// </summary>
    public int EggSlot { get; set; }
  }

  /// <summary>
  /// Objects used in both modes; being Serializable lets Unity fill them from the inspector.
  /// </summary>
  [Serializable]
  public class RecoveryObjectsContainer
  {
    /// <summary>
    /// 회복하고자하는 유닛의 아이콘 위치
    /// </summary>
    public UnityEngine.GameObject CardPosition;
    public UnityEngine.Vector3 CardScale;

    /// <summary>
    /// Egg 데이터가 있을때 보여야하는 오브젝트들
    /// </summary>
    public UnityEngine.GameObject[] CardExistObjects;

    /// <summary>
    /// 타이머 오브젝트
    /// </summary>
    public UnityEngine.GameObject TimerObject;
    /// <summary>
    /// Each running frame, UpdateEggTimer copies this object's x position onto the time-left label.
    /// </summary>
    public UnityEngine.GameObject TimerBackgroundObject;

    /// <summary>
    /// 남은 시간 라벨
    /// </summary>
    public UILabel TimeLeftValueLabel;

    /// <summary>
    /// 회복 도우미 리스트
    /// </summary>
    public UnityEngine.GameObject HelperListTitle;

    /// <summary>
    /// 회복 설명
    /// </summary>
    public UnityEngine.GameObject RecoverDesc;

    /// <summary>
    /// 성장 설명
    /// </summary>
    public UnityEngine.GameObject GrowDesc;
  }

  /// <summary>
  /// StartMode gives these buttons handlers only in owner mode. SetTimerPanelToZero and
  /// UpdateEggTimer still toggle or write the finish-price and cancel objects in friend mode.
  /// </summary>
  [Serializable]
  public class OwnerRecoveryObjectsContainer
  {
    /// <summary>
    /// 회복할 카드 선택 버튼
    /// </summary>
    public UnityEngine.GameObject RecoverButton;

    /// <summary>
    /// 성장시킬 카드 선택 버튼
    /// </summary>
    public UnityEngine.GameObject GrowCardButton;

    /// <summary>
    /// FP
    /// </summary>
    public UILabel FpLabel;

    /// <summary>
    /// 캬시 라벨
    /// </summary>
    public UILabel CashLabel;

    /// <summary>
    /// 완료시키기 가격
    /// </summary>
    public UILabel FinishPriceLabel;

    /// <summary>
    /// 완료시키기 가격
    /// </summary>
    public UILabel FinishPriceValueLabel;

    /// <summary>
    /// 완료시키기 버튼
    /// </summary>
    public UIButtonController FinishNowButton;

    /// <summary>
    /// 회복중지 버튼
    /// </summary>
    public UnityEngine.GameObject CancelRecoveryButton;

    /// <summary>
    /// 회복중지 버튼
    /// </summary>
    public UnityEngine.GameObject CancelGrowthButton;

    /// <summary>
    /// 보상 받기 버튼
    /// </summary>
    public UnityEngine.GameObject ReceiveButton;

    /// <summary>
    /// 도우미 패널
    /// </summary>
    public UnityEngine.GameObject HelperPanel;

    /// <summary>
    /// 도우미 그리드(출력 리스트 컨테이너)
    /// </summary>
    public UIGrid HelperGrid;

    /// <summary>
    /// 도우미 템플릿 프리팹
    /// </summary>
    public UnityEngine.GameObject HelperTemplate;

    /// <summary>
    /// 보상이 나올때 감춰야 하는 오브젝트들
    /// </summary>
    public UnityEngine.GameObject[] HideOnRewardObjects;

    /// <summary>
    /// StartMode hides these in owner mode and shows them in friend mode, so one list serves both
    /// modes with opposite visibility.
    /// </summary>
    public UnityEngine.GameObject[] DisableObjects;
  }

  /// <summary>
  /// Controls for viewing another user's slot; StartMode wires the help button only when IsOwner is
  /// false.
  /// </summary>
  [Serializable]
  public class FriendRecoveryObjectsContainer
  {
    /// <summary>
    /// 도움 주기 버튼
    /// </summary>
    public UIButtonController HelpButton;

    /// <summary>
    /// 이름 라벨
    /// </summary>
    public UILabel FriendNameLabel;

    /// <summary>
    /// 레벨 라벨
    /// </summary>
    public UILabel FriendLevelLabel;

    /// <summary>
    /// 도우미 패널
    /// </summary>
    public UnityEngine.GameObject HelperPanel;

    /// <summary>
    /// 도우미 그리드(출력 리스트 컨테이너)
    /// </summary>
    public UIGrid HelperGrid;

    /// <summary>
    /// 도우미 템플릿 프리팹
    /// </summary>
    public UnityEngine.GameObject HelperTemplate;

    /// <summary>
    /// Hidden by StartMode in friend mode; owner mode does not touch them.
    /// </summary>
    public UnityEngine.GameObject[] DisableObjects;
  }

  /// <summary>
  /// Awake and SetTimerPanelToZero read members of both OwnerObjects and FriendObjects whatever the
  /// mode, so all three containers are referenced in every mode.
  /// </summary>
  public RecoveryObjectsContainer RecoveryObjects;
  public OwnerRecoveryObjectsContainer OwnerObjects;
  public FriendRecoveryObjectsContainer FriendObjects;

  /// <summary>
  /// 회복 종료 시간
  /// </summary>
  private long _endTimeMs;

  /// <summary>
  /// 현재 출력 오브젝트
  /// </summary>
  private UnityEngine.GameObject _currentImage = null;

  /// <summary>
  /// 회복중인 카드 정보
  /// </summary>
  private CardTemplateComponent _recoveryCardTemplateComponent = null;

  /// <summary>
  /// Awake()
  /// </summary>
  private void Awake()
  {
    //Window 상단 바 초기화
    if (BaseStatTemplateComponent != null)
    {
      BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
    }

    // Entering without a target id means viewing the own slot. This must run before StartMode,
    // because IsOwner compares against this value.
    if (PersistentScene.Static.RecoverySceneContext != null &&
        string.IsNullOrEmpty(PersistentScene.Static.RecoverySceneContext.TargetId))
    {
      PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
    }

    // 템플릿은 비활성화 해둔다.
    UIHelper.EnableGameObject(OwnerObjects.HelperTemplate, false);
    // The templates stay inactive so they serve only as the source that AddSupporter clones into
    // the grids.
    UIHelper.EnableGameObject(FriendObjects.HelperTemplate, false);

    // FP 설정
    UIHelper.SetUiLabelText(OwnerObjects.FpLabel, PersistentScene.Static.AccountInfo.Fp);

    // 헥사코인 UI 설정
    PersistentScene.Static.SetCashUiLabel(OwnerObjects.CashLabel);

    // The receive button and the timer start hidden. InitEggData shows the timer, and
    // UpdateEggTimer shows the receive button once the end time has passed.
    UIHelper.EnableGameObject(OwnerObjects.ReceiveButton, false);
    UIHelper.EnableGameObject(RecoveryObjects.TimerObject, false);
    // Also hides the finish-now and cancel controls, so an empty slot never offers them. For the
    // owner, InitEggData turns them back on.
    SetTimerPanelToZero();
    // 보여지는 모드를 시작
    StartMode();
  }

  /// <summary>
  /// Start()
  /// </summary>
  private void Start()
  {
    // Without a loaded egg list the scene keeps the empty state set up in Awake. _endTimeMs stays
    // 0, so UpdateEggTimer changes nothing.
    if (PersistentScene.Static.UserEggDataList == null)
    {
      return;
    }

    // InitEggData returns at once on a null egg, so an empty slot also stays in the empty state.
    InitEggData(PersistentScene.Static.UserEggDataList.GetInfo(PersistentScene.Static.RecoverySceneContext.EggSlot));
  }

  /// <summary>
  /// OnDestroy()
  /// </summary>
  private void OnDestroy()
  {
  }

  /// <summary>
  /// Update()
  /// </summary>
  private void Update()
  {
    // The timer is frozen while a scene transition is in progress.
    if (PersistentScene.Static.SceneMoveManager.IsSceneMoving == true)
    {
      return;
    }

    UpdateEggTimer();
  }

  /// <summary>
  /// 스탯 갱신시에 해당 값을 재갱신합니다.
  /// </summary>
  /// <param name="statType">스텟 타입</param>
  /// <param name="isInitial">서버로 요청하여 초기화되었을 경우 표시</param>
  /// <param name="value">해당 공간에 쌓여있는 전체 값</param>
  /// <param name="modifiedAmount">수정된 값 (초기화일 경우 0이 들어간다)</param>
  public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
  {
    base.OnStatModified(statType, isInitial, value, modifiedAmount);

    // ReSharper disable once SwitchStatementMissingSomeCases
    switch (statType)
    {
      // Both cash kinds feed one label through SetCashUiLabel, so a change to either one refreshes
      // it.
      case StatType.Cash:
      case StatType.FreeCash:
        PersistentScene.Static.SetCashUiLabel(OwnerObjects.CashLabel);
        break;
    }
  }

  /// <summary>
  /// 모드 설정 (오너 or 프렌드 모드)
  /// </summary>
  private void StartMode()
  {
    if (IsOwner())
    {
      // Both cancel buttons share one handler; RemoveEgg picks the confirm text from the egg type.
      UIHelper.RegisterUIButtonHandler(OwnerObjects.CancelRecoveryButton, gameObject, OnClickCancelRecovery);
      UIHelper.RegisterUIButtonHandler(OwnerObjects.CancelGrowthButton, gameObject, OnClickCancelRecovery);
      UIHelper.RegisterUIButtonHandler(OwnerObjects.FinishNowButton.ButtonEnable, gameObject, OnClickFinishRecovery);
      // The grow and recover buttons leave for the card list and item list scenes.
      // RefreshCardExistObjects hides them while the slot holds an egg.
      UIHelper.RegisterUIButtonHandler(OwnerObjects.GrowCardButton, gameObject, OnClickGrowCard);
      UIHelper.RegisterUIButtonHandler(OwnerObjects.RecoverButton, gameObject, OnClickRecoverCard);
      UIHelper.RegisterUIButtonHandler(OwnerObjects.ReceiveButton, gameObject, OnClickReceive);

      // 비활성화시킬 오브젝트 목록
      if (OwnerObjects.DisableObjects != null)
      {
        foreach (var go in OwnerObjects.DisableObjects)
        {
          UIHelper.EnableGameObject(go, false);
        }
      }
    }
    else
    {
      // The help button starts enabled; InitEggData disables it if the end time has already passed
      // when the egg loads.
      UIHelper.EnableGameObject(FriendObjects.HelpButton, true);
      FriendObjects.HelpButton.SetButtonEnable(true);
      UIHelper.RegisterUIButtonHandler(FriendObjects.HelpButton.ButtonEnable, gameObject, OnClickHelp);
      UIHelper.SetUiLabelText(FriendObjects.FriendLevelLabel, PersistentScene.Static.RecoverySceneContext.TargetLevel);
      UIHelper.SetUiLabelText(FriendObjects.FriendNameLabel, PersistentScene.Static.RecoverySceneContext.TargetNickName);

      // 활성화시킬 오브젝트 목록
      if (OwnerObjects.DisableObjects != null)
      {
        // The owner's DisableObjects are shown here, the reverse of owner mode.
        foreach (var go in OwnerObjects.DisableObjects)
        {
          UIHelper.EnableGameObject(go, true);
        }
      }

      // 비활성화시킬 오브젝트 목록
      if (FriendObjects.DisableObjects != null)
      {
        foreach (var go in FriendObjects.DisableObjects)
        {
          UIHelper.EnableGameObject(go, false);
        }
      }
    }
  }

  /// <summary>
  /// Egg에 카드 데이터가 있을때 처리
  /// </summary>
  public void SetCard()
  {
    // Same as RefreshCardExistObjects(true).
    RefreshCardExistObjects(true);
  }

  /// <summary>
  /// Card exist Object를 갱신
  /// </summary>
  /// <param name="show"></param>
  public void RefreshCardExistObjects(bool show)
  {
    // A null list also skips the owner button toggle below, leaving the recover and grow buttons
    // as they were.
    if (RecoveryObjects.CardExistObjects == null)
    {
      return;
    }

    foreach (var go in RecoveryObjects.CardExistObjects)
    {
      UIHelper.EnableGameObject(go, show);
    }

    if (IsOwner())
    {
      // The selection buttons are the inverse of the card-exist objects: an occupied slot hides
      // them, an empty one shows them.
      UIHelper.EnableGameObject(OwnerObjects.RecoverButton, !show);
      UIHelper.EnableGameObject(OwnerObjects.GrowCardButton, !show);
    }
  }

  /// <summary>
  /// FP 표출
  /// </summary>
  /// <param name="fp"></param>
  private void SetFp(int fp)
  {
    // Keeps the cached account FP equal to the value shown.
    PersistentScene.Static.AccountInfo.Fp = fp;
    UIHelper.SetUiLabelText(OwnerObjects.FpLabel, fp);
  }

  /// <summary>
  /// 회복을 취소합니다.
  /// </summary>
  private void RemoveEgg()
  {
    var eggData = PersistentScene.Static.UserEggDataList.GetInfo(PersistentScene.Static.RecoverySceneContext.EggSlot);
    var msg = "";

    // An egg type other than Card or Item leaves msg empty, and the confirm popup is still shown.
    switch (eggData.Type)
    {
      case EggData.EggType.Card:
        msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_CARD_REMOVE_CONFIRM);
        break;
      case EggData.EggType.Item:
        msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_ITEM_REMOVE_CONFIRM);
        break;
    }

    // The RemoveEgg request is sent only after the user confirms. On success the scene moves to
    // the recovery list.
    PersistentScene.Static.ShowConfirmPopup(msg,
      () =>
      {
        var req = new RemoveEgg.Request
        {
          EggSlot = PersistentScene.Static.RecoverySceneContext.EggSlot
        };

        PersistentScene.RequestToServer(req,
          (RemoveEgg.Response response) =>
          {
            // 화면 이동인데 뒤로 이동하면 에러 발생됨으로 일단 강제 지정
            PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecoveryList, true);
          });
      });
  }

  /// <summary>
  /// 보상을 받는다.
  /// </summary>
  /// <param name="OnClickAction"></param>
  public static void RequestReceiveEgg(CommonPrefabUIManager.OnClickCloseDelegate OnClickAction)
  {
    // Static, so it can run without a scene instance. It still reads the slot from the shared
    // context.
    var req = new ReceiveEgg.Request
    {
      EggSlot = PersistentScene.Static.RecoverySceneContext.EggSlot
    };

    PersistentScene.RequestToServer(req,
      (ReceiveEgg.Response response) =>
      {
        // A response without RewardCard builds no result view, so OnClickAction is never hooked
        // up.
        if (response.RewardCard != null)
        {
          switch (response.EggType)
          {
            // An Item egg yields a new card, which is added to the card list before the result
            // view is built.
            case EggData.EggType.Item:
              PersistentScene.Static.UserCardInfoList.AddInfo(response.RewardCard);
              PersistentScene.Static.SetStat(StatType.CardCount);
              BuildBattleResultComponent(new UserCardInfo[1]{response.RewardCard}, response.EggType, OnClickAction);
              break;
            case EggData.EggType.Card:
              var localCard = PersistentScene.Static.UserCardInfoList.GetInfo(response.RewardCard.SlotIndex);
              // For a Card egg the existing card is cloned before UpdateInfo, so the result view
              // receives its pre-update state. If the slot is not found locally, the reward card
              // itself is shown.
              var prevCard = localCard != null ? localCard.GetClone() : null;
              if (prevCard == null)
              {
                prevCard = response.RewardCard;
              }
              PersistentScene.Static.UserCardInfoList.UpdateInfo(response.RewardCard);
              PersistentScene.Static.SetStat(StatType.CardCount);
              BuildBattleResultComponent(new UserCardInfo[1]{prevCard}, response.EggType, OnClickAction);
              break;
          }
        }
      });
  }

  /// <summary>
  /// 회복에 보조해준 친구 리스트 요청
  /// </summary>
  private void RequestSupportedFriends()
  {
    // Uses TargetId, so in friend mode this lists the supporters of the other user's slot.
    var req = new SupportedFriendList.Request
    {
      TargetId = PersistentScene.Static.RecoverySceneContext.TargetId,
      EggSlot = PersistentScene.Static.RecoverySceneContext.EggSlot
    };
    PersistentScene.RequestToServer(req,
      (SupportedFriendList.Response response) =>
      {
        // Each supporter is appended to the current mode's grid; the title is refreshed once,
        // after all of them.
        foreach (var data in response.SupportedFriendIds)
        {
          AddSupporter(data);
        }

        RefreshSupporterListTitle();
      });
  }

  /// <summary>
  /// 보상받기 상황 요청
  /// </summary>
  private void RequestFinishRecovery()
  {
    // Remaining time is the server end time shifted by the client offset, minus now. For example,
    // an end time 90 s ahead gives ms = 90000.
    var nowTime = DateTime.Now;
    var afterTime = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs);

    long ms = (long)((afterTime - nowTime).TotalMilliseconds);
    // The price is computed once, when the button is tapped, from the remaining ms and two table
    // constants. It is shown with the current total of Cash plus FreeCash.
    var needCash = RecoveryCalculater.GetNeededCash(ms,
      PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Instant_Constant1,
      PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Instant_Constant2);
    var userMyCash = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
    var msg = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOVERY_FINISH_NOW_CONFIRM,
      "value", needCash, "count", userMyCash);
    PersistentScene.Static.ShowConfirmPopup(msg,
      () =>
      {
        var req = new FinishNowEgg.Request
        {
          EggSlot = PersistentScene.Static.RecoverySceneContext.EggSlot
        };

        // On success _endTimeMs becomes 1 rather than 0, because 0 makes UpdateEggTimer skip both
        // branches. A nonzero end time this small lies before now, so the next frame takes the
        // finished branch and shows the receive button.
        PersistentScene.RequestToServer(req,
          (FinishNowEgg.Response response) =>
          {
            //기존 값 갱신
            _endTimeMs = 1;
            // The server's balances replace both cash stats, and the label is then refreshed from
            // them.
            PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
            PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
            PersistentScene.Static.SetCashUiLabel(OwnerObjects.CashLabel);
          });
      });
  }

  /// <summary>
  /// 보조 친구를 추가한다
  /// </summary>
  private void AddSupporter(SupporterData supporter)
  {
    UnityEngine.GameObject templateObj = null;
    UIGrid uiGrid = null;
    // The owner and friend modes keep separate templates and grids, chosen by IsOwner.
    if (IsOwner())
    {
      templateObj = OwnerObjects.HelperTemplate;
      uiGrid = OwnerObjects.HelperGrid;
    }
    else
    {
      templateObj = FriendObjects.HelperTemplate;
      uiGrid = FriendObjects.HelperGrid;
    }

    // If AddListObject returns null, the supporter is skipped without an error.
    var helperObj = UIHelper.AddListObject<RecoveryHelperTemplateComponent>(templateObj, uiGrid);

    if (helperObj != null)
    {
      // AbsoluteTime is set first, since SetRelativeTime is called right after it.
      helperObj.AbsoluteTime = supporter.TimeMs;
      helperObj.SetName(supporter.NickName);
      helperObj.SetRelativeTime();
      helperObj.SetThumbnail(supporter.CardInfo);
    }
  }

  /// <summary>
  /// Supporter list title을 갱신
  /// </summary>
  private void RefreshSupporterListTitle()
  {
    if (RecoveryObjects.HelperListTitle == null)
    {
      return;
    }

    var show = false;

    // The title shows if either grid has at least one child; with no grids or no entries it is
    // hidden.
    if (OwnerObjects.HelperGrid != null &&
        OwnerObjects.HelperGrid.transform.childCount > 0)
    {
      show = true;
    }
    else if (FriendObjects.HelperGrid != null &&
             FriendObjects.HelperGrid.transform.childCount > 0)
    {
      show = true;
    }

    RecoveryObjects.HelperListTitle.SetActive(show);
  }

  /// <summary>
  /// Egg data 적용
  /// </summary>
  /// <param name="eggData"></param>
  public void InitEggData(EggData eggData)
  {
    // A null egg leaves the empty state from Awake unchanged.
    if (eggData == null)
    {
      return;
    }

    // A nonzero end time is what makes UpdateEggTimer start updating the panel.
    _endTimeMs = eggData.EndHatchTimeMs;
    RefreshCardExistObjects(true);
    UIHelper.EnableGameObject(RecoveryObjects.TimerObject, true);
    UIHelper.EnableGameObject(RecoveryObjects.RecoverDesc, false);
    UIHelper.EnableGameObject(RecoveryObjects.GrowDesc, false);

    if (IsOwner())
    {
      UIHelper.EnableGameObject(OwnerObjects.FinishPriceLabel, true);
      UIHelper.EnableGameObject(OwnerObjects.FinishPriceValueLabel, true);
      UIHelper.EnableGameObject(OwnerObjects.FinishNowButton, true);
      OwnerObjects.FinishNowButton.SetButtonEnable(true);

      // Item eggs get the recovery cancel button and Card eggs the growth cancel button; any other
      // type gets neither. SetTimerPanelToZero hides both once time runs out.
      UIHelper.EnableGameObject(OwnerObjects.CancelRecoveryButton, eggData.Type == EggData.EggType.Item);
      UIHelper.EnableGameObject(OwnerObjects.CancelGrowthButton, eggData.Type == EggData.EggType.Card);
      UIHelper.EnableGameObject(OwnerObjects.HelperPanel, true);
      // The grid is cleared before RequestSupportedFriends, so loading again does not duplicate
      // entries.
      UIHelper.ClearListObjectComponent(OwnerObjects.HelperGrid);
      UIHelper.InitDrag(OwnerObjects.HelperGrid);
    }
    else
    {
      var nowTime = DateTime.Now;
      var afterTime = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs);

      // Checked only once, at load. UpdateEggTimer does not disable the help button when time
      // later runs out.
      if (nowTime > afterTime)
      {
        FriendObjects.HelpButton.SetButtonEnable(false);
      }
      UIHelper.EnableGameObject(FriendObjects.HelperPanel, true);
      UIHelper.ClearListObjectComponent(FriendObjects.HelperGrid);
      UIHelper.InitDrag(FriendObjects.HelperGrid);
    }

    // 도우미들 리스트 요청
    RequestSupportedFriends();

    // If item or card data cannot be found, the method returns after the supporter request has
    // already been sent. The slot then shows its timer but no image.
    if (eggData.Type == EggData.EggType.Item)
    {
      var itemData = PersistentScene.Static.ItemDataManager.GetItemData(eggData.ItemNumber);

      if (itemData == null)
      {
        return;
      }

      var itemInfo = new BuildItemInfo(null,
        itemData,
        UnityEngine.Vector3.one,
        RecoveryObjects.CardPosition.transform);
      // The item image is built as a child of CardPosition at unit scale.
      _currentImage = PersistentScene.Static.BuildWornSmallCard(itemInfo);
    }
    else if (eggData.Type == EggData.EggType.Card)
    {
      var userCardInfo = eggData.UserCardInfo;

      if (userCardInfo == null)
      {
        return;
      }

      var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);

      if (cardData == null)
      {
        return;
      }

      var cardInfo = new BuildCardInfo(userCardInfo,
        cardData,
        UnityEngine.Vector3.one,
        RecoveryObjects.CardPosition.transform);
      // Keeping the card's component lets OnClickGrowCard pass this card on as the base card. The
      // growing mark flags the card as being grown.
      _currentImage = PersistentScene.Static.BuildCardTinySmallImage(cardInfo);
      _recoveryCardTemplateComponent = UIHelper.GetComponentBySubGameObject<CardTemplateComponent>(_currentImage);
      _recoveryCardTemplateComponent.SetGrowingMark(true);
    }
  }

  /// <summary>
  /// Egg 타이머 갱신
  /// </summary>
  private void UpdateEggTimer()
  {
    var nowTime = DateTime.Now;
    var afterTime = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs);

    // The difference is cut to whole milliseconds; a passed end time gives a negative value.
    long ms = (long)((afterTime - nowTime).TotalMilliseconds);

    // _endTimeMs of 0 means no egg data, so neither branch runs.
    if (ms >= 0 && _endTimeMs != 0)
    {
      // Example: ms = 3725500 gives sec = 3725, hour = 1, min = 125 / 60 = 2, sec = 5, shown as
      // "01:02:05". Hours are not capped, so 100 hours prints three digits.
      var sec = ms / 1000;
      var hour = sec / (60 * 60);
      var min = (sec % (60 * 60)) / 60;
      sec = sec % 60;

      UIHelper.SetUiLabelText(RecoveryObjects.TimeLeftValueLabel, string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec));
      // Only x is taken from the timer background; y and z keep the label's own values.
      RecoveryObjects.TimeLeftValueLabel.transform.position = new UnityEngine.Vector3(RecoveryObjects.TimerBackgroundObject.transform.position.x, RecoveryObjects.TimeLeftValueLabel.transform.position.y, RecoveryObjects.TimeLeftValueLabel.transform.position.z);

      // The finish price is computed again every frame from the current remaining ms.
      var needCash = RecoveryCalculater.GetNeededCash(ms,
        PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Instant_Constant1,
        PersistentScene.Static.CommonDataManager.CommonTableData.Recovery_Instant_Constant2);
      var needCashStr = string.Format("{0} {1}", needCash,
        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_CASH));
      UIHelper.SetUiLabelText(OwnerObjects.FinishPriceValueLabel, needCashStr);
    }
    else if (_endTimeMs != 0)
    {
      // Once time is up this branch repeats every frame, showing the receive button for the owner
      // and re-applying the zeroed panel.
      if (IsOwner())
      {
        UIHelper.EnableGameObject(OwnerObjects.ReceiveButton, true);
      }

      SetTimerPanelToZero();
    }
  }

  /// <summary>
  /// Timer panel을 0으로 셋팅
  /// </summary>
  private void SetTimerPanelToZero()
  {
    UIHelper.SetUiLabelText(RecoveryObjects.TimeLeftValueLabel, "00:00:00");
    UIHelper.EnableGameObject(OwnerObjects.FinishNowButton, false);
    UIHelper.EnableGameObject(OwnerObjects.FinishPriceValueLabel, false);
    UIHelper.EnableGameObject(OwnerObjects.FinishPriceLabel, false);
    UIHelper.EnableGameObject(OwnerObjects.CancelRecoveryButton, false);
    UIHelper.EnableGameObject(OwnerObjects.CancelGrowthButton, false);
  }

  private bool IsOwner()
  {
    // Relies on Awake having replaced an empty TargetId with the own login id.
    return PersistentScene.Static.AccountInfo.LoginId == PersistentScene.Static.RecoverySceneContext.TargetId;
  }

  //이벤트----------------------------------------

  /// <summary>
  /// 회복을 취소합니다.
  /// </summary>
  private void OnClickCancelRecovery()
  {
    RemoveEgg();
  }

  /// <summary>
  /// 완료시킴
  /// </summary>
  private void OnClickFinishRecovery()
  {
    RequestFinishRecovery();
  }

  /// <summary>
  /// 성장시킬 카드 선택
  /// </summary>
  private void OnClickGrowCard()
  {
    // If a card egg image was built, its card becomes the base card for the card list. Otherwise
    // the base card is cleared, so no earlier selection carries over.
    if (_recoveryCardTemplateComponent != null && _recoveryCardTemplateComponent.UserCardInfo != null)
    {
      PersistentScene.Static.CardListSetupData.BaseCard = new CardSlotInfo(_recoveryCardTemplateComponent.UserCardInfo);
    }
    else
    {
      PersistentScene.Static.CardListSetupData.BaseCard = null;
    }
    PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.GrowCard;
    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList, true);
  }

  /// <summary>
  /// 회복시킬 카드 선택
  /// </summary>
  private void OnClickRecoverCard()
  {
    // Opens the item list in WornCard mode with no item preselected.
    PersistentScene.Static.ItemListSetupData.Type = ItemListScene.ItemListInfoSubType.WornCard;
    PersistentScene.Static.ItemListSetupData.BaseItem = null;
    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeItemList, true);
  }

  /// <summary>
  /// 도움주기
  /// </summary>
  private void OnClickHelp()
  {
    // The request carries only TargetId.
    var req = new SupportEgg.Request
    {
      TargetId = PersistentScene.Static.RecoverySceneContext.TargetId
    };
    // On success the server's new end time replaces _endTimeMs, FP is updated, and the returned
    // supporter is appended to the list. On failure a localized error popup is shown.
    PersistentScene.RequestToServer(req,
      (SupportEgg.Response response) =>
      {
        // 게이지 및 카운트 증가
        _endTimeMs = response.EndHatchTimeMs;
        SetFp(response.Fp);
        AddSupporter(response.SupporterData);
        RefreshSupporterListTitle();
      },
      (SupportEgg.Response response) =>
      {
        var msg = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
        PersistentScene.Static.ShowErrorPopup(msg, null);
      });
  }

  /// <summary>
  /// 인생 카드 보상 받기
  /// </summary>
  private void OnClickReceive()
  {
    // OnClickBattleResult runs when the result view is closed.
    RequestReceiveEgg(OnClickBattleResult);
  }

  /// <summary>
  /// 전투나 배틀에서 사용되는 전투결과 오브젝트를 생성하여 연결															 
  /// </summary>
  public static void BuildBattleResultComponent(IEnumerable<UserCardInfo> userCardInfos, EggData.EggType eggType, CommonPrefabUIManager.OnClickCloseDelegate OnClickFunc)
  {
    //파라메터 체크
    if (userCardInfos == null)
    {
      // A null list creates no result view and registers no close callback.
      return;
    }

    //결과창 UI 생성 및 확인 버튼 Action 추가
    PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(
      component =>
      {
        //하단바 비활성
        component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);

        // Both egg types turn on UiDisabledMode and differ only in the reward method called. Any
        // other type adds no reward.
        switch (eggType)
        {
          case EggData.EggType.Card:
            //캡쳐모드 하단바 비활성화(공유마크 같은 종류.)
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.AddRecoveryCardReward(userCardInfos);
            break;
          case EggData.EggType.Item:
            //캡쳐모드 하단바 비활성화(공유마크 같은 종류.)
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.AddRecoveryEggReward(userCardInfos);
            break;
        }

        // The close delegate is set on the component and also passed to
        // CreateBattleResultComponent.
        component.OnClickCloseFunc = OnClickFunc;
        component.EnableUiOnDestroy = true;
        component.Started = true;
      },
      OnClickFunc);
  }

  /// <summary>
  /// 확인을 눌러서 보상 화면을 닫을 경우 처리															 
  /// </summary>
  public void OnClickBattleResult()
  {
    // After the result view is destroyed, TargetId is reset to the own login id so the next visit
    // opens in owner mode. The scene then returns to the previous one.
    PersistentScene.Static.CommonPrefabUIManager.DestroyUi();

    PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
    //이전 페이지로 이동															 
    PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
  }

    }
