/*
 * Shows either the player's own profile or another player's profile, chosen once in Awake from the
 * scene-move manager's hand-off data. Awake wires the buttons for the chosen mode, hides the
 * popups and calls Refresh. Refresh fills the labels from the shared PersistentScene state, draws
 * the emblem, and starts a coroutine that sizes and places the leader-card portrait. In
 * own-profile mode Refresh also binds booster slots and requests the emblem list, whose answer
 * feeds the emblem popup that is built on first open. The comment, nickname, emblem select and
 * purchase flows each send a server request and update AccountInfo or stats in the success
 * callback before redrawing, while friend mode fills deck stats and thumbnails when the deck
 * request answers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using Shared;
using Shared.DataClass;

/// <summary>
/// 유저 정보
/// <para>UI : BaseTemplate, UserInfoScene(이하 UserInfoUI) </para>
/// </summary>
public class UserInfoScene : BaseScene
{
  #region 인스펙터에 설정하는 멤버
  /// <summary>
  /// Selects which half of the scene is live; Awake picks it once, and Refresh, Update and the
  /// button wiring all branch on it.
  /// </summary>
  private enum UserInfoType
  {
    MyInfo,
    FriendInfo
  }
  /// <summary>
  /// Defaults to MyInfo, the enum's first member, so it stays MyInfo when Awake finds no
  /// SceneMoveManager.
  /// </summary>
  private UserInfoType _userInfoType;
  public CommonInfoObjectContainer CommonInfoObjects;
  public MyInfoObjectContainer MyInfoObjects;
  public FriendInfoObjectContainer FriendInfoObjects;
  public RecoveryHelpPopupComponent RecoveryHelpPopup;
  public NickNameGameObjectContainer NickNameEditPopup;
  public Shader SilhouetteShader;
  #endregion

  #region 게임 로직에서 사용되는 멤버
  /// <summary>
  /// Serializable lets Unity store these nested fields on the scene component and show them in the
  /// inspector, like the other containers below.
  /// </summary>
  [Serializable]
  public class CommonInfoObjectContainer
  {
    public UILabel          UserName ;            //! 사용자 이름
    public float            Margin ;
    public UILabel          LevelLabel ;          //! 레벨
    public UILabel          Comment ;             //! 한줄소개
    public UITexture        PortraitLeaderCard ;  //! 사용자 초상화(대장 카드)
    public GameObject       MedalObject ;         //! 칭호 메달 초상화
    public GameObject[]     MyInfoObjects ;        //! 내 정보에서만 활성화 되는 오브젝트 리스트
    public GameObject[]     FriendInfoObjects ;    //! 친구 정보에서만 활성화 되는 오브젝트 리스트
  }

  [Serializable]
  public class MyInfoObjectContainer
  {
    public GameObject         MedalBackground ;
    public GameObject         EditNickNameButton ;
    public UILabel            UserCode;
    public UITexture          EmblemTexture;

    public UILabel            NextLevelExpValueLabel;
    public UILabel            FriendCountLabel;

    public UILabel            SpLabel ;             //! SP
    public UILabel            CostLabel ;           //! 코스트
    public TopStatusBar       TopStatusBarObject;   //! 재화(캐시, 골드, 티켓) UI

    public GameObject         ChangeAvatarButton;
    
    #region 한줄소개
    public GameObject         EditCommentButton ;   //! 한줄소개 수정 버튼

    public UIPanel            CommentInputModePanel ; //! 한줄소개 입력 패널
    public UIInput            CommentInputText ;  //! 한줄소개 입력 텍스트
    public GameObject         CommentSubmitButton ; //! 한줄소개 확정 버튼
    public GameObject         CommentCancelButton ; //! 한줄소개 취소 버튼
    #endregion

    #region 칭호
    public GameObject         ShowMedalListButton;
    public GameObject         EmblemTitle;
    public GameObject         OwnerTitle;
    public GameObject         EmblemListPopup;
    public UIGrid             EmblemListGrid;
    public GameObject         EmblemItemTemplate;
    #endregion

    #region 부스터 정보 표시 
    /// <summary>
    /// BoosterObjects and BoosterIcons are paired by index; IntializeBoosterInfo fills only as many
    /// slots as the shorter array holds.
    /// </summary>
    public BoosterInfoTemplate[] BoosterObjects;
    public UISprite[] BoosterIcons;
    #endregion
  }

  [Serializable]
  public class FriendInfoObjectContainer
  {
    public GameObject MedalBackground ;
    public UILabel     UserCode;
    public UITexture   EmblemTexture;
    public UILabel     FriendCountLabel;

    public UIButtonController  ButtonRecovery;
    public UIButtonController  ButtonRequestFriend;
    public UIButtonController  ButtonMessage;

    #region 메세지
    public UIPanel   MessageInputModePanel ; //! 메세지 입력 패널
    public UIInput   MessageInputModule ; //! 메세지 입력 모듈
    public UILabel   MessageInputText ; //! 메세지 입력 텍스트
    public UIButton  MessageSubmitButton ; //! 메세지 확정 버튼
    public UIButton  MessageCancelButton ; //! 메세지 취소 버튼
    #endregion

    public GameObject      LeaderCardPosition ;
    public float           LeaderCardSize ;
    /// <summary>
    /// DeckCardPositions[i-1] receives the deck card at ActiveUserCardInfos[i], so it needs one
    /// entry fewer than the friend's active cards.
    /// </summary>
    public GameObject[]    DeckCardPositions ;
    /// <summary>
    /// These stay visible when the deck stats come back negative, and are hidden once real stats
    /// arrive.
    /// </summary>
    public GameObject[]    UnknownThumbObjects ;
    public float           DeckCardSize ;

    //! HP, ATK
    public UILabel      HpLabel ;
    public UILabel      AtkLabel ;
  }
  
  [Serializable]
  public class AvatarInfoObjectContainer
  {
    public GameObject Root ;
  }
  
  [Serializable]
  public class NickNameGameObjectContainer
  {
    public GameObject NickNamePopup;
    public GameObject RegisterButton;
    public GameObject CancelButton;
    public UIInput NickNameInput;
  }
  /// <summary>
  /// Set when the comment panel is cancelled with text still in the input, and cleared after a
  /// submit that passes the empty check.
  /// </summary>
  private bool _hasDraft = false ;
  /// <summary>
  /// Copied from AccountInfo.AvatarIndex in Awake.
  /// </summary>
  private int _selectedAvatarIndex = 0;

  //! 칭호
  private Dictionary<int, UserEmblemRankData> _userEmblemRankDataDic = new Dictionary<int, UserEmblemRankData>();
  /// <summary>
  /// Emblem list items keyed by emblem index, with 0 for the cancel item. RefreshEmblemPanel fills
  /// this once and then walks it on every later refresh to update the equipped and owned state.
  /// </summary>
  private Dictionary<int, EmblemItemComponent> _emblemItemComponentDic = new Dictionary<int, EmblemItemComponent>();
  #endregion

  /// <summary>
  /// Redraws the player's own emblem when the EmblemIndex stat changes, reading the index back from
  /// AccountInfo rather than from value; other stat types only reach the base handler.
  /// </summary>
  public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
  {
    base.OnStatModified(statType, isInitial, value, modifiedAmount);
    switch (statType)
    {
      case StatType.EmblemIndex:
        this.SetEmblem(PersistentScene.Static.AccountInfo.EmblemIndex, this.MyInfoObjects.MedalBackground, this.MyInfoObjects.EmblemTexture);
        break;
    }
  }

    #region Unity 콜백
  /// <summary>
  /// Order matters here. The mode is fixed first, and the portrait origin is captured before
  /// Refresh starts the coroutine that offsets from it. Handlers and hidden popups are set up
  /// before Refresh fills in the data.
  /// </summary>
  private void Awake()
  {    
    // 유저 정보 타입 인식
    if (PersistentScene.Static.SceneMoveManager != null)
    {
      // Friend mode needs both the flag and a non-null FriendInfoDetail, since Refresh and the
      // friend handlers read that detail without checks; if either is missing, the mode falls back
      // to MyInfo.
      if (  PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo 
         && PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail != null )
      {
        _userInfoType = UserInfoType.FriendInfo;
      }
      else
      {
        _userInfoType = UserInfoType.MyInfo;
      }
    }

    if (CommonInfoObjects.PortraitLeaderCard != null)
    {
      // Saved once so BuildCardImage can position the portrait relative to its layout spot instead
      // of its current, already offset position.
      _portraitOrigin = CommonInfoObjects.PortraitLeaderCard.transform.localPosition;
    }

    BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemListPopup, false);
    // The emblem list button is shown only for the player's own profile; the list popup and its
    // title start hidden.
    UIHelper.EnableGameObject(MyInfoObjects.ShowMedalListButton, _userInfoType == UserInfoType.MyInfo);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemTitle, false);
    UIHelper.EnableGameObject(NickNameEditPopup.NickNamePopup, false);

    switch (_userInfoType)
    {
      case UserInfoType.MyInfo:
      {
        UIHelper.RegisterUIButtonHandler( MyInfoObjects.ChangeAvatarButton,
                                          this.gameObject,
                                          OnClickChangeAvatar,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( MyInfoObjects.EditCommentButton,
                                          this.gameObject,
                                          OnClickEditCommentButton,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( MyInfoObjects.CommentSubmitButton,
                                          this.gameObject,
                                          OnClickCommentSubmitButton,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( MyInfoObjects.CommentCancelButton,
                                          this.gameObject,
                                          OnClickCommentCancelButton,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( MyInfoObjects.ShowMedalListButton,
                                          this.gameObject,
                                          OnClickShowMedalListButton,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( MyInfoObjects.EditNickNameButton,
                                          this.gameObject,
                                          OnClickShowEditNicknameButton,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler(NickNameEditPopup.RegisterButton,
                                          this.gameObject,
                                          OnClickNickNameEditOk,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler(NickNameEditPopup.CancelButton,
                                          this.gameObject,
                                          OnClickNickNameEditCancel,
                                          true,
                                          true
                                          );
        // Points the base menu's close callback at the medal list close handler, so the menu's
        // close action hides the emblem list, restores the owner title and returns the menu to
        // normal.
        BaseMenuTemplateComponent.CallOnCloseDelegate = OnClickMedalListClose;
        break;
      }

      case UserInfoType.FriendInfo:
      {

        // Friend buttons hand their ButtonEnable object to the helper; SetButtonEnable in Refresh
        // decides which of them the player can use.
        UIHelper.RegisterUIButtonHandler( FriendInfoObjects.ButtonMessage.ButtonEnable,
                                          this.gameObject,
                                          OnClickButtonMessage,
                                          true,
                                          true
                                          );

        UIHelper.RegisterUIButtonHandler( FriendInfoObjects.ButtonRecovery.ButtonEnable,
                                          this.gameObject,
                                          OnClickButtonRecovery,
                                          true,
                                          true
                                          );

        // 친구요청 버튼
        UIHelper.RegisterUIButtonHandler( FriendInfoObjects.ButtonRequestFriend.ButtonEnable,
                                          this.gameObject,
                                          OnClickButtonRequestFriend,
                                          true,
                                          true
                                          );
        break;
      }
    }

    _selectedAvatarIndex = PersistentScene.Static.AccountInfo.AvatarIndex;
    
    // Both input panels start hidden in both modes; only the comment panel can be reopened,
    // through the edit button in MyInfo.
    UIHelper.EnableGameObject(MyInfoObjects.CommentInputModePanel, false);
    UIHelper.EnableGameObject(FriendInfoObjects.MessageInputModePanel, false);

    bool showEditNickNameButton = _userInfoType == UserInfoType.MyInfo;
    UIHelper.EnableGameObject(MyInfoObjects.EditNickNameButton, showEditNickNameButton);

    // First full draw; later redraws come from the booster, nickname and comment callbacks.
    Refresh();
  }

  private void Start()
  {
  }

  private void OnDestroy()
  {
  }

  private void Update()
  {
    // Booster time text is updated each frame only in own-profile mode, where the booster slots
    // are bound.
    if (_userInfoType == UserInfoType.MyInfo)
    {
      UpdateBoosterTimeText();
    }
  }
  #endregion

  #region MyInfo 전용
  /// <summary>
  /// Binds each non-None BoosterType, in enum declaration order, to the next booster slot and its
  /// icon, then feeds it the matching entry from BoosterTotalInfo. With three non-None types and
  /// two slots, the third type gets no slot. Refresh is handed to each slot as its callback, so a
  /// slot can redraw the whole scene. Nothing happens until BoosterTotalInfo exists.
  /// </summary>
  private void IntializeBoosterInfo()
  {
    if (PersistentScene.Static.BoosterTotalInfo == null)
      return;

    BoosterTotalInfo totalInfo = PersistentScene.Static.BoosterTotalInfo;
    int boosterIndex = 0;
    foreach (BoosterType boosterType in System.Enum.GetValues(typeof(Shared.DataClass.BoosterType)).Cast<Shared.DataClass.BoosterType>())
    {
      if (boosterType == BoosterType.None)
        continue;

      // Stops as soon as either the slot array or the icon array runs out, so a difference in
      // their lengths never indexes past the shorter one.
      if (  boosterIndex >= MyInfoObjects.BoosterObjects.Count()
        ||  boosterIndex >= MyInfoObjects.BoosterIcons.Count() )
        break;
      
      MyInfoObjects.BoosterObjects[boosterIndex].Init(boosterType, MyInfoObjects.BoosterIcons[boosterIndex], Refresh);
      MyInfoObjects.BoosterObjects[boosterIndex].SetData(totalInfo.Get(boosterType));
      ++boosterIndex;
    }
  }

  private void UpdateBoosterTimeText()
  {
    if (PersistentScene.Static.BoosterTotalInfo == null)
      return;
  }
  #endregion

  /// <summary>
  /// Consumes the Android back press only while the comment input panel is visible, closing it the
  /// way the cancel button does; returning false lets the base scene handle the press.
  /// </summary>
  protected override bool ProcessAndroidBackButton()
  {
    if (MyInfoObjects.CommentInputModePanel == null)
      return false;

    bool isPopupOn = UIHelper.IsUiWidgetVisible(MyInfoObjects.CommentInputModePanel.gameObject);
    if (!isPopupOn)
      return false;

    OnClickCommentCancelButton();
    return true;
  }
  
  #region UI 이벤트 핸들링
  
  #region MyInfo 전용
  private void OnClickEditCommentButton()
  {
    UIHelper.EnableGameObject(MyInfoObjects.CommentInputModePanel, true);
  }
  
  private void OnClickChangeAvatar()
  {
    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeSelectAvatar);
  }

  /// <summary>
  /// The lambda runs through OnSubmitUIInput for the comment input. The panel closes once the
  /// request is sent, not when the server answers, and stays open when the text is empty.
  /// </summary>
  void OnClickCommentSubmitButton()
  {
    PersistentScene.Static.OnSubmitUIInput(MyInfoObjects.CommentInputText,
                                           () =>
    {
      if (!RequestSaveCommentToServer())
        return;

      _hasDraft = false;

      UIHelper.EnableGameObject(MyInfoObjects.CommentInputModePanel, false);
    });
  }

  /// <summary>
  /// Closing with text left in the input marks a draft; the text itself stays in the input.
  /// </summary>
  private void OnClickCommentCancelButton()
  {
    if (MyInfoObjects.CommentInputText.text != string.Empty)
      _hasDraft = true;
    
    UIHelper.EnableGameObject(MyInfoObjects.CommentInputModePanel, false);
  }
  #endregion

  #region 친구 정보 전용
  //! 친구요청 버튼
  private void OnClickButtonRequestFriend(GameObject senderObject)
  {
    // The detail comes from the scene hand-off; this handler is registered only in friend mode,
    // where Awake required the detail to be non-null.
    FriendInfoDetail detail = PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail;

    FriendScene.SendFriendRequest(detail.LoginId, 
      (response, template)=>
      {
        // Success disables the button so the same request is not sent twice; failure leaves it as
        // it is.
        FriendInfoObjects.ButtonRequestFriend.SetButtonEnable(false);
      },
      (response)=>
      {
        // 친구요청 실패
      });
  }

  /// <summary>
  /// The callback is assigned before Show so the popup can disable the recovery button if it
  /// reports the target as unsupportable; TargetLoginId tells the popup which friend to act on.
  /// </summary>
  private void OnClickButtonRecovery(GameObject senderObject)
  {
    FriendInfoDetail detail = PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail;
    RecoveryHelpPopup.OnUnsupportableAction = (loginId) =>
      {
        FriendInfoObjects.ButtonRecovery.SetButtonEnable(false);
      };
    RecoveryHelpPopup.TargetLoginId = detail.LoginId;
    RecoveryHelpPopup.Show(true);
  }

  /// <summary>
  /// Opens the shared message popup for the friend's login id and nickname; whether the button is
  /// usable was decided in Refresh by language and friendship.
  /// </summary>
  private void OnClickButtonMessage()
  {
    FriendInfoDetail detail = PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail;
    PersistentScene.Static.ShowFriendMessagePopup(detail.LoginId, detail.NickName);
  }
  #endregion

  #region 칭호 관련
  /// <summary>
  /// Swaps the owner title for the emblem title and shows the list popup, then builds or refreshes
  /// its items; OnClickMedalListClose undoes these three toggles.
  /// </summary>
  private void OnClickShowMedalListButton()
  {
    UIHelper.EnableGameObject(MyInfoObjects.OwnerTitle, false);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemTitle, true);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemListPopup, true);

    RefreshEmblemPanel();
  }
  #endregion

  #region 닉네임 에딧
  private void OnClickShowEditNicknameButton()
  {
    UIHelper.EnableGameObject(NickNameEditPopup.NickNamePopup, true);
  }

  /// <summary>
  /// Logs the typed nickname, then validates it inside the OnSubmitUIInput callback. An invalid
  /// name shows a localized error and keeps the popup open. A valid name is sent to the server and
  /// the popup closes as soon as the request is sent. The success handler stores the returned
  /// nickname and account flag, then shows a popup whose close callback redraws the scene. No
  /// failure handler is given.
  /// </summary>
  private void OnClickNickNameEditOk()
  {
    UIInput nickNameInputComponent = NickNameEditPopup.NickNameInput;
    if (nickNameInputComponent == null)
      return;

    string newInputText = nickNameInputComponent.text;
    string log = string.Empty;
    // Lists each character's code for the log, so "AB" becomes "65, 66, ". This exposes characters
    // that the printed text alone would not make visible.
    foreach (char i in newInputText)
    {
      log += ((int)i) + ", ";
    }

    DebugWrapper.Log("Trying NickName Edit Submit: submit text = " + newInputText + " | " + log);

    PersistentScene.Static.OnSubmitUIInput(nickNameInputComponent,
                                           () =>
    {
      // Reads the input text again inside the callback rather than reusing newInputText.
      Shared.Helper.IdValidator.ErrorCode result = Shared.Helper.IdValidator.GetNickNameErrorCode(nickNameInputComponent.text);
      if (result != Shared.Helper.IdValidator.ErrorCode.Success)
      {
        string errorReason = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NICKNAME_INVALID);
        PersistentScene.Static.ShowErrorPopup(errorReason);
        return;
      }

      Shared.NickName.Request request = new Shared.NickName.Request();
      request.NickName = nickNameInputComponent.text;

      PersistentScene.RequestToServer<Shared.NickName.Request, Shared.NickName.Response>(
        request,
        (response) =>
        {
          // The server's values are stored, not the typed text, so the name shown after Refresh is
          // whatever the server returned.
          PersistentScene.Static.AccountInfo.NickName = response.NickName;
          PersistentScene.Static.AccountInfo.AccountFlag = response.AccountFlag;

          string messageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.NICKNAME_EDIT_SUCCESS);
          PersistentScene.Static.ShowGeneralPopup(messageText, this.Refresh);
        },
        null);

      UIHelper.EnableGameObject(NickNameEditPopup.NickNamePopup, false);
    });
  }

  private void OnClickNickNameEditCancel()
  {
    UIHelper.EnableGameObject(NickNameEditPopup.NickNamePopup, false);
  }
  #endregion

  /// <summary>
  /// Restores the owner title and hides the emblem title, the list popup and the status bar's token
  /// panel. It then returns the base menu to normal after RefreshEmblemPanel set it to its close
  /// state.
  /// </summary>
  private void OnClickMedalListClose()
  {
    UIHelper.EnableGameObject(MyInfoObjects.OwnerTitle, true);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemTitle, false);
    UIHelper.EnableGameObject(MyInfoObjects.EmblemListPopup, false);
    UIHelper.EnableGameObject(MyInfoObjects.TopStatusBarObject.TokenPanel, false);

    BaseMenuTemplateComponent.ChangeStateNormal();
  }

  #endregion

  #region 로직
  #region 대표유닛 초상화
  /// <summary>
  /// Layout position captured in Awake. BuildCardImage always adds the portrait offset to this
  /// value, so repeated Refresh calls place the portrait at the same spot instead of stacking
  /// offsets.
  /// </summary>
  private Vector3 _portraitOrigin;
  private int _portraitAvatarIndex;
  #endregion
  #endregion

  #region 칭호 표시
  /// <summary>
  /// Emblem indices the player owns, taken from the emblem list and purchase responses. This is
  /// null until the first answer arrives, so until then every permanent emblem counts as not owned.
  /// </summary>
  private int[] _myEmblemIndices;
  private int[] _purchasableEmblemIndices;
  private bool _emblemItemListBuilt = false;

  /// <summary>
  /// Looks up emblemIndex, and an unknown index hides both the background and the texture. For a
  /// known index, the icon material is assigned and the texture is sized to the icon's pixel width
  /// and height, so a 64x48 icon gives a local scale of (64, 48, 1). If the material yields no main
  /// texture, the texture is hidden while the background stays visible.
  /// </summary>
  private void SetEmblem(int emblemIndex, GameObject emblemBackground, UITexture emblemTexture)
  {
    // 칭호 처리
    EmblemData data = PersistentScene.Static.EmblemDataManager.GetData(emblemIndex);
    UIHelper.EnableGameObject(emblemBackground, data != null);
    UIHelper.EnableGameObject(emblemTexture, data != null);

    bool visible = false;
    if (data != null)
    {
      emblemTexture.material = PersistentScene.Static.EmblemIconAssetManager.CreateIconMaterial(data.Icon);

      if (emblemTexture.mainTexture != null)
      {
        float width = emblemTexture.mainTexture.width;
        float height = emblemTexture.mainTexture.height;
        emblemTexture.transform.localScale = new Vector3(width, height, 1.0f);
        visible = true;
      }
    }
    UIHelper.EnableGameObject(emblemTexture, visible);
  }

  /// <summary>
  /// Builds the list once, and on every call updates each item's equipped and owned state. The
  /// first build adds, in order, a cancel item, the rank items for entries 1002 and 1001 if the
  /// last emblem list response carried them, and every emblem that passes the filters below. Rank
  /// entries that arrive after the first build are not added, since the build runs only once.
  /// </summary>
  private void RefreshEmblemPanel()
  {
    if (!_emblemItemListBuilt)
    {
      UIHelper.ClearListObjectComponent(MyInfoObjects.EmblemListGrid);

      var cancellEquivEmblemItem = UIHelper.AddListObject<EmblemItemComponent>(MyInfoObjects.EmblemItemTemplate, MyInfoObjects.EmblemListGrid);
      if (cancellEquivEmblemItem != null)
      {
        cancellEquivEmblemItem.SetCancelData();
        cancellEquivEmblemItem.OnClickButtonFunc = OnClickEmblemEquivButton;
        // The cancel item is keyed 0, which no listed emblem uses, because entries with an index
        // of 0 or below are skipped further down.
        _emblemItemComponentDic.Add(0, cancellEquivEmblemItem);
      }

      if (_userEmblemRankDataDic.ContainsKey(1002))
      {
        var captainRankItem = UIHelper.AddListObject<EmblemItemComponent>(MyInfoObjects.EmblemItemTemplate, MyInfoObjects.EmblemListGrid);
        if (captainRankItem != null)
        {
          captainRankItem.SetData(_userEmblemRankDataDic[1002]);
          captainRankItem.OnClickButtonFunc = OnClickEmblemEquivButton;
          captainRankItem.OnClickButtonPurchaseFunc = OnClickEmblemPurchaseButton;
        }

        _emblemItemComponentDic.Add(1002, captainRankItem);
      }

      if (_userEmblemRankDataDic.ContainsKey(1001))
      {
        var leadersRankItem = UIHelper.AddListObject<EmblemItemComponent>(MyInfoObjects.EmblemItemTemplate, MyInfoObjects.EmblemListGrid);
        if (leadersRankItem != null)
        {
          leadersRankItem.SetData(_userEmblemRankDataDic[1001]);
          leadersRankItem.OnClickButtonFunc = OnClickEmblemEquivButton;
          leadersRankItem.OnClickButtonPurchaseFunc = OnClickEmblemPurchaseButton;
        }
        _emblemItemComponentDic.Add(1001, leadersRankItem);
      }

      // Keeps emblems that have a positive index, are not in the base group, have no group type,
      // and are either seasonless (SeasonIndex 0) or from the current SeasonId. With SeasonId 3, a
      // season 3 emblem is listed and a season 2 emblem is skipped.
      foreach (EmblemData emblemData in PersistentScene.Static.EmblemDataManager)
      {
        if (emblemData.Index <= 0)
          continue;
        if (emblemData.BaseGroup)
          continue;
        if (emblemData.GroupType != EmblemGroupType.None)
          continue;
        if (emblemData.SeasonIndex != 0 && emblemData.SeasonIndex != PersistentScene.Static.SeasonId )
          continue;

        var equiEmblemItem = UIHelper.AddListObject<EmblemItemComponent>(MyInfoObjects.EmblemItemTemplate, MyInfoObjects.EmblemListGrid);
        if (equiEmblemItem != null)
        {
          equiEmblemItem.SetData(emblemData);
          equiEmblemItem.OnClickButtonFunc = OnClickEmblemEquivButton;
          equiEmblemItem.OnClickButtonPurchaseFunc = OnClickEmblemPurchaseButton;
          _emblemItemComponentDic.Add(emblemData.Index, equiEmblemItem);
        }
      }

      // The template itself is hidden after the clones are made, and drag is set up once for the
      // filled grid.
      UIHelper.EnableGameObject(MyInfoObjects.EmblemItemTemplate, false);
      UIHelper.InitDrag(MyInfoObjects.EmblemListGrid);
      _emblemItemListBuilt = true;
    }

    foreach (EmblemItemComponent component in _emblemItemComponentDic.Values)
    {
      EmblemData data = component.GetData();
      // Non-permanent emblems count as owned, and permanent ones only when their index is in
      // _myEmblemIndices. With owned indices {3, 5}, permanent emblem 5 is owned, while permanent
      // emblem 7 is passed to OnUpdateEmblem as not owned.
      bool ownItem = !data.IsPermenet() || (_myEmblemIndices != null && _myEmblemIndices.Contains(data.Index));
      component.OnUpdateEmblem(PersistentScene.Static.AccountInfo.EmblemIndex, !ownItem);
    }

    // Puts the base menu in its close state while the list is shown; the close callback set in
    // Awake reverses this.
    BaseMenuTemplateComponent.ChangeStateClose();
  }
  #endregion

  /// <summary>
  /// Redraws everything for the current mode from shared state, then starts the portrait coroutine
  /// with whichever leader card the mode produced. Own-profile mode also rebinds the boosters and
  /// asks for the emblem list each time, and friend mode asks for the friend's deck each time.
  /// </summary>
  private void Refresh()
  {
    string comment = string.Empty;
    //! 리더 카드 정보
    UserCardInfo leaderCardInfo = null;

    //! 친구/나와 구분
    foreach (GameObject go in CommonInfoObjects.MyInfoObjects)
    {
      UIHelper.EnableGameObject(go ,_userInfoType == UserInfoType.MyInfo) ;
    }

    foreach (GameObject go in CommonInfoObjects.FriendInfoObjects)
    {
      UIHelper.EnableGameObject(go ,_userInfoType == UserInfoType.FriendInfo) ;
    }

    switch (_userInfoType)
    {
      //! 내 정보
      case UserInfoType.MyInfo:
        {
          AccountInfo accountInfo = PersistentScene.Static.AccountInfo ;

          LevelUpData nextLevelExpData = PersistentScene.Static.LevelUpDataManager.GetData(accountInfo.Level);
          if (nextLevelExpData != null)
          {
            // Experience still needed, clamped at zero: NextLevelExp 1200 with Exp 950 shows 250,
            // while Exp 1300 shows 0.
            long nextLevelExpValue = Math.Max(nextLevelExpData.NextLevelExp - PersistentScene.Static.AccountInfo.Exp, 0);
            UIHelper.SetUiLabelText(MyInfoObjects.NextLevelExpValueLabel, nextLevelExpValue);
          }

          // Used cost sums MixCardData.Cost over both the active and passive slots of the current
          // deck, skipping slots whose card info or card data is missing. Active costs 4 and 6
          // plus a passive cost of 3 give 13.
          UserCardDeck userCardDeck = PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck();
          int usedCost = 0;
          for (int assignedSlotIndex = 0; assignedSlotIndex < userCardDeck.ActiveSlotIndexList.Count; ++assignedSlotIndex)
          {
            int slotIndex = userCardDeck.ActiveSlotIndexList[assignedSlotIndex];
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
            if (userCardInfo == null)
              continue;

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
              continue;

            MixCardData mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);
            usedCost += mixCardData.Cost;
          }

          for (int passiveCardIndex = 0; passiveCardIndex < userCardDeck.PassiveSlotIndexList.Count; ++passiveCardIndex)
          {
            int slotIndex = userCardDeck.PassiveSlotIndexList[passiveCardIndex];
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
            if (userCardInfo == null)
              continue;

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
              continue;

            MixCardData mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);
            usedCost += mixCardData.Cost;
          }

          UIHelper.SetUiLabelText(CommonInfoObjects.UserName, accountInfo.NickName);
          UIHelper.SetUiLabelText(CommonInfoObjects.LevelLabel, accountInfo.Level);
          // The bracketed hex is a label colour tag that applies to the text after it, so 12
          // friends of 50 renders as 12 followed by a tinted " / 50".
          UIHelper.SetUiLabelText(MyInfoObjects.FriendCountLabel, string.Format("{0}[000000] / {1}", PersistentScene.Static.FriendInfoList.GetInfoCount(), accountInfo.MaxFriendCount));
          UIHelper.SetUiLabelText(MyInfoObjects.CostLabel, Util.StatString.BuildCostText(PersistentScene.Static.BoosterTotalInfo, usedCost, accountInfo.MaxCost));
          UIHelper.SetUiLabelText(MyInfoObjects.SpLabel, string.Format("{0}[000000] / {1}", accountInfo.Sp.Value, accountInfo.Sp.MaxValue));

          PersistentScene.Static.SetCashUiLabel(MyInfoObjects.TopStatusBarObject.CashValueLabel);
          // "N0" formats the number with group separators and no decimals in the current culture,
          // for example 1234567 as 1,234,567 under en-US.
          UIHelper.SetUiLabelText(MyInfoObjects.TopStatusBarObject.GoldValueLabel, accountInfo.Money.ToString("N0"));
          UIHelper.SetUiLabelText(MyInfoObjects.TopStatusBarObject.FpValueLabel, accountInfo.Fp.ToString("N0"));
          
          UIHelper.SetUiLabelText(MyInfoObjects.UserCode, PopupRecommenderComponent.GetUserCodeFormatString(accountInfo.UserCode.ToString()));

          SetEmblem(PersistentScene.Static.AccountInfo.EmblemIndex,
                    MyInfoObjects.MedalBackground,
                    MyInfoObjects.EmblemTexture
                    );
          
          comment = accountInfo.GreetMessage;

          // The card list's leader is preferred and the deck manager's leader is the fallback; if
          // both are null, no portrait is built.
          leaderCardInfo = PersistentScene.Static.UserCardInfoList.GetLeaderCardInfo();
          if (leaderCardInfo == null)
          {
            leaderCardInfo = PersistentScene.Static.UserCardDeckManager.GetLeaderCardInfo();
          }

          //! 부스터 정보 인식
          IntializeBoosterInfo();

          // Each Refresh re-requests the emblem list; its response updates the EmblemIndex stat,
          // the owned indices, the season and the rank data.
          RequestEmblemList();
          break;
        }

      //! 친구 정보
      case UserInfoType.FriendInfo:
        {
          FriendInfoDetail detail = PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail;

          UIHelper.SetUiLabelText(CommonInfoObjects.UserName, detail.NickName);
          UIHelper.SetUiLabelText(CommonInfoObjects.LevelLabel, detail.Level);
          UIHelper.SetUiLabelText(FriendInfoObjects.FriendCountLabel, string.Format("{0}[878787]/{1}", detail.FriendCount, detail.FriendMaxCount));
          UIHelper.SetUiLabelText(FriendInfoObjects.UserCode, PopupRecommenderComponent.GetUserCodeFormatString(detail.UserCode.ToString()));

          // Recovery needs an existing friend who is supportable. A friend request is offered only
          // to non-friends with no pending request in either direction.
          FriendInfoObjects.ButtonRecovery.SetButtonEnable(detail.IsFriend && detail.IsSupportable);
          FriendInfoObjects.ButtonRequestFriend.SetButtonEnable(!detail.IsFriend && !detail.IsFriendRequestSent && !detail.IsFriendRequestRecv);
          // Korean and any unlisted language allow messages only to friends, while English allows
          // them to anyone.
          switch(PersistentScene.Static.LocalizeOptionManager.LocalizeIndex)
          {
            case Shared.DataClass.LocalizeType.KO_KR :
              FriendInfoObjects.ButtonMessage.SetButtonEnable(detail.IsFriend); break;
            case Shared.DataClass.LocalizeType.EN_US :
              FriendInfoObjects.ButtonMessage.SetButtonEnable(true); break; // en-us
            default :
              FriendInfoObjects.ButtonMessage.SetButtonEnable(detail.IsFriend);  break;
          }

          comment = detail.GreetMessage;
          // The friend's shown card becomes the portrait and is also passed on as the fallback
          // thumbnail if the deck request fails.
          leaderCardInfo = new UserCardInfo(detail.ShowCardInfo);

          SetEmblem(detail.ShowCardInfo.EmblemIndex,
                    FriendInfoObjects.MedalBackground,
                    FriendInfoObjects.EmblemTexture
                    );

          RequestFriendDeckInfo(detail.LoginId, leaderCardInfo);
          break;
        }
    }

    UIHelper.SetUiLabelText(CommonInfoObjects.Comment, comment);

    #region 대표 포트레이트 UI 합성
    if (leaderCardInfo != null)
      StartCoroutine(BuildCardImage(leaderCardInfo, CommonInfoObjects.PortraitLeaderCard));
    #endregion
  }

  /// <summary>
  /// Coroutine that assigns the portrait material at once. When portrait layout info exists, it
  /// waits a frame at a time for the load callback before sizing and placing the portrait. A width
  /// or height of 0 or below in the layout info falls back to the loaded texture's size. The
  /// position is _portraitOrigin plus the center offset, so origin (0, 10, 0) with center (5, -3)
  /// gives (5, 7, 0). Without layout info, the material is set but scale and position are left
  /// alone.
  /// </summary>
  public IEnumerator BuildCardImage(UserCardInfo userCardInfo, UITexture texture)
  {
    if (texture == null || userCardInfo == null)
      yield break;

    #region 합성 Info 생성
    CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
    if (cardData == null)
    {
      yield break;
    }
    #endregion

    bool cardLoaded = false;
    var portraitMaterial = PersistentScene.Static.CreatePortraitCardMaterial(
      cardData.Number, (CardEvolutionLevel)userCardInfo.GetSelectedEvolveCount(cardData),
      onLoaded: () =>
          {
            cardLoaded = true;
          });

    texture.material = portraitMaterial;

    PortraitCardInfo portraitInfo = PersistentScene.Static.CardDataManager.GetPortraitCardInfo(cardData.Number);
    if (portraitInfo != null)
    {
      while (!cardLoaded)
        yield return null;

      float width = portraitInfo.Width > 0 ? portraitInfo.Width : portraitMaterial.mainTexture.width;
      float height = portraitInfo.Height > 0 ? portraitInfo.Height : portraitMaterial.mainTexture.height;
      texture.transform.localScale = new Vector3(width, height, 1f);
      texture.transform.localPosition = _portraitOrigin + new Vector3(portraitInfo.CenterX, portraitInfo.CenterY, 0);
    }
  }

  /// <summary>
  /// Returns false for an empty comment so the caller keeps the panel open; true only means the
  /// request was sent, not that it succeeded.
  /// </summary>
  private bool RequestSaveCommentToServer()
  {
    string comment = MyInfoObjects.CommentInputText.text;
    if (string.IsNullOrEmpty(comment))
      return false;

    RequestUpdateComment(comment);
    return true;
  }

  #region 서버 요청
  /// <summary>
  /// Asks the server for the friend's deck. A negative attack or HP value means the stats are
  /// hidden, and the unknown thumbnails stay visible. Otherwise the first active card is drawn at
  /// the leader position at LeaderCardSize, and each card i from 1 up at DeckCardPositions[i-1] at
  /// DeckCardSize, so four active cards fill the leader spot and positions 0 to 2. On failure, only
  /// the fallback leader card is drawn.
  /// </summary>
  private void RequestFriendDeckInfo(string loginId, UserCardInfo leaderCardInfoOnError)
  {
    FriendDeckInfo.Request request = new FriendDeckInfo.Request();
    request.FriendId =  loginId;

    PersistentScene.RequestToServer<FriendDeckInfo.Request, FriendDeckInfo.Response>(request,
      (response) =>
      {
        if (response.AtkValue < 0 || response.HpValue < 0)
        {
          UIHelper.SetUiLabelText(FriendInfoObjects.AtkLabel, "? ? ?");
          UIHelper.SetUiLabelText(FriendInfoObjects.HpLabel, "? ? ?");
        }
        else
        {
          UIHelper.SetUiLabelText(FriendInfoObjects.AtkLabel, response.AtkValue.ToString("N0"));
          UIHelper.SetUiLabelText(FriendInfoObjects.HpLabel, response.HpValue.ToString("N0"));

          foreach (GameObject thumbObject in FriendInfoObjects.UnknownThumbObjects)
          {
            UIHelper.EnableGameObject(thumbObject, false);
          }

          if (response.ActiveUserCardInfos.Length > 0)
          {
            var slotCardInfo = response.ActiveUserCardInfos[0];
            var slotCardData = PersistentScene.Static.CardDataManager.GetCardData(slotCardInfo.CardNumber);
            if (slotCardData != null)
            {
              Vector3 spriteSize = new Vector3(FriendInfoObjects.LeaderCardSize, FriendInfoObjects.LeaderCardSize, 1f);
              var cardInfo = new BuildCardInfo(slotCardInfo, slotCardData, spriteSize, FriendInfoObjects.LeaderCardPosition.transform);
              PersistentScene.Static.BuildCardThumbnailImage(cardInfo);
            }
          }

          for (int i = 1; i < response.ActiveUserCardInfos.Count(); ++i)
          {
            UserCardInfo slotCardInfo = response.ActiveUserCardInfos[i];
            CardData slotCardData = PersistentScene.Static.CardDataManager.GetCardData(slotCardInfo.CardNumber);
            if (slotCardData == null)
              continue;

            Vector3 spriteSize = new Vector3(FriendInfoObjects.DeckCardSize, FriendInfoObjects.DeckCardSize, 1f);
            var cardInfo = new BuildCardInfo(slotCardInfo, slotCardData, spriteSize, FriendInfoObjects.DeckCardPositions[i-1].transform);
            PersistentScene.Static.BuildCardThumbnailImage(cardInfo);
          }
        }
      },
      (response) =>
      {
        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(leaderCardInfoOnError.CardNumber);
        if (cardData == null)
          return;

        Vector3 spriteSize = new Vector3(FriendInfoObjects.LeaderCardSize, FriendInfoObjects.LeaderCardSize, 1f);
        var cardInfo = new BuildCardInfo(leaderCardInfoOnError, cardData, spriteSize, FriendInfoObjects.LeaderCardPosition.transform);
        PersistentScene.Static.BuildCardThumbnailImage(cardInfo);
      });
  }

  private void RequestUpdateComment(string comment)
  {
    Shared.GreetMessage.Request request = new Shared.GreetMessage.Request();
    // The comment is percent-encoded before sending, so "hi there" goes out as "hi%20there". The
    // response's GreetMessage is stored as returned, and Refresh shows it.
    request.GreetMessage = System.Uri.EscapeUriString(comment);
    
    PersistentScene.RequestToServer<Shared.GreetMessage.Request, Shared.GreetMessage.Response>(
      request,
      (response) =>
      {
        PersistentScene.Static.AccountInfo.GreetMessage = response.GreetMessage;
        Refresh();
      },
      /* onFailed : */(response) =>
      {
        string messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
        PersistentScene.Static.ShowErrorPopup(messageText);
      });
  }

  /// <summary>
  /// Sends an empty request. No failure handler is given, so only the success path changes state.
  /// </summary>
  private void RequestEmblemList()
  {
    EmblemList.Request request = new EmblemList.Request();
    PersistentScene.RequestToServer<EmblemList.Request, EmblemList.Response>(request,
      (response) =>
      {
        PersistentScene.Static.SetStat(StatType.EmblemIndex, response.CurrentEmblemIndex);
        _myEmblemIndices = response.MyEmblemIndices;
        PersistentScene.Static.SeasonId = response.SeasonId;

        // Rank data is cleared and refilled per response, keyed by its Index; Dictionary.Add
        // throws if one response repeats an index.
        _userEmblemRankDataDic.Clear();
        if (response.RankDatas != null)
        {
          foreach (UserEmblemRankData rankData in response.RankDatas)
          {
            _userEmblemRankDataDic.Add(rankData.Index, rankData);
          }
        }

        PersistentScene.Static.EmblemDataManager.UpdateDataFromServer(response.EmblemDatas);
      },
      null);
  }

  /// <summary>
  /// Applies a reward. Each currency argument below 0 leaves its stat unchanged, while 0 or more
  /// overwrites it, so fp -1 skips Fp and cash 0 sets Cash to 0. The cash effect plays only when
  /// cash was set and showCashEffect is true. Item stacks change by each entry's Stack, and cards
  /// are added to the card list.
  /// </summary>
  private void ProcessReward(int fp, long cash, long freeCash, long money, UserRewardInfo userRewardInfo, bool showCashEffect)
  {
    if (fp >= 0)
    {
      PersistentScene.Static.SetStat(StatType.Fp, fp);
    }

    if (cash >= 0)
    {
      PersistentScene.Static.SetStat(StatType.Cash, cash);

      if (showCashEffect)
      {
        BaseMenuTemplateComponent menu = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
        if (menu != null)
          menu.PlayCashPurchaseFx();
      }
    }

    if (0 <= freeCash)
    {
      PersistentScene.Static.SetStat(StatType.FreeCash, freeCash);
    }

    if (money >= 0)
    {
      PersistentScene.Static.SetStat(StatType.Money, money);
    }

    if (userRewardInfo != null)
    {
      if (userRewardInfo.AddedItemDatas != null)
      {
        foreach (RewardItemData itemData in userRewardInfo.AddedItemDatas)
        {
          PersistentScene.Static.UserItemInfoList.ChangeItemStack(itemData.Number, itemData.Stack);
        }
      }

      if (userRewardInfo.AddedCardInfos != null)
      {
        foreach (UserCardInfo cardInfo in userRewardInfo.AddedCardInfos)
        {
          PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
        }
        PersistentScene.Static.SetStat(StatType.CardCount, 0);
      }
    }
  }

  /// <summary>
  /// Sends the chosen emblem index. Both the expired-change reply and any other reply show a popup.
  /// In both cases the EmblemIndex stat is set to the index the server returned and the list is
  /// refreshed, so the list follows the server's answer rather than the click.
  /// </summary>
  private void OnClickEmblemEquivButton(int emblemIndex)
  {
    SelectEmblem.Request request = new SelectEmblem.Request();
    request.EmblemIndex = emblemIndex;

    PersistentScene.RequestToServer<SelectEmblem.Request, SelectEmblem.Response>(request,
      (response) =>
      {
        string messageText = string.Empty;

        if (response.ErrorCode == SelectEmblem.ErrorCode.ChangeInvalid)
        {
          messageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.USERINFO_EMBLEM_CHANGE_EXPIRED);
          PersistentScene.Static.ShowGeneralPopup(messageText, null);
        }
        else
        {
          messageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.USERINFO_EMBLEM_CHANGE_SUCCESS);
          PersistentScene.Static.ShowGeneralPopup(messageText, null);
        }

        PersistentScene.Static.SetStat(StatType.EmblemIndex, response.EmblemIndex);
        RefreshEmblemPanel();
      },
      null);
  }

  /// <summary>
  /// A successful purchase shows a popup and defers the state update to the popup's close callback.
  /// Only after the player closes it are the owned indices replaced, rewards and currency applied
  /// without the cash effect, and the list refreshed.
  /// </summary>
  private void OnClickEmblemPurchaseButton(int emblemIndex)
  {
    PurchaseEmblem.Request request = new PurchaseEmblem.Request();
    request.EmblemIndex = emblemIndex;

    PersistentScene.RequestToServer<PurchaseEmblem.Request, PurchaseEmblem.Response>(request,
      (response) =>
      {
        string messageText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.USERINFO_EMBLEM_PURCHASE_SUCCESS);
        PersistentScene.Static.ShowGeneralPopup(messageText,
          () =>
          {
            _myEmblemIndices = response.MyEmblemIndices;
            ProcessReward(response.Fp, response.Cash, response.FreeCash, response.Money, response.UserRewardInfo, showCashEffect: false);
            RefreshEmblemPanel();
          }, false);
      },
      null);
  }
  #endregion
}
