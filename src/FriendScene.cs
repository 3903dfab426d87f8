/*
 * Runs a four-tab friends screen: the friend list, sent requests, received requests and a nickname
 * search. A tab change goes SetMenu, then RefreshUI, then a Show method that switches panels,
 * clears the grids and sends a server request. That request's success callback fills a grid with
 * rows built from templates and wires each row's buttons back to handlers here. The request last
 * stored in _currentProcess gates tab changes and most row actions through CurrentProcessExist.
 * The shared Static.FriendInfoList cache is cleared and refilled by the list tab, counted for
 * labels, and checked so search hides existing friends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static PersistentScene;
using Shared;
using Shared.ClientTextKey;
using Shared.DataClass;

public class FriendScene : BaseScene
{
	/// <summary>
	/// Scene object references set in the inspector. Grid holds list and request rows; SearchGrid
	/// holds only search results.
	/// </summary>
	[Serializable]
	public class FriendGameObjectContainer
	{
		[SerializeField]
		public ToggleButtonComponent TabFriendListButton;

		[SerializeField]
		public ToggleButtonComponent TabSendRequestButton;

		[SerializeField]
		public ToggleButtonComponent TabReceiveRequestButton;

		[SerializeField]
		public ToggleButtonComponent TabFindFriendButton;

		[SerializeField]
		public GameObject FriendRequestMark;

		[SerializeField]
		public UILabel FriendCountText;

		[SerializeField]
		public UILabel FriendCountLabel;

		[SerializeField]
		public UILabel FriendPointLabel;

		[SerializeField]
		public GameObject DefaultListObjects;

		[SerializeField]
		public UILabel DefaultListNoItemLabel;

		[SerializeField]
		public GameObject FriendListTemplate;

		[SerializeField]
		public GameObject FriendSendRequestTemplate;

		[SerializeField]
		public GameObject FriendReceiveRequestTemplate;

		[SerializeField]
		public UIGrid Grid;

		[SerializeField]
		public GameObject Panel;

		[SerializeField]
		public GameObject SearchModeObjects;

		[SerializeField]
		public UIInput SearchInput;

		[SerializeField]
		public GameObject SearchButton;

		[SerializeField]
		public UIGrid SearchGrid;

		[SerializeField]
		public GameObject FriendFindTemplate;

		[SerializeField]
		public GameObject StatPanel;

		[SerializeField]
		public GameObject DeleteModeObjects;

		[SerializeField]
		public GameObject FriendDeleteToggleButton;

		/// <summary>
		/// Delete-mode flag, flipped only by OnClickFriendDeleteToggleButton. It decides whether
		/// list rows show their delete or their support button.
		/// </summary>
		public bool FriendDeleteToggleStatus;

		[SerializeField]
		public GameObject MessageAllButton;
	}

	/// <summary>
	/// None is the default of _menuType, so the first SetMenu(List) from Awake differs from the
	/// current value and loads the list.
	/// </summary>
	private enum MenuType
	{
		None = 0,
		List = 1,
		SendRequest = 2,
		ReceiveRequest = 3,
		Find = 4
	}

	public delegate void OnProcessRequestFriendError(FriendRequest.Response response);

	/// <summary>
	/// friendTemplate defaults to null, so success handlers must check it before touching the row.
	/// </summary>
	public delegate void OnProcessRequestFriendSuccess(FriendRequest.Response response, FriendTemplateComponent friendTemplate = null);

	public FriendGameObjectContainer FriendGameObjects;

	public RecoveryHelpPopupComponent RecoveryHelpPopup;

	private MenuType _menuType;

	/// <summary>
	/// Holds only the latest request started by this scene; a newer request replaces it, and
	/// SendFriendRequest never sets it.
	/// </summary>
	private ServiceRequest _currentProcess;

	/// <summary>
	/// True while the stored request is still in progress; tab changes and most row actions check
	/// it and do nothing.
	/// </summary>
	public bool CurrentProcessExist
	{
		get
		{
			return ServiceRequest.IsProgressing(_currentProcess);
		}
	}

	/// <summary>
	/// A FriendCount change rebuilds the count and point labels from the cache. A FriendReqCount
	/// change shows the request mark when the alert count is above zero, for example 2 shows it and
	/// 0 hides it.
	/// </summary>
	public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		base.OnStatModified(statType, isInitial, value, modifiedAmount);
		if (statType == StatType.FriendCount)
		{
			UpdateFriendCountLabel();
		}
		else if (statType == StatType.FriendReqCount)
		{
			UIHelper.EnableGameObject(FriendGameObjects.FriendRequestMark, Static.MainMenuAlertContext.FriendRequestCount > 0);
		}
	}

	private void Awake()
	{
		BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.SearchButton, base.gameObject, OnClickSearchButton, true);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.FriendDeleteToggleButton, base.gameObject, OnClickFriendDeleteToggleButton, true);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.TabFriendListButton, base.gameObject, OnClickListButton);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.TabSendRequestButton, base.gameObject, OnClickSendRequestButton);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.TabReceiveRequestButton, base.gameObject, OnClickReceiveRequestButton);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.TabFindFriendButton, base.gameObject, OnClickFindButton);
		UIHelper.RegisterUIButtonHandler(FriendGameObjects.MessageAllButton, base.gameObject, OnClickMessageAllButton, true);
		// The four templates stay hidden; visible rows are the copies AddListObject adds to the
		// grids.
		UIHelper.EnableGameObject(FriendGameObjects.FriendListTemplate, false);
		UIHelper.EnableGameObject(FriendGameObjects.FriendSendRequestTemplate, false);
		UIHelper.EnableGameObject(FriendGameObjects.FriendReceiveRequestTemplate, false);
		UIHelper.EnableGameObject(FriendGameObjects.FriendFindTemplate, false);
		// Must come after the handler setup, because it starts the first list request straight
		// away.
		SetMenu(MenuType.List);
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void OnClickMessageAllButton()
	{
		Static.ShowFriendAllMessagePopup();
	}

	/// <summary>
	/// Builds one friend-list row and stores LoginId and FriendInfo on it, which HasFriend and the
	/// click handlers read back. The delete button starts hidden, so a new row always starts
	/// outside delete mode. The support button appears for a hatching egg, and its enabled look
	/// follows IsSupportable.
	/// </summary>
	private void AddListFriend(FriendInfo friendInfo)
	{
		FriendTemplateComponent friendTemplateComponent = UIHelper.AddListObject<FriendTemplateComponent>(FriendGameObjects.FriendListTemplate, FriendGameObjects.Grid);
		if ((bool)friendTemplateComponent)
		{
			friendTemplateComponent.LoginId = friendInfo.LoginId;
			friendTemplateComponent.FriendInfo = friendInfo;
			friendTemplateComponent.SetupUI(friendInfo);
			UIHelper.EnableGameObject(friendTemplateComponent.DeleteButton, false);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.DeleteButton, base.gameObject, OnDeleteListFriend, true);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.FriendDetailButton, base.gameObject, OnRequestFriendDetail, true);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.SupportButton, base.gameObject, OnSupportFriend, true);
			UIHelper.EnableGameObject(friendTemplateComponent.SupportButton, friendInfo.IsHatchingEgg);
			UIHelper.EnableGameObject(friendTemplateComponent.SupportButtonEnabledSprite, friendInfo.IsSupportable);
			if (friendTemplateComponent.SupportButtonController != null)
			{
				friendTemplateComponent.SupportButtonController.SetButtonEnable(friendInfo.IsSupportable);
			}
		}
	}

	/// <summary>
	/// Checks the cache first, then any row in Grid with the same LoginId. In the Find tab Grid has
	/// already been cleared, so the cache decides.
	/// </summary>
	private bool HasFriend(string loginId)
	{
		if (Static.FriendInfoList.CheckInfoExist(loginId))
		{
			return true;
		}
		foreach (Transform item in FriendGameObjects.Grid.transform)
		{
			FriendTemplateComponent friendTemplateComponent = item.gameObject.GetComponentInChildren<FriendTemplateComponent>();
			if (friendTemplateComponent != null && friendTemplateComponent.LoginId == loginId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The row template and its button wiring depend on _menuType as it is when the response
	/// arrives. SetMenu is blocked while the request runs, so that value still matches the
	/// requested list.
	/// </summary>
	private bool AddFriendRequest(FriendRequestInfo friendRequestInfo)
	{
		FriendTemplateComponent friendTemplateComponent;
		if (_menuType == MenuType.ReceiveRequest)
		{
			friendTemplateComponent = UIHelper.AddListObject<FriendTemplateComponent>(FriendGameObjects.FriendReceiveRequestTemplate, FriendGameObjects.Grid);
		}
		else
		{
			friendTemplateComponent = UIHelper.AddListObject<FriendTemplateComponent>(FriendGameObjects.FriendSendRequestTemplate, FriendGameObjects.Grid);
		}
		if ((bool)friendTemplateComponent)
		{
			FriendInfo friendInfo = friendRequestInfo.FriendInfo;
			friendTemplateComponent.LoginId = friendInfo.LoginId;
			friendTemplateComponent.FriendInfo = friendInfo;
			friendTemplateComponent.SetupUI(friendInfo);
			// A received request gets accept on AddButton and reject on DeleteButton. A sent
			// request uses DeleteButton only, to cancel it.
			if (_menuType == MenuType.ReceiveRequest)
			{
				UIHelper.RegisterUIButtonHandler(friendTemplateComponent.AddButton, base.gameObject, OnAcceptFriend, true);
				UIHelper.RegisterUIButtonHandler(friendTemplateComponent.DeleteButton, base.gameObject, OnRejectFriend, true);
			}
			else
			{
				UIHelper.RegisterUIButtonHandler(friendTemplateComponent.DeleteButton, base.gameObject, OnCancelFriendRequest, true);
			}
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.FriendDetailButton, base.gameObject, OnRequestFriendDetail, true);
		}
		return true;
	}

	/// <summary>
	/// Returns false and adds nothing for someone who is already a friend, and for the player's own
	/// account; otherwise returns true. RequestFriendSearch counts the true results.
	/// </summary>
	private bool AddFindFriend(FriendInfo friendInfo, string[] friendRequestList)
	{
		if (HasFriend(friendInfo.LoginId))
		{
			return false;
		}
		if (Static.AccountInfo.LoginId == friendInfo.LoginId)
		{
			return false;
		}
		FriendTemplateComponent friendTemplateComponent = UIHelper.AddListObject<FriendTemplateComponent>(FriendGameObjects.FriendFindTemplate, FriendGameObjects.SearchGrid);
		if ((bool)friendTemplateComponent)
		{
			friendTemplateComponent.LoginId = friendInfo.LoginId;
			friendTemplateComponent.FriendInfo = friendInfo;
			friendTemplateComponent.SetupUI(friendInfo);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.AddButton, base.gameObject, OnAddFindFriend, true);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.MessageButton.ButtonEnable, base.gameObject, OnClickButtonMessage, true);
			UIHelper.RegisterUIButtonHandler(friendTemplateComponent.FriendDetailButton, base.gameObject, OnRequestFriendDetail, true);
			// The add button is off for any login id in friendRequestList. For example, if that
			// list holds the row's id, SetButton(false) is called, or the button object is hidden
			// when it has no ToggleButtonComponent.
			ToggleButtonComponent component = friendTemplateComponent.AddButton.GetComponent<ToggleButtonComponent>();
			if (component != null)
			{
				component.SetButton(!friendRequestList.Contains(friendInfo.LoginId));
			}
			else
			{
				UIHelper.EnableGameObject(friendTemplateComponent.AddButton, !friendRequestList.Contains(friendInfo.LoginId));
			}
			// Index 1 enables the message button; every other index, 3 included, disables it.
			switch (Static.LocalizeOptionManager.LocalizeIndex)
			{
			case 3:
				friendTemplateComponent.MessageButton.SetButtonEnable(false);
				break;
			case 1:
				friendTemplateComponent.MessageButton.SetButtonEnable(true);
				break;
			default:
				friendTemplateComponent.MessageButton.SetButtonEnable(false);
				break;
			}
		}
		return true;
	}

	/// <summary>
	/// The text is cache count, " / ", then the account maximum; for example 3 cached friends and a
	/// maximum of 50 give "3 / 50". It is only right after the cache has been refilled.
	/// </summary>
	private void UpdateFriendCountLabel()
	{
		string text = Static.FriendInfoList.GetInfoCount() + " / " + Static.AccountInfo.MaxFriendCount;
		UIHelper.SetUiLabelText(FriendGameObjects.FriendCountLabel, text);
		UIHelper.SetUiLabelText(FriendGameObjects.FriendPointLabel, Static.AccountInfo.Fp);
	}

	private void OnClickHome()
	{
		Static.SceneMoveManager.MoveToHomeScene();
	}

	/// <summary>
	/// The toggle applies to every row in Grid. In delete mode each delete button shows and each
	/// support button hides. Outside it a support button shows only when that friend's
	/// IsSupportable is true.
	/// </summary>
	private void OnClickFriendDeleteToggleButton()
	{
		FriendGameObjects.FriendDeleteToggleStatus = !FriendGameObjects.FriendDeleteToggleStatus;
		foreach (Transform item in FriendGameObjects.Grid.transform)
		{
			FriendTemplateComponent componentInChildren = item.gameObject.GetComponentInChildren<FriendTemplateComponent>();
			UIHelper.EnableGameObject(componentInChildren.SupportButton, !FriendGameObjects.FriendDeleteToggleStatus && componentInChildren.FriendInfo.IsSupportable);
			UIHelper.EnableGameObject(componentInChildren.DeleteButton, FriendGameObjects.FriendDeleteToggleStatus);
		}
		ToggleButtonComponent component = FriendGameObjects.FriendDeleteToggleButton.GetComponent<ToggleButtonComponent>();
		if (component != null)
		{
			component.SetButton(FriendGameObjects.FriendDeleteToggleStatus);
		}
	}

	private void OnClickCard()
	{
		Static.SceneMoveManager.MoveScene(SceneType.LandscapePreset, true);
	}

	private void OnClickListButton()
	{
		SetMenu(MenuType.List);
	}

	private void OnClickSendRequestButton()
	{
		SetMenu(MenuType.SendRequest);
	}

	private void OnClickReceiveRequestButton()
	{
		SetMenu(MenuType.ReceiveRequest);
	}

	private void OnClickFindButton()
	{
		SetMenu(MenuType.Find);
	}

	/// <summary>
	/// The search runs only through the input's submit callback. Both grids are cleared first, so
	/// results from an earlier search never stay on screen.
	/// </summary>
	private void OnClickSearchButton()
	{
		Static.OnSubmitUIInput(FriendGameObjects.SearchInput, delegate
		{
			UIHelper.ClearListObjectComponent(FriendGameObjects.Grid);
			UIHelper.ClearListObjectComponent(FriendGameObjects.SearchGrid);
			UIHelper.InitDrag(FriendGameObjects.SearchGrid);
			RequestFriendSearch();
		});
	}

	/// <summary>
	/// Does nothing while a request is running, or when the tab asked for is already active. The
	/// second case stops a repeated tab click from reloading the list.
	/// </summary>
	private void SetMenu(MenuType menuType)
	{
		if (!CurrentProcessExist && menuType != _menuType)
		{
			_menuType = menuType;
			UIHelper.EnableGameObject(FriendGameObjects.SearchInput, _menuType == MenuType.Find);
			UIHelper.EnableGameObject(FriendGameObjects.SearchButton, _menuType == MenuType.Find);
			if (FriendGameObjects.TabFriendListButton != null)
			{
				FriendGameObjects.TabFriendListButton.SetButton(_menuType == MenuType.List);
			}
			if (FriendGameObjects.TabSendRequestButton != null)
			{
				FriendGameObjects.TabSendRequestButton.SetButton(_menuType == MenuType.SendRequest);
			}
			if (FriendGameObjects.TabReceiveRequestButton != null)
			{
				FriendGameObjects.TabReceiveRequestButton.SetButton(_menuType == MenuType.ReceiveRequest);
			}
			if (FriendGameObjects.TabFindFriendButton != null)
			{
				FriendGameObjects.TabFindFriendButton.SetButton(_menuType == MenuType.Find);
			}
			RefreshUI();
		}
	}

	/// <summary>
	/// The empty-list label is hidden first; each request callback shows it again only if its
	/// response is empty.
	/// </summary>
	private void RefreshUI()
	{
		UIHelper.EnableGameObject(FriendGameObjects.DefaultListNoItemLabel, false);
		switch (_menuType)
		{
		case MenuType.List:
			ShowFriendList();
			break;
		case MenuType.SendRequest:
		case MenuType.ReceiveRequest:
			ShowFriendRequestList();
			break;
		case MenuType.Find:
			ShowFriendFindList();
			break;
		}
		// On the List tab ShowFriendList has just cleared the cache, so this hides the button;
		// RequestFriendList's callback turns it back on when friends arrive.
		UIHelper.EnableGameObject(FriendGameObjects.MessageAllButton, _menuType == MenuType.List && Static.FriendInfoList.Count() > 0);
	}

	private void ShowFriendList()
	{
		UIHelper.EnableGameObject(FriendGameObjects.DefaultListObjects, true);
		UIHelper.EnableGameObject(FriendGameObjects.DeleteModeObjects, true);
		UIHelper.EnableGameObject(FriendGameObjects.FriendDeleteToggleButton, true);
		UIHelper.EnableGameObject(FriendGameObjects.SearchModeObjects, false);
		UIHelper.ClearListObjectComponent(FriendGameObjects.Grid);
		UIHelper.ClearListObjectComponent(FriendGameObjects.SearchGrid);
		// The cache is emptied before the reload, because RequestFriendList adds each returned
		// friend to it again. Keeping the old entries would count them twice.
		Static.FriendInfoList.ClearInfoList();
		UIHelper.InitDrag(FriendGameObjects.Grid);
		RequestFriendList();
	}

	private void ShowFriendRequestList()
	{
		UIHelper.EnableGameObject(FriendGameObjects.DefaultListObjects, true);
		UIHelper.EnableGameObject(FriendGameObjects.DeleteModeObjects, false);
		UIHelper.EnableGameObject(FriendGameObjects.FriendDeleteToggleButton, false);
		UIHelper.EnableGameObject(FriendGameObjects.SearchModeObjects, false);
		UIHelper.ClearListObjectComponent(FriendGameObjects.Grid);
		UIHelper.ClearListObjectComponent(FriendGameObjects.SearchGrid);
		UIHelper.InitDrag(FriendGameObjects.Grid);
		// The tab decides which list the server returns: received requests or sent requests.
		if (_menuType == MenuType.ReceiveRequest)
		{
			RequestFriendRequestList(FriendRequestList.RequestType.Receive);
		}
		else if (_menuType == MenuType.SendRequest)
		{
			RequestFriendRequestList(FriendRequestList.RequestType.Send);
		}
	}

	private void ShowFriendFindList()
	{
		UIHelper.EnableGameObject(FriendGameObjects.DefaultListObjects, false);
		UIHelper.EnableGameObject(FriendGameObjects.DeleteModeObjects, false);
		UIHelper.EnableGameObject(FriendGameObjects.FriendDeleteToggleButton, false);
		UIHelper.EnableGameObject(FriendGameObjects.SearchModeObjects, true);
		UIHelper.ClearListObjectComponent(FriendGameObjects.Grid);
		UIHelper.ClearListObjectComponent(FriendGameObjects.SearchGrid);
		// The input is cleared before RequestFriendSearch reads it, so opening the tab searches
		// with an empty nickname.
		UIHelper.SetUiLabelText(FriendGameObjects.SearchInput, string.Empty);
		UIHelper.InitDrag(FriendGameObjects.SearchGrid);
		RequestFriendSearch();
	}

	private void OnClickButtonMessage(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent componentBySubGameObject = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			Static.ShowFriendMessagePopup(componentBySubGameObject.FriendInfo.LoginId, componentBySubGameObject.FriendInfo.NickName);
		}
	}

	private void OnDeleteListFriend(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent friendComponent = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (friendComponent == null)
			{
				return;
			}
			// The confirm text takes the name and level from the row's labels, not from
			// FriendInfo.
			string confirmMessage = UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_REMOVE_CONFIRM, "name", friendComponent.NameLabel.text, "level", friendComponent.LevelLabel.text);
			Static.ShowConfirmPopup(confirmMessage, delegate
			{
				// Runs only once the player confirms. RequestDeleteFriend checks the row again,
				// since it may have been destroyed while the popup was open.
				RequestDeleteFriend(friendComponent);
			});
		}
	}

	private void RequestDeleteFriend(FriendTemplateComponent friendComponent)
	{
		if (!CurrentProcessExist && !(friendComponent == null))
		{
			FriendRemove.Request request = new FriendRemove.Request();
			request.RequestId = friendComponent.LoginId;
			_currentProcess = RequestToServer<FriendRemove.Request, FriendRemove.Response>(request, delegate(FriendRemove.Response response)
			{
				// The cache entry is removed by the FriendId the server returns, not by the row's
				// LoginId.
				Static.FriendInfoList.RemoveInfo(response.FriendId, true);
				// DestroyImmediate takes the row out of the grid now; Unity's deferred Destroy
				// would leave it there when RefreshDrag lays out the grid.
				UnityEngine.Object.DestroyImmediate(friendComponent.gameObject);
				UIHelper.RefreshDrag(FriendGameObjects.Grid);
				// When the last friend is gone, the empty label shows and the message-all and
				// delete-toggle buttons hide; no list reload is needed.
				if (Static.FriendInfoList.Count() == 0)
				{
					UIHelper.EnableGameObject(FriendGameObjects.DefaultListNoItemLabel, true);
					UIHelper.EnableGameObject(FriendGameObjects.MessageAllButton, false);
					UIHelper.EnableGameObject(FriendGameObjects.FriendDeleteToggleButton, false);
				}
			}, delegate(FriendRemove.Response response)
			{
				string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				Static.ShowErrorPopup(errorMessage);
			});
		}
	}

	private void OnSupportFriend(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent componentBySubGameObject = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (componentBySubGameObject != null)
			{
				// The callback is set again before each Show, so it always refers to the row that
				// was clicked. It disables that row's support button and clears IsSupportable, so
				// the delete toggle won't show the support button again.
				RecoveryHelpPopup.OnUnsupportableAction = delegate(string loginId)
				{
					componentBySubGameObject.SupportButtonController.SetButtonEnable(false);
					componentBySubGameObject.FriendInfo.IsSupportable = false;
				};
				RecoveryHelpPopup.TargetLoginId = componentBySubGameObject.LoginId;
				RecoveryHelpPopup.Show();
			}
		}
	}

	private IEnumerator ShowAddedFpValue(FriendTemplateComponent component)
	{
		string fpMessage = UtilityLocalize.GetClientTextMessage(MessageKey.GACHA_ADD_FP, "fp", Static.CommonDataManager.CommonTableData.SupportEggFp);
		UIHelper.SetUiLabelText(component.AddFpValueLabel, fpMessage);
		UIHelper.EnableGameObject(component.AddFpValueLabel, true);
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(500);
		while (timeManager.CheckProcessNotEnd())
		{
			UIHelper.SetUiWidgetAlpha(component.AddFpValueLabel, timeManager.GetDeltaTimeRatio());
			yield return null;
		}
		timeManager = new ClientNormalTimeManager(500);
		while (timeManager.CheckProcessNotEnd())
		{
		}
		timeManager = new ClientNormalTimeManager(500);
		while (timeManager.CheckProcessNotEnd())
		{
			UIHelper.SetUiWidgetAlpha(component.AddFpValueLabel, 1f - timeManager.GetDeltaTimeRatio());
			yield return null;
		}
		UIHelper.EnableGameObject(component.AddFpValueLabel, false);
	}

	private void OnCancelFriendRequest(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent friendComponent = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (friendComponent != null)
			{
				FriendRequestRemove.Request request = new FriendRequestRemove.Request();
				// FriendInfo.LoginId is the same value AddFriendRequest stored in the row's
				// LoginId.
				request.FriendId = friendComponent.FriendInfo.LoginId;
				_currentProcess = RequestToServer<FriendRequestRemove.Request, FriendRequestRemove.Response>(request, delegate(FriendRequestRemove.Response response)
				{
					ProcessFriendRequestCancelSuccess(friendComponent);
				});
			}
		}
	}

	/// <summary>
	/// Reloads the whole request tab rather than removing one row. ShowFriendRequestList clears
	/// both grids and asks for the current tab's list again.
	/// </summary>
	private void ProcessFriendRequestCancelSuccess(FriendTemplateComponent friendTemplate)
	{
		DebugWrapper.Log("ProcessFriendRejectSuccess");
		if (friendTemplate != null)
		{
			UIHelper.EnableGameObject(friendTemplate.DeleteButton, false);
			ShowFriendRequestList();
		}
	}

	private void ProcessFriendRequestCancelFail(FriendReject.Response response)
	{
		string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
		Static.ShowErrorPopup(errorMessage);
	}

	private void OnRejectFriend(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent friendComponent = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (friendComponent != null)
			{
				FriendReject.Request request = new FriendReject.Request();
				request.FriendId = friendComponent.LoginId;
				_currentProcess = RequestToServer<FriendReject.Request, FriendReject.Response>(request, delegate(FriendReject.Response response)
				{
					ProcessFriendRejectSuccess(response, friendComponent);
				}, delegate(FriendReject.Response response)
				{
					ProcessFriendRejectError(response);
				});
			}
		}
	}

	/// <summary>
	/// As with a cancel, the tab is reloaded from the server; the buttons are hidden first so the
	/// row can't be clicked again before it is cleared.
	/// </summary>
	private void ProcessFriendRejectSuccess(FriendReject.Response response, FriendTemplateComponent friendTemplate)
	{
		DebugWrapper.Log("ProcessFriendRejectSuccess");
		if (friendTemplate != null)
		{
			UIHelper.EnableGameObject(friendTemplate.AddButton, false);
			UIHelper.EnableGameObject(friendTemplate.DeleteButton, false);
			ShowFriendRequestList();
		}
	}

	private void ProcessFriendRejectError(FriendReject.Response response)
	{
		string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
		Static.ShowErrorPopup(errorMessage);
	}

	private void OnAcceptFriend(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent friendComponent = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (friendComponent != null)
			{
				FriendAccept.Request request = new FriendAccept.Request();
				request.FriendId = friendComponent.LoginId;
				_currentProcess = RequestToServer<FriendAccept.Request, FriendAccept.Response>(request, delegate(FriendAccept.Response response)
				{
					// The friend is added to the cache and FriendCount is set only after the
					// player closes the popup. A null FriendInfo skips the popup, but the row
					// update below still runs.
					if (response.FriendInfo != null)
					{
						string clientTextMessage = UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_REQUEST_ACCEPT, "nickname", response.FriendInfo.NickName);
						Static.ShowGeneralPopup(clientTextMessage, delegate
						{
							Static.FriendInfoList.AddInfo(response.FriendInfo);
							Static.SetStat(StatType.FriendCount);
						});
					}
					ProcessFriendAcceptSuccess(response, friendComponent);
				}, delegate(FriendAccept.Response response)
				{
					ProcessFriendAcceptError(response);
				});
			}
		}
	}

	/// <summary>
	/// Reloads the received list directly. RequestFriendRequestList clears Grid in its own
	/// callback, so the accepted row won't be shown twice.
	/// </summary>
	private void ProcessFriendAcceptSuccess(FriendAccept.Response response, FriendTemplateComponent friendTemplate)
	{
		DebugWrapper.Log("ProcessFriendAcceptSuccess");
		if (friendTemplate != null)
		{
			UIHelper.EnableGameObject(friendTemplate.AddButton, false);
			RequestFriendRequestList(FriendRequestList.RequestType.Receive);
		}
	}

	private void ProcessFriendAcceptError(FriendAccept.Response response)
	{
		string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
		Static.ShowErrorPopup(errorMessage);
	}

	private void OnAddFindFriend(GameObject senderObject)
	{
		if (!CurrentProcessExist)
		{
			FriendTemplateComponent componentBySubGameObject = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
			if (componentBySubGameObject != null)
			{
				SendFriendRequest(componentBySubGameObject.LoginId, ProcessRequestFriendSuccess, ProcessRequestFriendError, componentBySubGameObject);
			}
		}
	}

	/// <summary>
	/// Static, so it uses no scene state. The add button changes only after the popup is closed,
	/// and only when a row was passed in.
	/// </summary>
	public static void ProcessRequestFriendSuccess(FriendRequest.Response response, FriendTemplateComponent friendTemplate)
	{
		string clientTextMessage = UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_REQUEST_SENT, "nickname", response.FriendInfo.NickName);
		Static.ShowGeneralPopup(clientTextMessage, delegate
		{
			if (friendTemplate != null && friendTemplate.AddButton != null)
			{
				ToggleButtonComponent component = friendTemplate.AddButton.GetComponent<ToggleButtonComponent>();
				if (component != null)
				{
					component.SetButton(false);
				}
				else
				{
					UIHelper.EnableGameObject(friendTemplate.AddButton, false);
				}
			}
		});
	}

	public static void ProcessRequestFriendError(FriendRequest.Response response)
	{
		string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
		Static.ShowErrorPopup(errorMessage);
	}

	/// <summary>
	/// Not gated by CurrentProcessExist. The target login id and ShowFriendInfo are set before
	/// MoveScene, so they are in place when the scene change begins.
	/// </summary>
	private void OnRequestFriendDetail(GameObject senderObject)
	{
		FriendTemplateComponent componentBySubGameObject = UIHelper.GetComponentBySubGameObject<FriendTemplateComponent>(senderObject);
		if (!(componentBySubGameObject == null))
		{
			Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo = true;
			Static.SceneMoveManager.UserInfoProcessInfo.LoginId = componentBySubGameObject.LoginId;
			Static.SceneMoveManager.MoveScene(SceneType.LandscapeUserInfo, true);
		}
	}

	/// <summary>
	/// Each callback is called only when it isn't null. The request is not stored in
	/// _currentProcess, so it does not block tab changes or other actions.
	/// </summary>
	public static void SendFriendRequest(string targetLoginId, OnProcessRequestFriendSuccess successFunc, OnProcessRequestFriendError errorFunc, FriendTemplateComponent friendTemplate = null)
	{
		FriendRequest.Request request = new FriendRequest.Request();
		request.RequestId = targetLoginId;
		RequestToServer<FriendRequest.Request, FriendRequest.Response>(request, delegate(FriendRequest.Response response)
		{
			if (successFunc != null)
			{
				successFunc(response, friendTemplate);
			}
		}, delegate(FriendRequest.Response response)
		{
			if (errorFunc != null)
			{
				errorFunc(response);
			}
		});
	}

	private void RequestFriendRequestList(FriendRequestList.RequestType type)
	{
		// The empty-list text is set before the request, so it matches the tab; whether the label
		// shows is decided when the response arrives.
		if (type == FriendRequestList.RequestType.Receive)
		{
			UIHelper.SetUiLabelText(FriendGameObjects.DefaultListNoItemLabel, UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_REQUEST_RECV_NOT_EXISTS));
		}
		else if (type == FriendRequestList.RequestType.Send)
		{
			UIHelper.SetUiLabelText(FriendGameObjects.DefaultListNoItemLabel, UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_REQUEST_SENT_NOT_EXISTS));
		}
		FriendRequestList.Request request = new FriendRequestList.Request();
		request.Type = type;
		_currentProcess = RequestToServer<FriendRequestList.Request, FriendRequestList.Response>(request, delegate(FriendRequestList.Response response)
		{
			// The grid is cleared again here because ProcessFriendAcceptSuccess calls this without
			// clearing it first.
			UIHelper.ClearListObjectComponent(FriendGameObjects.Grid);
			foreach (FriendRequestInfo friendRequestInfo in response.FriendRequestInfoList)
			{
				AddFriendRequest(friendRequestInfo);
			}
			UIHelper.RefreshDrag(FriendGameObjects.Grid);
			UIHelper.EnableGameObject(FriendGameObjects.DefaultListNoItemLabel, response.FriendRequestInfoList.Count() == 0);
			// Only the received list updates the alert count and FriendReqCount. For example, 2
			// received requests set the count to 2, which OnStatModified uses to show the request
			// mark.
			if (type == FriendRequestList.RequestType.Receive)
			{
				Static.MainMenuAlertContext.FriendRequestCount = response.FriendRequestInfoList.Count();
				Static.SetStat(StatType.FriendReqCount);
			}
		}, delegate(FriendRequestList.Response response)
		{
			string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
			Static.ShowErrorPopup(errorMessage);
		});
	}

	private void RequestFriendSearch()
	{
		FriendSearch.Request request = new FriendSearch.Request();
		// The nickname is escaped with Uri.EscapeUriString before it is sent; an empty input sends
		// an empty string.
		request.FindNickName = Uri.EscapeUriString(FriendGameObjects.SearchInput.text);
		_currentProcess = RequestToServer<FriendSearch.Request, FriendSearch.Response>(request, delegate(FriendSearch.Response response)
		{
			int num = 0;
			foreach (FriendInfo friendInfo in response.FriendInfoList)
			{
				// Friends already in the cache or in Grid, and the player's own account, are
				// skipped by AddFindFriend.
				if (AddFindFriend(friendInfo, response.FriendRequestList))
				{
					num++;
				}
			}
			UIHelper.RefreshDrag(FriendGameObjects.SearchGrid);
		}, delegate(FriendSearch.Response response)
		{
		});
	}

	/// <summary>
	/// This request is stored in _currentProcess, so CurrentProcessExist stays true while the
	/// friend list loads and tab switches or other actions are blocked by it.
	/// </summary>
	private void RequestFriendList()
	{
		// The request object is null. Each friend gets a row and a cache entry in the same loop,
		// so the rows and the cache hold the same friends in the same order.
		_currentProcess = RequestToServer<FriendList.Request, FriendList.Response>(null, delegate(FriendList.Response response)
		{
			foreach (FriendInfo friendInfo in response.FriendInfos)
			{
				AddListFriend(friendInfo);
				Static.FriendInfoList.AddInfo(friendInfo);
			}
			// The cache is complete before FriendCount is set, so a count read from it includes
			// every friend returned.
			Static.SetStat(StatType.FriendCount);
			Static.MainMenuAlertContext.FriendRequestCount = response.FriendReqCount;
			Static.SetStat(StatType.FriendReqCount);
			// The message-all and delete-toggle buttons show only when at least one friend came
			// back; with none, the FRIEND_NOT_EXISTS label shows instead.
			UIHelper.EnableGameObject(FriendGameObjects.MessageAllButton, response.FriendInfos.Count() > 0);
			UIHelper.EnableGameObject(FriendGameObjects.FriendDeleteToggleButton, response.FriendInfos.Count() > 0);
			UIHelper.SetUiLabelText(FriendGameObjects.DefaultListNoItemLabel, UtilityLocalize.GetClientTextMessage(MessageKey.FRIEND_NOT_EXISTS));
			UIHelper.EnableGameObject(FriendGameObjects.DefaultListNoItemLabel, response.FriendInfos.Count() == 0);
		});
	}
}
