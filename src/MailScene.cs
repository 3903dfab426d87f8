/*
 * Drives a two-tab screen: a reward mail box and a player message box. Awake wires the buttons,
 * hides the templates and read popup, then selects the mail tab, and SetMenu issues the first list
 * request; Start separately asks the server only for the two badge flags. Each list request clears
 * the grid, fetches from the server and gives the data to a DraggingListController along with a
 * callback (AddMailList or AddMessageList) that builds one row per item and registers that row's
 * buttons. The shared state includes the current tab, the last reward list (for receive-all), the
 * unread message ids (for the badge) and the message open in the popup (for reply and erase).
 * ReceiveMail is public and static, so it applies a receive response to the persistent card, item
 * and stat data without needing an instance of this scene.
 */
using System.Linq;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class MailScene : BaseScene
{
	/// <summary>
	/// Serializable, so Unity shows these list-screen references as one group in the inspector.
	/// </summary>
	[System.Serializable]
	public class ListGameObjectContainer
	{
		public GameObject ReceiveAllButton;
		public GameObject ReceiveAllObjects;

		public GameObject RemoveAllButton;
		public GameObject RemoveAllObjects;

		public GameObject RewardTemplate;
		public GameObject MessageTemplate;

		public UIPanel Panel;
		public UIGrid Grid;

		public GameObject BoxCountMaxWarning;
		public UILabel BoxCountTitleLabel;
		public UILabel BoxCountLabel;
		public UILabel NoListItemLabel;

		/// <summary>
		/// Gap passed to ConcateUiLabelPosition when placing the count label next to the title
		/// label.
		/// </summary>
		public float BoxCountLabelsMargin;

		public ToggleButtonComponent TabMailBoxButton;
		public ToggleButtonComponent TabMessageBoxButton;
	}

	/// <summary>
	/// Extends the base popup container with the reply and erase buttons of the read popup.
	/// </summary>
	[System.Serializable]
	public class PopupMessageReadContainer : PopupMessageComponent.PopupPanelContainer
	{
		public GameObject ReplayButton;
		public GameObject EraseButton;
	}

	public ListGameObjectContainer ListGameObjects;
	public GameObject MailCaution;
	public GameObject MessageCaution;

	public PopupMessageReadContainer PopupMessageReadComponent;

	enum MenuType
	{
		None,
		MailBox,
		MessageBox
	}

	/// <summary>
	/// Starts as None so the SetMenu(MailBox) call in Awake is not skipped by its equality check.
	/// </summary>
	MenuType _menuType = MenuType.None;
	/// <summary>
	/// Ids of unread messages from the latest message list; only these drive the MessageCaution
	/// badge.
	/// </summary>
	System.Collections.Generic.List<int> _unreadMessageIds = new List<int>();
	/// <summary>
	/// Starts as an empty array, so receive-all before the first response sends nothing and shows
	/// the "none" popup.
	/// </summary>
	Shared.DataClass.RewardBoxData[] _rewardBoxDatas = new RewardBoxData[0];
	/// <summary>
	/// Set in OnViewMessage; reply and erase act on this message.
	/// </summary>
	Shared.DataClass.MessageData _currentMessageData;

	void Awake()
	{
		BindStatViewer(this.BaseStatTemplateComponent.StatGameObjectContainer);
		UIHelper.EnableGameObject(ListGameObjects.Panel, true);
		UIHelper.RegisterUIButtonHandler(ListGameObjects.ReceiveAllButton, this.gameObject, OnClickReceiveAllButton, true, true);
		UIHelper.RegisterUIButtonHandler(ListGameObjects.RemoveAllButton, this.gameObject, OnClickRemoveAllButton, true, true);
		
		UIHelper.RegisterUIButtonHandler(ListGameObjects.TabMailBoxButton, this.gameObject, OnClickMailBoxButton);
		UIHelper.RegisterUIButtonHandler(ListGameObjects.TabMessageBoxButton, this.gameObject, OnClickMessageBoxButton);

		UIHelper.EnableGameObject(ListGameObjects.RewardTemplate, false);
		UIHelper.EnableGameObject(ListGameObjects.MessageTemplate, false);
		UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, false);

		UIHelper.EnableGameObject(MailCaution, false);
		UIHelper.EnableGameObject(MessageCaution, false);

		UIHelper.RegisterUIButtonHandler(PopupMessageReadComponent.OkButton, this.gameObject, OnClickMessageReadOkButton, true, true);
		UIHelper.RegisterUIButtonHandler(PopupMessageReadComponent.ReplayButton, this.gameObject, OnClickMessageReadReplyButton, true, true);
		UIHelper.RegisterUIButtonHandler(PopupMessageReadComponent.EraseButton, this.gameObject, OnClickMessageReadEraseButton, true, true);

		UIHelper.EnableGameObject(PopupMessageReadComponent.Root, false);
		// Called last, after handlers and visibility are set, because it sends the first list
		// request.
		SetMenu(MenuType.MailBox);
	}

	void Start()
	{
		// Only refreshes the two caution badges; the list itself comes from SetMenu in Awake.
		RequestLatest();
	}

	void Update()
	{
	
	}

	void OnDestroy()
	{

	}

	void RequestLatest()
	{
		PersistentScene.RequestToServer<Shared.RewardBoxLatest.Request, Shared.RewardBoxLatest.Response>(null,
			(response) =>
			{
				UIHelper.EnableGameObject(MailCaution, (response.MailLatest == true));
				UIHelper.EnableGameObject(MessageCaution, (response.MessageLatest == true));
			}, null);
	}

	void SetMenu(MenuType menuType)
	{
		// Clicking the tab that is already active does nothing and does not refetch.
		if (menuType == _menuType)
		{
			return;
		}

		_menuType = menuType;
		// Receive-all is shown only on the mail tab and remove-all only on the message tab.
		UIHelper.EnableGameObject(ListGameObjects.ReceiveAllObjects, _menuType == MenuType.MailBox);
		UIHelper.EnableGameObject(ListGameObjects.RemoveAllObjects, _menuType == MenuType.MessageBox);
		// Tab buttons are optional, so each one is null-checked.
		if (ListGameObjects.TabMailBoxButton != null)
		{
			ListGameObjects.TabMailBoxButton.SetButton(_menuType == MenuType.MailBox);
		}
		if (ListGameObjects.TabMessageBoxButton != null)
		{
			ListGameObjects.TabMessageBoxButton.SetButton(_menuType == MenuType.MessageBox);
		}
		RequestList();
	}

	void RequestList()
	{
		if (_menuType == MenuType.MailBox)
		{
			RequestMailList();
		}
		else if (_menuType == MenuType.MessageBox)
		{
			RequestMessageList();
		}
	}

	void RequestMailList()
	{
		// The grid is cleared and drag reset before the request, so old rows are gone while the
		// response is awaited.
		UIHelper.ClearListObjectComponent(ListGameObjects.Grid);
		UIHelper.InitDrag(ListGameObjects.Grid);

		PersistentScene.RequestToServer<Shared.RewardBoxList.Request, Shared.RewardBoxList.Response>(null,
			(response) =>
			{
				// One count feeds the badge, the count label and the empty label; for 3 boxes the
				// label reads "3 / 200" and the empty label stays hidden.
				var rewardBoxCount = response.RewardBoxDatas.Count();
				UIHelper.EnableGameObject(MailCaution, (rewardBoxCount > 0));

				UIHelper.EnableGameObject(ListGameObjects.BoxCountMaxWarning, true);
				UIHelper.SetUiLabelText(ListGameObjects.BoxCountLabel, rewardBoxCount + " / " + 200);
				UIHelper.ConcateUiLabelPosition(ListGameObjects.BoxCountLabel, ListGameObjects.BoxCountLabelsMargin, ListGameObjects.BoxCountTitleLabel);

				UIHelper.SetUiLabelText(ListGameObjects.NoListItemLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REWARD_RECEIVE_NONE));
				UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, rewardBoxCount == 0);

				var scrollViewList = ListGameObjects.Panel.GetComponent<DraggingListController>();
				// Kept so receive-all can send every sequence number of this list.
				_rewardBoxDatas = response.RewardBoxDatas;
				scrollViewList.SetData(_rewardBoxDatas, AddMailList);
			}, (response) =>
			{
				var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				PersistentScene.Static.ShowErrorPopup(message);
			});
	}

	void AddMailList(object rewardBoxObj)
	{
		var rewardBox = rewardBoxObj as Shared.DataClass.RewardBoxData;
		var t = UIHelper.AddListObject<RewardTemplateComponent>(ListGameObjects.RewardTemplate, ListGameObjects.Grid);
		t.SetupUI(rewardBox);

		// Each row's receive button goes to one shared handler that finds its row from the clicked
		// object.
		UIHelper.RegisterUIButtonHandler(t.ReceiveButton, this.gameObject, OnReceiveMailButton);
	}

	void OnReceiveMailButton(GameObject senderObject)
	{
		// Walks from the clicked button up to its row; a click outside any row is ignored.
		var templateComponent = UIHelper.GetComponentBySubGameObject<RewardTemplateComponent>(senderObject);
		if (templateComponent == null)
		{
			return;
		}

		var rewardBox = templateComponent.Data as Shared.DataClass.RewardBoxData;
		if (rewardBox != null)
		{
			// A single receive sends a one-element array to the same request as receive-all.
			RequestReceiveMail(new long[] { rewardBox.Seq });
		}
	}

	void OnClickReceiveAllButton()
	{
		var mailSeqs = new List<long>();
		// Uses the last fetched list, not what is on screen, and sends every box in it.
		foreach (var rewardBox in _rewardBoxDatas)
		{
			mailSeqs.Add(rewardBox.Seq);
		}
		RequestReceiveMail(mailSeqs.ToArray());
	}
	
	void OnClickRemoveAllButton()
	{
		var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.MESSAGE_CONFIRM_REMOVE_ALL);
		// The server call runs only after confirmation; on success the message list is fetched
		// again, and a null failure handler is passed.
		PersistentScene.Static.ShowConfirmPopup(message, () =>
		{
			PersistentScene.RequestToServer<Shared.MessageRemoveAll.Request, Shared.MessageRemoveAll.Response>(null,
			(response) =>
			{
				RequestMessageList();
			}, null);
		});
	}

	void RequestReceiveMail(long[] mailSeqs)
	{
		// An empty array shows the "none" popup and sends no request.
		if (mailSeqs.Count() == 0)
		{
			PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REWARD_RECEIVE_NONE), null);
			return;
		}
					
		var request = new Shared.RewardBoxReceive.Request()
		{
			MailIds = mailSeqs
		};
		PersistentScene.RequestToServer<Shared.RewardBoxReceive.Request, Shared.RewardBoxReceive.Response>(request,
			(response) =>
			{
				// Rewards are applied locally first, then the limit warning is shown if needed,
				// then the mail list is fetched again.
				ReceiveMail(response);
				if (response.InvalidExist == true)
				{
					PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REWARD_NOT_RECEIVED_EXIST_LIMIT), null);
				}
				// お知らせ獲得後、不要情報を削除するよう求められているため、再取得後に表示するよう修正
				RequestMailList();
			}, (response) =>
			{
				var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				PersistentScene.Static.ShowErrorPopup(message);
			});
	}

	/// <summary>
	/// Adds the received cards and items to the persistent user lists, updates stats, then shows a
	/// completion popup with the mail count.
	/// </summary>
	public static void ReceiveMail(Shared.RewardBoxReceive.Response response)
	{
		// カードを追加する
		if (response.UserRewardInfo.AddedCardInfos != null)
		{
			foreach (var card in response.UserRewardInfo.AddedCardInfos)
			{
				PersistentScene.Static.UserCardInfoList.AddInfo(card);
			}
			// Runs once after all cards are added, not per card.
			PersistentScene.Static.SetStat(StatType.CardCount, 0);
		}

		var hasAddedTicket = false;
		// アイテムを追加する
		if (response.UserRewardInfo.AddedItemDatas != null)
		{
			foreach (var item in response.UserRewardInfo.AddedItemDatas)
			{
				PersistentScene.Static.UserItemInfoList.AddInfo(item);
				// The flag lets the ticket stat be updated once however many tickets came in.
				if (!hasAddedTicket && ItemData.IsTicket(item.Number) == true)
				{
					// キューブのチケットを追加したかどうか
					hasAddedTicket = true;
				}
			}
		}

		if (hasAddedTicket == true)
		{
			// キューブチケットの統計再取得を呼ぶ（発見演出等で必要）
			PersistentScene.Static.SetStat(StatType.CubeTicket, 0);
		}

		// Negative values leave the stat unchanged; a response with Money -1 and Fp 20 updates
		// only Fp.
		if (response.Money >= 0)
		{
			PersistentScene.Static.SetStat(StatType.Money, response.Money);
		}
		if (response.FreeCash >= 0)
		{
			PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);
		}
		if (response.Fp >= 0)
		{
			PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
		}

		//取得したお知らせのメッセージを表示
		PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.REWARD_RECEIVE_COMPLETE, new object[] { "value", response.MailIds.Count() }));
	}

	void RequestMessageList()
	{
		UIHelper.ClearListObjectComponent(ListGameObjects.Grid);

		PersistentScene.RequestToServer<Shared.MessageList.Request, Shared.MessageList.Response>(null,
			(response) =>
			{
				// The unread list is rebuilt from scratch on every fetch.
				_unreadMessageIds.Clear();

				// The message tab hides the max warning and shows a plain count without a cap.
				UIHelper.EnableGameObject(ListGameObjects.BoxCountMaxWarning, false);
				UIHelper.SetUiLabelText(ListGameObjects.BoxCountLabel, response.MessageDatas.Count());
				UIHelper.ConcateUiLabelPosition(ListGameObjects.BoxCountLabel, ListGameObjects.BoxCountLabelsMargin, ListGameObjects.BoxCountTitleLabel);

				UIHelper.SetUiLabelText(ListGameObjects.NoListItemLabel, UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.MESSAGE_NOT_EXIST));
				UIHelper.EnableGameObject(ListGameObjects.NoListItemLabel, response.MessageDatas.Count() == 0);

				var scrollViewList = ListGameObjects.Panel.GetComponent<DraggingListController>();
				// Rows are built from the data; unread ids are collected separately below for the
				// badge.
				scrollViewList.SetData(response.MessageDatas, AddMessageList);
				foreach (var messageData in response.MessageDatas)
				{
					if (messageData.IsRead() == false)
					{
						_unreadMessageIds.Add(messageData.MessageId);
					}
				}
				UpdateMessageCaution();
			}, (response) =>
			{
				var message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				PersistentScene.Static.ShowErrorPopup(message);
			});
	}

	void AddMessageList(object messageDataObj)
	{
		var messageData = messageDataObj as Shared.DataClass.MessageData;
		var t = UIHelper.AddListObject<MessageTemplateComponent>(ListGameObjects.MessageTemplate, ListGameObjects.Grid);
		t.SetupUI(messageData);

		UIHelper.RegisterUIButtonHandler(t.SenderDetailButton, this.gameObject, OnRequestFriendDetail);
		UIHelper.RegisterUIButtonHandler(t.ReadButton, this.gameObject, OnViewMessage);
	}

	void OnRequestFriendDetail(GameObject senderObject)
	{
		// Ignores clicks outside a row, then fills the shared user-info process info before
		// MoveScene so it is set when the scene changes.
		var templateComponent = UIHelper.GetComponentBySubGameObject<MessageTemplateComponent>(senderObject);
		if (templateComponent == null)
		{
			return;
		}

		//フレンドの情報表示へ遷移する
		var userInfoProcessInfo = PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo;
		userInfoProcessInfo.ShowFriendInfo = true;
		userInfoProcessInfo.LoginId = templateComponent.SenderId;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeUserInfo);
	}

	void OnViewMessage(GameObject senderObject)
	{
		var templateComponent = UIHelper.GetComponentBySubGameObject<MessageTemplateComponent>(senderObject);
		if (templateComponent == null)
		{
			return;
		}

		var messageData = templateComponent.Data as Shared.DataClass.MessageData;
		if (messageData == null)
		{
			return;
		}

		// The row is greyed and the badge updated at once; the read request has null callbacks, so
		// nothing waits on it.
		UIHelper.SetUiWidgetColor(templateComponent.ContentLabel, Color.grey);
		RequestCheckMessage(messageData);
		_currentMessageData = messageData;
		// Removing an id that is not in the list, such as an already read message, does nothing.
		_unreadMessageIds.Remove(messageData.MessageId);
		UpdateMessageCaution();
		UIHelper.SetUiLabelText(PopupMessageReadComponent.ActiveLabel, _currentMessageData.Message);
		UIHelper.SetUiLabelText(PopupMessageReadComponent.NickNameLabel, _currentMessageData.SenderNickName);
		UIHelper.EnableGameObject(PopupMessageReadComponent.Root, true);

		// Runs after the nickname text is set, with a fixed margin of 10.
		UIHelper.ConcateUiLabelPosition(PopupMessageReadComponent.NickNameLabel, 10.0f, PopupMessageReadComponent.NickNameSuffixLabel);
	}

	void OnClickMessageReadOkButton()
	{
		UIHelper.EnableGameObject(PopupMessageReadComponent.Root, false);
	}

	void OnClickMessageReadReplyButton()
	{
		// The read popup is hidden before the friend message popup opens for the same sender.
		UIHelper.EnableGameObject(PopupMessageReadComponent.Root, false);
		ReplyMessage();
	}

	void OnClickMessageReadEraseButton()
	{
		var message = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.FRIEND_DELETE_MESSAGE);
		// Uses the message open in the popup; after a successful delete the popup closes and the
		// list is fetched again.
		PersistentScene.Static.ShowConfirmPopup(message, () =>
		{
			var request = new Shared.MessageRemove.Request()
			{
				MessageIds = new int[] { _currentMessageData.MessageId },
			};
			PersistentScene.RequestToServer<Shared.MessageRemove.Request, Shared.MessageRemove.Response>(request,
				(response) =>
				{
					UIHelper.EnableGameObject(PopupMessageReadComponent.Root, false);
					RequestMessageList();
				}, null);
		});
	}

	void RequestCheckMessage(Shared.DataClass.MessageData messageData)
	{
		var request = new Shared.MessageRead.Request()
		{
			MessageId = messageData.MessageId,
		};
		// Both callbacks are null, so the result is not used.
		PersistentScene.RequestToServer<Shared.MessageRead.Request, Shared.MessageRead.Response>(request, null, null);
	}

	void ReplyMessage()
	{
		PersistentScene.Static.ShowFriendMessagePopup(_currentMessageData.SenderId, _currentMessageData.SenderNickName);
	}

	void UpdateMessageCaution()
	{
		// The badge is shown while at least one id remains unread.
		UIHelper.EnableGameObject(MessageCaution, _unreadMessageIds.Count > 0);
	}

	void OnClickMailBoxButton()
	{
		SetMenu(MenuType.MailBox);
	}

	void OnClickMessageBoxButton()
	{
		SetMenu(MenuType.MessageBox);
	}

	//メールの数を取得(メールが見つからない場合にnullが返される)
	public static void RequestMailCount(System.Action<int,int> onMailExist)
	{
		// A null response yields counts of 0 and 0; the callback is optional and a null failure
		// handler is passed.
		PersistentScene.RequestToServer<Shared.MailCheckCount.Request, Shared.MailCheckCount.Response>(null,
			(response) =>
			{
				var rewardBoxCount = response != null ? response.RewardBoxCount : 0;
				var messageCount = response != null ? response.MessageCount : 0;
				if (onMailExist != null)
				{
					onMailExist(rewardBoxCount, messageCount);
				}
			}, null);
	}
}
