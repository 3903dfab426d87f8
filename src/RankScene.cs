/*
 * Drives a ranking screen that lists either season point ranks or world boss ranks, chosen by
 * PersistentScene.Static.RankSceneContext.RankingType. Awake wires the buttons, fills the event
 * drop-down from RankKeyDataList and then selects the MyList tab, which sends the first request.
 * Each tab, search or event change goes through RequestRankList to a server request; the response
 * clears the grid, adds one row per entry and scrolls to the player's own row. Only one request is
 * kept in _currentRequest, and new requests are skipped while it is still progressing, so SetMenu
 * disposes a running request before it changes page. World boss requests lock the menu buttons,
 * and Update unlocks them once _uiEnableTime has passed.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using UnityEngine;

//============================================================================
/// <summary>
/// シーン：ランキング.
/// </summary>
//============================================================================
public class RankScene : BaseScene
{
    #region クラス

    /// <summary>
    /// Inspector-assigned references; MenuGameObjects is indexed directly as 0 = MyList, 1 =
    /// UpperList, 2 = FriendList in Awake and SetMenu, so it needs at least three entries in that
    /// order.
    /// </summary>
    [Serializable]
    public class ListGameObjectContainer
    {
        /// <summary>
        /// Shown only when the ranking type is Worldboss; ShowOnPoint below is shown only for
        /// Season (both set once in Awake).
        /// </summary>
        public GameObject[] ShowOnWorldBoss;
        public GameObject[] ShowOnPoint;

        /// <summary>
        /// Row prototypes cloned into Grid for each rank entry; they are hidden in Awake so only
        /// the clones appear.
        /// </summary>
        public GameObject PointTemplate;
        public GameObject WorldBossTemplate;
        public UIGrid Grid;
        public UIDraggablePanel DraggablePanel;
        public MenuGameObjectContainer[] MenuGameObjects;

        public UIInput SearchInput;
        public GameObject SearchButton;
        public GameObject EventBanner;
    }

    [Serializable]
    public class DropListGameObjectContainer
    {
        public GameObject BasePanel;
        public GameObject DropButton;
        public UILabel ButtonLabel;
        public UIGrid Grid;
        /// <summary>
        /// Grows vertically by one entry height for each drop-down entry after the first.
        /// </summary>
        public UISprite BackGroundSprite;

        public RankEventTemplateComponent Template;
    }

    [Serializable]
    public class MenuGameObjectContainer
    {
        public GameObject MenuButton;
        public GameObject MenuEnableBack;
        public GameObject MenuDisableBack;
    }

    /// <summary>
    /// Values match the MenuGameObjects indices; None is also used to make SetMenu treat the same
    /// tab as a change and reload.
    /// </summary>
    private enum MenuType
    {
        None = -1,
        MyList = 0,
        UpperList = 1,
        FriendList = 2,
    }

    public class Context
    {
        public RankingType RankingType = RankingType.Worldboss;
        public Int64 MyRank = 0;
    }

    public enum RankingType
    {
        Worldboss,
        Season,
    }
    #endregion

    #region メンバ変数、プロパティ

    public ListGameObjectContainer ListGameObjects;
    public DropListGameObjectContainer DropListGameObjects;

    /// <summary>
    /// Selected drop-down entry; its RankKeyData supplies Type and RankKey for world boss requests,
    /// and while it is null those requests are skipped.
    /// </summary>
    private RankEventTemplateComponent _currentTemplate;
    private ServiceRequest _currentRequest;
    private bool _uiEnabled;
    private bool _gridNeedsRefresh;
    /// <summary>
    /// Keyed by contribute type; when two events share a type, only the first one is kept.
    /// </summary>
    private Dictionary<WorldBossContributeType, RankEventTemplateComponent> _templateDic 
        = new Dictionary<WorldBossContributeType, RankEventTemplateComponent>();

    /// <summary>
    /// Baseline panel position and clip range captured in Awake; AddRankData offsets from these so
    /// scrolling never accumulates.
    /// </summary>
    private Vector3 _draggableOffsetPos = Vector3.zero;
    private Vector4 _draggableClipping = Vector4.one;

    /// <summary>
    /// Deadline after which UpdateUiEnableTimer turns the menu buttons back on; because it starts
    /// at construction time and _uiEnabled starts false, the first Update enables them.
    /// </summary>
    private DateTime _uiEnableTime = DateTime.Now;

    private MenuType _menuType = MenuType.None;
    #endregion

    #region プロパティ
    /// <summary>
    /// The setter also enables or disables every menu button widget, so assigning it is what
    /// actually locks the tabs.
    /// </summary>
    public Boolean UIEnabled
    {
        get
        {
            return _uiEnabled;
        }
        set
        {
            _uiEnabled = value;
            foreach (var data in ListGameObjects.MenuGameObjects)
            {
                UIHelper.EnableUiWidget(data.MenuButton, _uiEnabled);
            }
        }
    }

    /// <summary>
    /// Backed by the active state of the drop-down base panel, so toggling it shows or hides the
    /// whole list.
    /// </summary>
    private bool DropListShow
    {
        get
        {
            return DropListGameObjects.BasePanel.active;
        }
        set
        {
            UIHelper.EnableGameObject(DropListGameObjects.BasePanel, value);
        }
    }

    #endregion

    #region メソッド

    /// <summary>
    /// The order matters: SetDropListItem must set _currentTemplate before SetMenu triggers the
    /// first request, otherwise the world boss request would be skipped for a null template.
    /// </summary>
    void Awake()
    {
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        UIHelper.RegisterUIButtonHandler(ListGameObjects.MenuGameObjects[0].MenuButton,
                                         gameObject,
                                         OnClickMyRank);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.MenuGameObjects[1].MenuButton,
                                         gameObject,
                                         OnClickUpperRank);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.MenuGameObjects[2].MenuButton,
                                         gameObject,
                                         OnClickFriendRank);

        UIHelper.RegisterUIButtonHandler(ListGameObjects.SearchButton, gameObject, OnClickSearch);
        UIHelper.RegisterUIButtonHandler(ListGameObjects.EventBanner, gameObject, OnClickEventBanner);

        UIHelper.EnableGameObject(ListGameObjects.PointTemplate, false);
        UIHelper.EnableGameObject(ListGameObjects.WorldBossTemplate, false);
        UIHelper.EnableGameObject(DropListGameObjects.Template, false);
        foreach (var data in ListGameObjects.ShowOnWorldBoss)
        {
            UIHelper.EnableGameObject(data, PersistentScene.Static.RankSceneContext.RankingType == RankingType.Worldboss);
        }
        foreach (var data in ListGameObjects.ShowOnPoint)
        {
            UIHelper.EnableGameObject(data, PersistentScene.Static.RankSceneContext.RankingType == RankingType.Season);
        }

        // Captured before ArrangeUI runs, so the anchors and stretches processed there do not
        // shift this baseline.
        _draggableOffsetPos = ListGameObjects.DraggablePanel.transform.localPosition;
        _draggableClipping = ListGameObjects.DraggablePanel.panel.clipRange;
        ArrangeUI();

        SetDropListItem();
        DropListShow = false;

        // _menuType starts as None, so this always counts as a change and sends the initial MyList
        // request.
        SetMenu(MenuType.MyList);
    }

    void Start()
    {
    }


    /// <summary>
    /// Releases any outstanding request when the scene goes away.
    /// </summary>
    void OnDestroy()
    {
        if (_currentRequest != null)
        {
            _currentRequest.Dispose();
            _currentRequest = null;
        }
    }

    void Update()
    {
        UpdateUiEnableTimer();
    }

    /// <summary>
    /// Refreshes the grid's drag bounds at most once per frame, and only when flagged.
    /// </summary>
    void LateUpdate()
    {
        if (_gridNeedsRefresh)
        {
            _gridNeedsRefresh = false;
            UIHelper.RefreshDrag(ListGameObjects.Grid);
        }
    }

    /// <summary>
    /// Includes inactive children (true) so hidden widgets are laid out too; anchors are processed
    /// before stretches.
    /// </summary>
    private void ArrangeUI()
    {
        var manualAnchors = gameObject.GetComponentsInChildren<UIManualAnchor>(true);
        foreach (var data in manualAnchors)
        {
            data.Initialize(false);
            data.ProcessAnchor();
        }

        var manualStretches = gameObject.GetComponentsInChildren<UIManualStretch>(true);
        foreach (var data in manualStretches)
        {
            data.Initialize(false);
            data.ProcessStretch();
        }
    }

    /// <summary>
    /// With no ranking keys, the label is blanked, no drop-down handler is registered and
    /// _currentTemplate stays null.
    /// </summary>
    private void SetDropListItem()
    {
        var rankList = PersistentScene.Static.SceneMoveManager.RankingProcessInfo.RankKeyDataList;
        if (rankList == null || rankList.Count <= 0)
        {
            UIHelper.SetUiLabelText(DropListGameObjects.ButtonLabel, string.Empty);
            return;
        }

        RankEventTemplateComponent firstTemplate = null;
        for (var i = 0; i < rankList.Count ; ++i)
        {
            var template = UIHelper.AddListObject<RankEventTemplateComponent>(DropListGameObjects.Template.gameObject, DropListGameObjects.Grid, string.Empty);
            if (template == null)
            {
                continue;
            }

            var key = rankList[i];
            template.SetData(key, i);
            template.OnClickFunc = OnClickRankEvent;
            // The first created entry becomes the default selection; each later one adds its
            // BlackSprite Y scale to the background, e.g. three entries of height 40 grow it by
            // 80.
            if (firstTemplate == null)
            {
                firstTemplate = template;
            }
            else if (DropListGameObjects.BackGroundSprite != null
                     && template.BlackSprite != null)
            {
                DropListGameObjects.BackGroundSprite.transform.localScale += new Vector3(0, template.BlackSprite.transform.localScale.y, 0);
            }

            // Entries with a duplicate Type are still listed, but only the first is stored here.
            if (!_templateDic.ContainsKey(key.Type))
            {
                _templateDic.Add(key.Type, template);
            }
        }

        if (firstTemplate != null)
        {
            _currentTemplate = firstTemplate;
            UIHelper.SetUiLabelText(DropListGameObjects.ButtonLabel, _currentTemplate.EventName);
            UIHelper.RegisterUIButtonHandler(DropListGameObjects.DropButton,
                                             gameObject,
                                             OnClickDropList);
        }
    }


    /// <summary>
    /// Does nothing for the already selected tab; otherwise it moves the highlight, cancels a
    /// running request so the request methods will not bail, and reloads the page.
    /// </summary>
    private void SetMenu(MenuType menuType)
    {
        if (menuType != _menuType)
        {
            _menuType = menuType;

            UIHelper.EnableGameObject(ListGameObjects.MenuGameObjects[0].MenuEnableBack, _menuType == MenuType.MyList);
            UIHelper.EnableGameObject(ListGameObjects.MenuGameObjects[1].MenuEnableBack, _menuType == MenuType.UpperList);
            UIHelper.EnableGameObject(ListGameObjects.MenuGameObjects[2].MenuEnableBack, _menuType == MenuType.FriendList);

            // Without this disposal, RequestSeasonRankList and RequestWorldbossRankList would
            // return early and the new tab would keep the old rows.
            if (ServiceRequest.IsProgressing(_currentRequest))
            {
                _currentRequest.Dispose();
                _currentRequest = null;
            }

            ChangePage();
        }
    }

    /// <summary>
    /// Maps tabs to RankUserType; UpperList sends Custom with the default search value 0, and the
    /// None case just empties the grid.
    /// </summary>
    private void ChangePage()
    {
        switch (_menuType)
        {
            case MenuType.MyList:
                RequestRankList(_currentTemplate, RankUserType.Mine);
                break;
            case MenuType.UpperList:
                RequestRankList(_currentTemplate, RankUserType.Custom);
                break;
            case MenuType.FriendList:
                RequestRankList(_currentTemplate, RankUserType.Friend);
                break;
            default:
                ClearList();
                break;
        }
    }

    private void UpdateUiEnableTimer()
    {
        if (UIEnabled == false
           && DateTime.Now > _uiEnableTime)
        {
            UIEnabled = true;
        }
    }

    void ClearList()
    {
        UIHelper.ClearListObjectComponent(ListGameObjects.Grid);
    }

    /// <summary>
    /// Appends all rows, then scrolls to the last row that belongs to the player; with cellHeight
    /// 100 and the own row at index 4, the panel moves up 400 and the clip center moves down 400,
    /// so the visible window stays put over that row.
    /// </summary>
    void AddRankData(RankData[] rankData, bool checkMyRank, bool useWorldBossTemplate)
    {
        // A null array leaves both the grid and the scroll position untouched.
        if (rankData == null)
        {
            return;
        }

        var myRank = -1;
        for (int i = 0; i < rankData.Length; i++)
        {
            if (AddRankData(rankData[i], checkMyRank, useWorldBossTemplate))
            {
                myRank = i;
            }
        }

        if (myRank >= 0)
        {
            var clipping = _draggableClipping;
            var offset = ListGameObjects.Grid.cellHeight * myRank;
            ListGameObjects.DraggablePanel.transform.localPosition = _draggableOffsetPos + Vector3.up * offset;
            ListGameObjects.DraggablePanel.panel.clipRange = new Vector4(clipping.x, clipping.y - offset, clipping.z, clipping.w);
        }
        else
        {
            // No own row was found, so the scroll is reset to the captured baseline (an offset of
            // 0).
            var clipping = _draggableClipping;
            var offset = 0f;
            ListGameObjects.DraggablePanel.transform.localPosition = _draggableOffsetPos + Vector3.up * offset;
            ListGameObjects.DraggablePanel.panel.clipRange = new Vector4(clipping.x, clipping.y - offset, clipping.z, clipping.w);

        }
    }

    /// <summary>
    /// Clones one row and binds it; returns true only when checkMyRank is set and the row's LoginId
    /// equals the account's, and false if no template or clone exists.
    /// </summary>
    bool AddRankData(RankData rankData, bool checkMyRank, bool useWorldBossTemplate)
    {
        GameObject template = null;
        if (useWorldBossTemplate)
        {
            template = ListGameObjects.WorldBossTemplate;
        }
        else
        {
            template = ListGameObjects.PointTemplate;
        }

        if (template == null)
        {
            return false;
        }

        var rankingTemplate = UIHelper.AddListObject<RankingTemplateComponent>(template,
                                                                               ListGameObjects.Grid,
                                                                               String.Empty);
        if (rankingTemplate == null)
        {
            return false;
        }

        var isMine = rankData.LoginId == PersistentScene.Static.AccountInfo.LoginId;
        rankingTemplate.SetData(rankData, isMine);

        // Every row's detail button routes to OnRequestFriendDetail, which finds the row from the
        // clicked sub-object.
        UIHelper.RegisterUIButtonHandler(rankingTemplate.UserDetailButton,
                                         gameObject,
                                         OnRequestFriendDetail);

        // 自分のランキングかのチェックがある場合はここで返す
        if (checkMyRank)
        {
            if (isMine)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Season requests ignore the template and truncate the search value to int (12.7 becomes 12);
    /// world boss requests pass it on as a float.
    /// </summary>
    void RequestRankList(RankEventTemplateComponent template, RankUserType rankUserType, float searchValue = 0)
    {
        switch (PersistentScene.Static.RankSceneContext.RankingType)
        {
            case RankingType.Season:
                RequestSeasonRankList(rankUserType, (int)searchValue);
                break;

            case RankingType.Worldboss:
                RequestWorldbossRankList(template, rankUserType, searchValue);
                break;
        }

    }

    /// <summary>
    /// Unlike the world boss path, this does not lock the UI and passes no error callback of its
    /// own.
    /// </summary>
    void RequestSeasonRankList(RankUserType rankUserType, int from)
    {
        if (ServiceRequest.IsProgressing(_currentRequest))
        {
            return;
        }

        var request = new GetSeasonEventRankList.Request()
            {
                RankType = rankUserType,
                From = from,
            };

        _currentRequest = PersistentScene.RequestToServer<GetSeasonEventRankList.Request, GetSeasonEventRankList.Response>(
            request,
            response =>
            {
                // Only the Mine list scrolls to the player's own row.
                var findMineRank = rankUserType == RankUserType.Mine;

                ClearList();
                AddRankData(response.RankDatas, findMineRank, false);
            });

    }

    /// <summary>
    /// Locks the menu buttons for one second from sending; both callbacks push the unlock deadline
    /// one second past the response, so the tabs stay disabled until shortly after the result
    /// arrives.
    /// </summary>
    void RequestWorldbossRankList(RankEventTemplateComponent template, RankUserType rankUserType, float searchValue)
    {
        if (ServiceRequest.IsProgressing(_currentRequest))
        {
            return;
        }

        if (template == null)
        {
            return;
        }

        UIEnabled = false;
        _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

        var request = new GetWorldBossRankList.Request()
            {
                Type = template.RankKeyData.Type,
                RankKey = template.RankKeyData.RankKey,
                RankType = rankUserType,
                Rate = searchValue
            };

        _currentRequest = PersistentScene.RequestToServer<GetWorldBossRankList.Request, GetWorldBossRankList.Response>(request, response =>
        {
            // EventTotal rankings use the point row template; every other contribute type uses the
            // world boss template.
            var isRank = template.RankKeyData.Type != WorldBossContributeType.EventTotal;
            var findMineRank = rankUserType == RankUserType.Mine;
            _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

            ClearList();
            AddRankData(response.RankDatas, findMineRank, isRank);
        }, response =>
        {
            // Because the request passes HideErrorPanel, this callback shows the localized error
            // popup itself.
            _uiEnableTime = DateTime.Now.AddMilliseconds(1000);

            var errorMsg = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMsg);
        }, PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    private void OnClickMyRank()
    {
        SetMenu(MenuType.MyList);
    }

    private void OnClickUpperRank()
    {
        SetMenu(MenuType.UpperList);
    }

    private void OnClickFriendRank()
    {
        SetMenu(MenuType.FriendList);
    }

    /// <summary>
    /// The input is handled on submit; text that is not a number, or is zero or less, sends
    /// nothing, while "25" requests the Custom list with 25 for the current event.
    /// </summary>
    private void OnClickSearch()
    {

        PersistentScene.Static.OnSubmitUIInput(ListGameObjects.SearchInput,
                                               () =>
                                               {
                                                   float rank;
                                                   if (!float.TryParse(ListGameObjects.SearchInput.text, out rank)
                                                       || rank <= 0)
                                                   {
                                                       return;
                                                   }

                                                   RequestRankList(_currentTemplate, RankUserType.Custom, rank);
                                               });
    }

    private void OnClickEventBanner()
    {
    }

    /// <summary>
    /// Always closes the drop-down; choosing another event resets _menuType to None so SetMenu
    /// reloads the same tab with the new template.
    /// </summary>
    private void OnClickRankEvent(RankEventTemplateComponent template)
    {
        DropListShow = false;

        if (_currentTemplate != template
           && template != null)
        {
            _currentTemplate = template;
            UIHelper.SetUiLabelText(DropListGameObjects.ButtonLabel, _currentTemplate.EventName);

            var menuType = _menuType;
            _menuType = MenuType.None;
            SetMenu(menuType);
        }
    }

    private void OnClickDropList()
    {
        DropListShow = !DropListShow;
    }

    /// <summary>
    /// Ignores clicks whose sender is not inside a ranking row, then stores that row's login id for
    /// the user info scene and switches to it.
    /// </summary>
    private void OnRequestFriendDetail(GameObject senderObject)
    {
        var selectedObject = UIHelper.GetComponentBySubGameObject<RankingTemplateComponent>(senderObject);
        if (selectedObject == null)
        {
            return;
        }

        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo = true;
        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.LoginId = selectedObject.LoginId;
        PersistentScene.Static.SceneMoveManager.MoveScene(Shared.SceneType.LandscapeUserInfo);
    }
    #endregion
}
