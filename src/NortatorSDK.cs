/*
 * A static facade that logs each call and hands it to NortatorController. Results come back in one
 * of two ways. Some methods take a callback object, which is registered through
 * NortatorHelper.PutCallbackObject; only the resulting int handle is passed to the controller.
 * Other results go to listeners stored in the controller's public lists. Some Add methods append
 * to those lists, while others clear the list first so only the newest listener remains.
 * Initialize is the only method that calls NortatorController.init. GetConfigInfo is the only
 * method that hands data back directly, converting a JSON string into a string map.
 */
using System;
using System.Collections.Generic;
using NortatorMiniJSON;


/// <summary>
/// Static front for the platform. Each method logs, then forwards to NortatorController. Results
/// come back later, either through listeners kept in the controller's lists or through callbacks
/// identified by the handle from PutCallbackObject.
/// </summary>
public class NortatorSDK
{
	/// <summary>
	/// Base result carrying returnCode and returnMessage. ChangeUserInfoModel,
	/// NoticeMessageInfoModel and FriendInfoModel do not derive from it, so those payloads carry no
	/// return code.
	/// </summary>
	public class ReturnModel
	{
		public int returnCode;
		public string returnMessage;
	}

	public class SecureSessionTicketModel : ReturnModel
	{
		public string secureSessionTicket;
	}
	public class SessionTicketModel : ReturnModel
	{
		public string sessionTicket;
	}

	/// <summary>
	/// Item details for ItemInfoByItemID. The price is held twice: as the string price and as the
	/// int priceCash.
	/// </summary>
	public class ItemInfoModel : ReturnModel
	{
		public string price;
		public int priceCash;
		public string itemType;
		public string gameID;
		public string itemID;
		public string marketItemID;
		public int priceTier;
	}

	public class PurchaseItemModel : ReturnModel
	{
		public string orderID;
	}

	/// <summary>
	/// These callback interfaces are passed per call and turned into handles by PutCallbackObject.
	/// Listener interfaces are instead stored in controller lists by the Add methods.
	/// </summary>
	public interface IReturnModelCallback
	{
		void OnReturnModel(ReturnModel returnModel);
	}

	public interface ISecureSessionTicketModelCallback
	{
		void OnSecureSessionTicket(SecureSessionTicketModel returnModel);
	}

	public interface IUserInfoModelCallback
	{
		void OnUserInfoModel(UserInfoModel returnModel);
	}

	public interface IItemInfoModelCallback
	{
		void OnItemInfoModel(ItemInfoModel returnModel);
	}

	public class UserInfoModel : ReturnModel
	{
		public long memberNo;
		public string nickName;
		public string profileUrl;
		public int loginType;
	}

	public class ChangeUserInfoModel
	{
		public string nickName;
		public string profileUrl;
	}

	public class NoticeMessageInfoModel
	{
		public int noticeCode;
		public int noticeCount;
		public string noticeMessage;
		public long noticeSeqNo;
		public int noticeTerm;
	}


	/// <summary>
	/// The listener interfaces below are registered through the matching Add method, and each
	/// method places them in its own NortatorController list.
	/// </summary>
	public interface IAfterLoginListener
	{
		void OnAfterLogin(UserInfoModel model);
	}

	public interface IAfterLogoutListener
	{
		void OnAfterLogout(ReturnModel model);
	}

	public interface IUnregisterListener
	{
		void OnUnregister(ReturnModel model);
	}

	public interface IRegisterListener
	{
		void OnAfterRegister(UserInfoModel model);
	}

	/// <summary>
	/// Receives the result of GetNationCode, which takes no callback of its own.
	/// </summary>
	public interface IAfterGetNationCodeListener
	{
		void OnAfterGetNationCode(ItemNationInfoModel model);
	}


	public interface IPurchaseItemListener
	{
		void OnPurchaseItem(PurchaseItemModel model);
	}

	public interface ICloseLaunchUIListener
	{
		void OnCloseLaunchUI(int uiType, int returnCode, string returnString);
	}

	public interface INoticeMessageInfoListener
	{
		void OnNoticeMessage(NoticeMessageInfoModel model);
	}

	public interface IChangeUserInfoListener
    {
		void OnChangeUserInfo(ChangeUserInfoModel model);
    }

	public interface IWebGamenoticeListener
	{
		void OnWebGamenotice(Dictionary<string, string> model);
	}


	/// <summary>
	/// Gets the ReturnModel and the friend list as separate arguments, so the list is not part of
	/// the status object.
	/// </summary>
	public interface IGetFacebookFriendsListCallback
	{
		void OnFacebookFriendsList(ReturnModel returnModel, List<FriendInfoModel> fbFriendsList);
	}

	public interface IAfterPostFeedListener
	{
		void OnPostFeed(ReturnModel model);
	}

	/// <summary>
	/// Sent to the controller as its int value by PostFeed.
	/// </summary>
	public enum NortatorFeedType
	{
		FEED_FACEBOOK_TO_ME = 0,
		FEED_FACEBOOK_TO_NORTATOR
	};

	//사용자 친구 정보 
	public class FriendInfoModel
	{
		// 유저 고유 번호
		public long memberNo;
		//유저의 닉네임
		public string nickName;
		//Nortator 프로필 이미지
		public string profileImgUrl;
		//유저의 ID
		public string memberID;
		//Facebook 닉네임
		public string fbNickName;
		//Facebook 고유번호
		public long fbMemberNo;
		//Facebook 프로필 이미지
		public string fbProfileImgUrl;
		//Facebook 벽 포스팅 차단유무
		public bool isFbPostWallBlocked;


	};

	/// <summary>
	/// Result model for the nation-code request, derived from ReturnModel so it also carries a
	/// return code.
	/// </summary>
	public class ItemNationInfoModel : ReturnModel
	{
		public string nationCode; // 나라 코드
	
	};


	// 초기화
	public static void Initialize(IReturnModelCallback callback)
	{
		UnityEngine.Debug.Log("NortatorSDK Version: " + NortatorHelper.Version);
		NortatorHelper.Log("00:00:01", "Initialize", "Initialize");

        // The controller is initialized before objectName is logged, checked and forwarded below,
        // so whatever init leaves in objectName is the value that gets sent.
        NortatorController.init();
		int callbackObject = NortatorHelper.PutCallbackObject(callback);
		// A -1 handle only produces a log entry. Initialization still goes ahead and forwards the
		// -1, so no result callback is attached.
		if (callbackObject == -1) {
			NortatorHelper.Log("00:00:02", "Initialize", "callback is null");
		}
		NortatorHelper.Log("00:00:03", "Initialize", "Target object name : " + NortatorController.objectName);
		// Only an empty name triggers the error log, and even then initialization continues. A
		// null name fails this equality check and passes without any message.
		if (string.Empty == NortatorController.objectName) {
			NortatorHelper.LogError("[Initialize] Target Object name is empty!!");
		}
		NortatorController.nortatorInitialize(NortatorController.objectName, callbackObject);
	}

	// SetGameWindow
	public static void SetGameWindow()
	{

		// Still forwards to the controller after logging the deprecation error, so existing
		// callers keep working.
		NortatorHelper.LogError("[SetGameWindow] This method is deprecated.");
		NortatorHelper.Log("00:01:01", "SetGameWindow", "called");
		NortatorController.nortatorSetGameWindow();
	}

	// pause
	public static void Pause()
	{
		NortatorHelper.Log("00:02:01", "Pause", "called");
		NortatorController.nortatorPause();
	}

	// resume
	public static void Resume()
	{
		NortatorHelper.Log("00:03:01", "Resume", "called");
		NortatorController.nortatorResume();
	}

	// IsInitialize
	public static bool IsInitialize()
	{

		NortatorHelper.LogError("[IsInitialize] This method is deprecated.");
		// Returns the controller's value directly, logging only the deprecation message.
		return NortatorController.nortatorIsInitialize();
	}

	// GetConfigInfo
	public static Dictionary<string, string> GetConfigInfo()
	{
		NortatorHelper.Log("00:22:01", "GetConfigInfo", "called");
		string configString = NortatorController.nortatorGetConfigInfo();
		NortatorHelper.Log("00:22:02", "GetConfigInfo", "configString: " + configString);
		// A null config string makes this method return null rather than an empty map, so callers
		// have to check for null.
		if (configString == null) {
			NortatorHelper.Log("00:22:03", "GetConfigInfo", "config info string is null.");
			return null;
		}
		// The loop below assumes the top-level JSON is an object. The as-cast gives null for any
		// other shape.
		Dictionary<string, object> dict = Json.Deserialize(configString) as Dictionary<string, object>;
		Dictionary<string, string> mapString= new Dictionary<string, string>();
		foreach (KeyValuePair<string, object> kv in dict)
		{
			// Every value is flattened with ToString. A JSON number 3, parsed by MiniJSON as a
			// long, becomes "3", and true becomes "True" through bool.ToString. A duplicate key
			// cannot occur here because the source is already a dictionary.
			mapString.Add(kv.Key, kv.Value.ToString());
		}
		NortatorHelper.Log("00:22:04", "GetConfigInfo", "return config info map.");
		return mapString;
	}

	//destory
	public static void Destroy()
	{
		NortatorHelper.Log("00:25:01", "Destroy", "called");
		NortatorController.nortatorDestroy();
	}

	// login
	public static void Login()
	{
		// Login, FirstLogin and ContinueLogin each call a separate controller method and take no
		// callback in this class.
		NortatorHelper.Log("00:05:01", "Login", "called");
		NortatorController.nortatorLogin();
	}

	// login
	public static void FirstLogin()
	{
		NortatorHelper.Log("00:05:02", "FirstLogin", "called");
		NortatorController.nortatorFirstLogin();
	}

	// login
	public static void ContinueLogin()
	{
		NortatorHelper.Log("00:05:03", "ContinueLogin", "called");
		NortatorController.nortatorContinueLogin();
	}

	//logout
	public static void Logout()
	{
		NortatorHelper.Log("00:23:01", "Logout", "called");
		NortatorController.nortatorLogout();
	}

	//unregister
	public static void Unregister()
	{
		NortatorHelper.Log("00:24:01", "Unregister", "called");
		NortatorController.nortatorUnregister();
	}

	// GetSecureSessionTicket
	public static void GetSecureSessionTicket(ISecureSessionTicketModelCallback callback)
	{
		NortatorHelper.Log("00:06:01", "GetSecureSessionTicket", "called");
		// The handle replaces the callback object in the call to the controller; -1 means no
		// callback was given.
		int callbackObject = NortatorHelper.PutCallbackObject(callback);
		if (callbackObject == -1) {
			NortatorHelper.Log("00:06:02", "GetSecureSessionTicket", "callback is null");
		}
		NortatorController.nortatorGetSecureSessionTicket(callbackObject);
	}

	// GetNationCode
	public static void GetNationCode()
	{
		NortatorHelper.Log("00:223:01", "GetNationCode", "called");
		// Takes no callback. In this class, the only receivers for the nation code are the
		// afterGetNationCode listeners set below.
		NortatorController.nortatorGetNationCode();
	}

	// add login 
	public static void AddLoginListener(IAfterLoginListener listener)
	{
		NortatorHelper.Log("00:07:01", "AddLoginListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:07:02", "AddLoginListener", "listener is null");
		}
		// Appends without checking. A null listener is logged and then added anyway, and calling
		// again with the same listener adds it a second time.
		NortatorController.afterLoginListenerList.Add(listener);
	}

	// add logout
	public static void AddLogoutListener(IAfterLogoutListener listener)
	{
		NortatorHelper.Log("00:08:01", "AddLogoutListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:08:02", "AddLogoutListener", "listener is null");
		}
		NortatorController.afterLogoutListenerList.Add(listener);
	}

	// add unregister listener 
	public static void AddUnregisterListener(IUnregisterListener listener)
	{
		NortatorHelper.Log("00:09:01", "AddUnregisterListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:09:02", "AddUnregisterListener", "listener is null");
		}
		// Clearing first gives replace semantics: only the most recently added unregister listener
		// stays. Passing null leaves a single null entry.
		NortatorController.unregisterListenerList.Clear();
		NortatorController.unregisterListenerList.Add(listener);
	}

	// add  register listener 
	public static void AddRegisterListener(IRegisterListener listener)
	{
		NortatorHelper.Log("00:10:01", "AddRegisterListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:10:02", "AddRegisterListener", "listener is null");
		}
		// Same replace semantics: one register listener at a time.
		NortatorController.registerListenerList.Clear();
		NortatorController.registerListenerList.Add(listener);
	}

	// add GetNationCode listener 
	public static void AddGetNationCodeListener(IAfterGetNationCodeListener listener)
	{
		NortatorHelper.Log("00:10:01", "AddGetNationCodeListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:10:02", "AddGetNationCodeListener", "listener is null");
		}
		// Same replace semantics: a new nation-code listener displaces the previous one.
		NortatorController.afterGetNationCode.Clear();
		NortatorController.afterGetNationCode.Add(listener);
	}

	// ItemInfoByItemID
	public static void ItemInfoByItemID(string itemID, IItemInfoModelCallback callback)
	{
		NortatorHelper.Log("00:10:01", "ItemInfoByItemID", "called");
		int callbackObject = NortatorHelper.PutCallbackObject(callback);
		if (callbackObject == -1) {
			NortatorHelper.Log("00:10:01", "ItemInfoByItemID", "callback is null");
		}
		// itemID is passed on unchecked; only the callback handle is validated, and only for
		// logging.
		NortatorController.nortatorItemInfo(itemID,  callbackObject);
	}

	// PurchaseByItemID
	public static void PurchaseByItemID(string itemID)
	{
		NortatorHelper.Log("00:11:01", "PurchaseByItemID", "called. item id: " + itemID);
		// Takes no callback here; the purchase call carries only the item id.
		NortatorController.nortatorPurchase(itemID);
	}

	// Purchase Gift
	public static void PurchaseGift(string itemID, long rMemberNo)
	{
		NortatorHelper.Log("00:18:01", "PurchaseGift", "called. item id: " + itemID + ", rMemberNo: " + rMemberNo);
		// This overload sends a gift to a receiver member number. The three-argument overload
		// below instead takes sender and receiver nickname numbers.
		NortatorController.nortatorPurchaseGiftToMemberNo(itemID, rMemberNo);
	}

	// Purchase Gift
	public static void PurchaseGift(string itemID, long sNicknameNo, long rNicknameNo)
	{
		NortatorHelper.Log("00:19:01", "PurchaseGift", "called. item id: " + itemID + ", sNicknameNo: " + sNicknameNo + ", rNicknameNo: "+ rNicknameNo);
		// Both nickname numbers are forwarded in sender-then-receiver order.
		NortatorController.nortatorPurchaseGiftToNicknameNo(itemID, sNicknameNo, rNicknameNo);
	 }

	 // Purchase Item with nickname No
	public static void PurchaseByItemID(string itemID, long nickNameNo)
	{
		NortatorHelper.Log("00:11:10", "PurchaseByItemID", "called. item id: " + itemID + ", nick name no: " + nickNameNo);
		// Overload of PurchaseByItemID that also passes a nickname number to a separate controller
		// method.
		NortatorController.nortatorPurchaseWithNicknameNo(itemID, nickNameNo);
	}

	 // add PurchaseListener
	 public static void AddPurchaseItemListener(IPurchaseItemListener listener)
	{
		NortatorHelper.Log("00:12:01", "AddPurchaseItemListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:12:02", "AddPurchaseItemListener", "listener is null.");
		}
		// Appends, as with the login listeners: nulls and duplicates are both kept.
		NortatorController.purchaseItemListenerList.Add(listener);
	}

	 // LaunchUI
	 public static void LaunchUI(string webTarget)
	{
		NortatorHelper.Log("00:13:01", "LaunchUI", "called. target: " + webTarget);
		// webTarget is forwarded as given. ViewProfilePage and ViewNews pass constants from the
		// end of this class here.
		NortatorController.nortatorLaunchUI(webTarget);
	}

	public static void LaunchExitPopup(IReturnModelCallback callback)
	{
		NortatorHelper.Log("00:00:01", "LaunchExitPopup", "LaunchExitPopup");
		// The log code repeats the one used in Initialize, so the method name in the log is what
		// tells the two apart.
		int callbackObject = NortatorHelper.PutCallbackObject(callback);
		if (callbackObject == -1) {
			NortatorHelper.Log("00:00:02", "LaunchExitPopup", "callback is null");
		}
		NortatorController.nortatorLaunchExitPopup(callbackObject);
	}



	// add NoticeMessageListener
	 public static void AddNoticeMessageListener(INoticeMessageInfoListener listener)
	{
		NortatorHelper.Log("00:14:01", "AddNoticeMessageListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:14:02", "AddNoticeMessageListener", "listener is null.");
		}
		// Appends; nulls and duplicates are kept.
		NortatorController.gameNoticeMessageListenerList.Add(listener);
	}

	// add ChangeUserInfoListener
	public static void AddChangeUserInfoListener(IChangeUserInfoListener listener)
    {
		NortatorHelper.Log("00:15:01", "AddChangeUserInfoListener", "called");
		if (listener == null)
		{
			NortatorHelper.Log("00:15:02", "AddChangeUserInfoListener", "listener is null.");
		}
		// Appends; nulls and duplicates are kept.
		NortatorController.changeUserInfoListenerList.Add(listener);
	}

	// profile ui api deprecated
	public static void ViewProfilePage()
	{
		NortatorHelper.LogError("[ViewProfilePage] This method is deprecated.");
		NortatorHelper.Log("00:16:01", "ViewProfilePage", "called");
		// Behaves like LaunchUI(NORTATORUI_URI_PROFILE_MAIN), apart from the extra log lines.
		NortatorController.nortatorLaunchUI(NORTATORUI_URI_PROFILE_MAIN);
	}
	/// news ui api deprecated
	public static void ViewNews()
	{
		NortatorHelper.LogError("[ViewNews] This method is deprecated.");
		NortatorHelper.Log("00:17:01", "ViewNews", "called");
		// Behaves like LaunchUI(NORTATORUI_URI_WEB_GAMENEWS), apart from the extra log lines.
		NortatorController.nortatorLaunchUI(NORTATORUI_URI_WEB_GAMENEWS);
	}

	// add WebGamenoticeListener
	public static void AddWebGamenoticeListener(IWebGamenoticeListener listener)
	{
		NortatorHelper.Log("00:14:01", "AddWebGamenoticeListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:14:02", "AddWebGamenoticeListener", "listener is null.");
		}
		// Appends; nulls and duplicates are kept.
		NortatorController.webGamenoticeListenerList.Add(listener);
	}

	// add CloseLaunchUIListener
	public static void AddCloseLaunchUIListener(ICloseLaunchUIListener listener)
	{
		NortatorHelper.Log("00:11:01", "AddCloseLaunchUIListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:11:02", "AddCloseLaunchUIListener", "listener is null");
		}
		// Replace semantics: only the latest close-UI listener is kept.
		NortatorController.closeLaunchUIListenerList.Clear();
		NortatorController.closeLaunchUIListenerList.Add(listener);
	}

	//====== wall post related
	public static void PostFeed(NortatorFeedType type, Dictionary<string, string> feedInfo)
	{
		// The log shows the dictionary object's ToString, so the key-value contents appear only in
		// the serialized JSON.
		NortatorHelper.Log("00:20:01", "PostFeed", "called. Type: " + type + ", feedInfo: "+ feedInfo);
		// A map such as key "a" with value "b" serializes to the JSON object {"a":"b"}, which is
		// sent as a string.
		string feedInfoJSON = Json.Serialize(feedInfo);
		// The enum is sent as its int value: FEED_FACEBOOK_TO_ME is 0 and
		// FEED_FACEBOOK_TO_NORTATOR is 1.
		NortatorController.nortatorPostFeed((int)type, feedInfoJSON);
	}

	public static void PostFeedWithFbMemberNo(long fbMemberNo, Dictionary<string, string> feedInfo)
	{
		// Shares the PostFeed log code and name, so the fbMemberNo text is what distinguishes the
		// two in logs.
		NortatorHelper.Log("00:20:01", "PostFeed", "called. fbMemberNo: " + fbMemberNo + ", feedInfo: " + feedInfo);
		string feedInfoJSON = Json.Serialize(feedInfo);
		NortatorController.nortatorPostFeedWithFbMemberNo(fbMemberNo, feedInfoJSON);
	}

	public static void GetFacebookFriendsList(bool isAppUser, int page, int pageSize, IGetFacebookFriendsListCallback callback)
	{
		// There is no "called" log here, and a null callback is reported through LogError rather
		// than Log.
		int callbackObject = NortatorHelper.PutCallbackObject(callback);
		if (callbackObject == -1)
		{
			NortatorHelper.LogError("[GetFacebookFriendsList] callback is null");
		}
		// The bool is sent as an int: true becomes 1 and false becomes 0. page and pageSize are
		// forwarded unchecked.
		NortatorController.nortatorGetFacebookFriendsList(isAppUser ? 1 : 0, page, pageSize, callbackObject);
	}

	public static void AddPostFeedListener(IAfterPostFeedListener listener)
	{
		NortatorHelper.Log("00:21:01", "AddPostFeedListener", "called");
		if (listener == null) {
			NortatorHelper.Log("00:21:02", "AddPostFeedListener", "listener is null.");
		}
		// Appends; nulls and duplicates are kept.
		NortatorController.afterPostFeedListenerList.Add(listener);
	}

	//constant 
	//====== profile ui 
    public static readonly string NORTATORUI_URI_WEB_FAQ = "nortatorui://web/faq";
    /// <summary>
    /// These URIs are LaunchUI targets. Within this class only the game-news and profile-main
    /// values are used, by ViewNews and ViewProfilePage.
    /// </summary>
    public static readonly string NORTATORUI_URI_WEB_GAMENEWS = "nortatorui://web/gamenews";
    public static readonly string NORTATORUI_URI_WEB_EVENT = "nortatorui://web/event";
    public static readonly string NORTATORUI_URI_PROFILE_MAIN = "nortatorui://profile/main";
    public static readonly string NORTATORUI_URI_PROFILE_SETTING = "nortatorui://profile/setting";
    public static readonly string NORTATORUI_URI_AUTH_REGISTER = "nortatorui://auth/register";
}
