/*
 * Bridges a Unity game to an Android Java plugin class. Static wrapper methods forward requests to
 * that class through AndroidJavaClass.CallStatic, and private handler methods that each take one
 * string turn replies back into NortatorSDK models. Event-style replies (login, logout, purchase
 * and so on) are parsed from pipe-delimited text and sent to every entry in the matching static
 * listener list. Request-specific replies carry a callback number, which
 * NortatorHelper.GetCallbckObject turns back into one stored callback object. init must run before
 * any wrapper, because each wrapper dereferences the shared static javaClass; Awake does this and
 * also records the GameObject's name in objectName.
 */
using UnityEngine;
using System.Collections.Generic;

public class NortatorController : MonoBehaviour {

	/// <summary>
	/// Created once by init and shared by every static wrapper below; while it is null, any wrapper
	/// call throws NullReferenceException.
	/// </summary>
	private static AndroidJavaClass javaClass;
	private static AndroidJavaObject unityMainActivity;

	//interface
	public static List<NortatorSDK.IAfterLoginListener>		afterLoginListenerList		= new List<NortatorSDK.IAfterLoginListener>();
	/// <summary>
	/// Listener lists are static, so every controller instance shares them and they survive scene
	/// loads; nothing here clears them. Each handler walks its list with foreach, so a listener
	/// that adds to or removes from the same list inside its callback makes the enumeration throw
	/// InvalidOperationException.
	/// </summary>
	public static List<NortatorSDK.IAfterLogoutListener>	 	afterLogoutListenerList		= new List<NortatorSDK.IAfterLogoutListener>();
	public static List<NortatorSDK.IChangeUserInfoListener> 	changeUserInfoListenerList	= new List<NortatorSDK.IChangeUserInfoListener>();
	public static List<NortatorSDK.INoticeMessageInfoListener> gameNoticeMessageListenerList	= new List<NortatorSDK.INoticeMessageInfoListener>();
	public static List<NortatorSDK.IPurchaseItemListener> 	purchaseItemListenerList	= new List<NortatorSDK.IPurchaseItemListener>();
	public static List<NortatorSDK.IAfterPostFeedListener> 	afterPostFeedListenerList	= new List<NortatorSDK.IAfterPostFeedListener>();
	public static List<NortatorSDK.IUnregisterListener> 		unregisterListenerList		= new List<NortatorSDK.IUnregisterListener>();

	public static List<NortatorSDK.IRegisterListener> 			registerListenerList		= new List<NortatorSDK.IRegisterListener>();
	public static List<NortatorSDK.IWebGamenoticeListener>		webGamenoticeListenerList	= new List<NortatorSDK.IWebGamenoticeListener>();
	public static List<NortatorSDK.ICloseLaunchUIListener>		closeLaunchUIListenerList	= new List<NortatorSDK.ICloseLaunchUIListener>();
	public static List<NortatorSDK.IAfterGetNationCodeListener>	afterGetNationCode	= new List<NortatorSDK.IAfterGetNationCodeListener>();

	//target object name
	public static string objectName = string.Empty;
	//init
	public static bool bInit = false;


	/// <summary>
	/// Runs when the component is created. The first log line here prints in NortatorHelper's
	/// starting mode (useLog begins true), and only after nortatorIsLogging returns do later lines
	/// follow the plugin's flag.
	/// </summary>
	void Awake() 
	{	
		NortatorHelper.Log("01:00:01", "Awake", "called.");
		// Keeps this GameObject, and with it the handler methods, alive across scene loads.
		DontDestroyOnLoad(gameObject);
		// init() must run before nortatorIsLogging() below, since that call goes through javaClass.
		init();
		// A later Awake from another copy of this component overwrites the static name with its
		// own GameObject's name.
		objectName = gameObject.name;
		NortatorHelper.useLog = nortatorIsLogging();
		NortatorHelper.Log("[NortatorController.Awake] IsLogging : " + NortatorHelper.useLog );
		NortatorHelper.Log("[NortatorController.Awake] target name: " + objectName);		
	}

	/// <summary>
	/// Only the change into pause calls NortatorSDK.Pause. Unpausing is handled in
	/// OnApplicationFocus, which calls NortatorSDK.Resume when focus returns, so resume is tied to
	/// regaining focus rather than to pauseStatus becoming false.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus) {
			Debug.Log("[OnApplicationPause]");
			NortatorSDK.Pause();
		}
	}

	void OnApplicationFocus(bool focusStatus){
		if (focusStatus) {
			Debug.Log("[OnApplicationFocus]");
			NortatorSDK.Resume();
		}
	}

	void OnDestroy() {
		Debug.Log("[OnDestroy]");
		nortatorDestroy();
	}

	//Application Quit
	void OnApplicationQuit() {
		// On quit Unity runs OnApplicationQuit and then destroys objects, so while this component
		// is alive nortatorDestroy is reached from both this method and OnDestroy.
		Debug.Log("[OnApplicationQuit]");
		nortatorDestroy();
	}

	//#region "Listener"
	//Listener (login)
	void nortator_listener_afterLogin( string message ) {
		NortatorHelper.Log("01:01:01", "nortator_listener_afterLogin", "message: " + message);
		
		// Fields are taken from the front of message in a fixed order: returnCode, returnMessage,
		// loginType, memberNo, nickName, profileUrl. For example "0|2|OK|1|42|3|Ann|0||" yields
		// returnCode 0, "OK", loginType 1, memberNo 42, "Ann" and an empty profileUrl. Once a
		// separator is missing, that field and all later ones keep their -1 or empty defaults. A
		// non-numeric number throws FormatException.
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);

		int loginType = -1;
		NortatorHelper.GetIntValue( ref message, ref loginType );
		long memberNo = -1;
		NortatorHelper.GetLongValue( ref message, ref memberNo );
		string nickName = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref nickName);
		string profileUrl = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref profileUrl);

		NortatorSDK.UserInfoModel userInfoModel = new NortatorSDK.UserInfoModel();
		userInfoModel.returnCode = returnCode;
		userInfoModel.returnMessage = returnMessage;
		userInfoModel.loginType = loginType;
		userInfoModel.memberNo = memberNo;
		userInfoModel.nickName = nickName;
		userInfoModel.profileUrl = profileUrl;

		// Every registered listener receives the same UserInfoModel instance.
		foreach(NortatorSDK.IAfterLoginListener listener in afterLoginListenerList) {
			listener.OnAfterLogin(userInfoModel);
		}
		
	}

	//Listener (logout)
	void nortator_listener_afterLogout( string message ) {
		NortatorHelper.Log("01:02:01", "nortator_listener_afterLogout", "message: " + message);
		// The message carries only returnCode and returnMessage, in that order; the post-feed and
		// unregister handlers parse the same two-field layout.
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);

		NortatorSDK.ReturnModel returnModel = new NortatorSDK.ReturnModel();
		returnModel.returnCode = returnCode;
		returnModel.returnMessage = returnMessage;

		foreach(NortatorSDK.IAfterLogoutListener listener in afterLogoutListenerList) {
			listener.OnAfterLogout(returnModel);
		}
	}

	/// <summary>
	/// Plugin reply path; nortatorGetNationCode below notifies the same listeners directly with a
	/// fixed failure instead.
	/// </summary>
	void nortator_listener_afterGetNationCode( string message ) {
		NortatorHelper.Log("11:02:01", "nortator_listener_afterGetNationCode", "message: " + message);
		// The layout is returnCode, returnMessage, then nationCode as a length-prefixed string.
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);
		string nationCode = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref nationCode);

		NortatorSDK.ItemNationInfoModel returnModel = new NortatorSDK.ItemNationInfoModel();
		returnModel.returnCode = returnCode;
		returnModel.returnMessage = returnMessage;
		returnModel.nationCode = nationCode;

		foreach(NortatorSDK.IAfterGetNationCodeListener listener in afterGetNationCode) {
			listener.OnAfterGetNationCode(returnModel);
		}
	}

	//Listener (changeUserInfo)
	void nortator_listener_changeUserInfo( string message ) {
		NortatorHelper.Log("01:03:01", "nortator_listener_changeUserInfo", "message: " + message);
		// Unlike the login reply, this message has no returnCode or returnMessage prefix. It
		// starts directly with the two length-prefixed strings nickName and profileUrl.
		string nickName = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref nickName);
		string profileUrl = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref profileUrl);

		NortatorSDK.ChangeUserInfoModel changeUserInfoModel = new NortatorSDK.ChangeUserInfoModel();
		changeUserInfoModel.nickName = nickName;
		changeUserInfoModel.profileUrl = profileUrl;

		foreach(NortatorSDK.IChangeUserInfoListener listener in changeUserInfoListenerList) {
			listener.OnChangeUserInfo(changeUserInfoModel);
		}
	}

	//Listener (Game Notice Message)
	void nortator_listener_notiGameNoticeMessage( string message ) {
		NortatorHelper.Log("01:04:01", "nortator_listener_notiGameNoticeMessage", "message: " + message);
		// The order is noticeCode, noticeCount, noticeMessage, noticeSeqNo (parsed as long), then
		// noticeTerm.
		int noticeCode = -1;
		NortatorHelper.GetIntValue( ref message, ref noticeCode );
		int noticeCount = -1;
		NortatorHelper.GetIntValue( ref message, ref noticeCount );
		string noticeMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref noticeMessage);
		long noticeSeqNo = -1;
		NortatorHelper.GetLongValue( ref message, ref noticeSeqNo );
		int noticeTerm = -1;
		NortatorHelper.GetIntValue( ref message, ref noticeTerm );

		NortatorSDK.NoticeMessageInfoModel noticeMessageInfoModel = new NortatorSDK.NoticeMessageInfoModel();
		noticeMessageInfoModel.noticeCode = noticeCode;
		noticeMessageInfoModel.noticeCount = noticeCount;
		noticeMessageInfoModel.noticeMessage = noticeMessage;
		noticeMessageInfoModel.noticeSeqNo = noticeSeqNo;
		noticeMessageInfoModel.noticeTerm = noticeTerm;

		foreach(NortatorSDK.INoticeMessageInfoListener listener in gameNoticeMessageListenerList) {
			listener.OnNoticeMessage(noticeMessageInfoModel);
		}
	}

	//Listener (purchaseItem)
	void nortator_listener_purchaseItem( string message ) {
		NortatorHelper.Log("01:05:01", "nortator_listener_purchaseItem", "message: " + message);
		// The order is returnCode, returnMessage, orderID; orderID stays empty if the message ends
		// early.
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);
		string orderID = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref orderID);

		NortatorSDK.PurchaseItemModel purchaseItemModel = new NortatorSDK.PurchaseItemModel();
		purchaseItemModel.returnCode = returnCode;
		purchaseItemModel.returnMessage = returnMessage;
		purchaseItemModel.orderID = orderID;

		foreach(NortatorSDK.IPurchaseItemListener listener in purchaseItemListenerList) {
			listener.OnPurchaseItem(purchaseItemModel);
		}
	}

	//Listener (postFeed)
	void nortator_listener_postFeed( string message ) {
		NortatorHelper.Log("01:15:01", "nortator_listener_postFeed", "message: " + message);
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);

		NortatorSDK.ReturnModel returnModel = new NortatorSDK.ReturnModel();
		returnModel.returnCode = returnCode;
		returnModel.returnMessage = returnMessage;

		foreach(NortatorSDK.IAfterPostFeedListener listener in afterPostFeedListenerList) {
			listener.OnPostFeed(returnModel);
		}
	}

	// after register callback
	void nortator_listener_afterRegister(string message) {
		NortatorHelper.Log("01:01:01", "nortator_listener_afterRegister", "message: " + message);
		
		// Uses the same six-field layout and parse order as nortator_listener_afterLogin, but the
		// resulting UserInfoModel goes to registerListenerList.
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);
		
		int loginType = -1;
		NortatorHelper.GetIntValue( ref message, ref loginType );
		long memberNo = -1;
		NortatorHelper.GetLongValue( ref message, ref memberNo );
		string nickName = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref nickName);
		string profileUrl = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref profileUrl);
		
		NortatorSDK.UserInfoModel userInfoModel = new NortatorSDK.UserInfoModel();
		userInfoModel.returnCode = returnCode;
		userInfoModel.returnMessage = returnMessage;
		userInfoModel.loginType = loginType;
		userInfoModel.memberNo = memberNo;
		userInfoModel.nickName = nickName;
		userInfoModel.profileUrl = profileUrl;
		
		foreach(NortatorSDK.IRegisterListener listener in registerListenerList) {
			listener.OnAfterRegister(userInfoModel);
		}
	}

	// after unregister callback
	void nortator_listener_unregister(string message) {
		NortatorHelper.Log("01:01:01", "nortator_listener_unregister", "message: " + message);
		
		int returnCode = -1;
		NortatorHelper.GetIntValue( ref message, ref returnCode );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);
		
		NortatorSDK.ReturnModel returnModel = new NortatorSDK.ReturnModel();
		returnModel.returnCode = returnCode;
		returnModel.returnMessage = returnMessage;
		
		foreach(NortatorSDK.IUnregisterListener listener in unregisterListenerList) {
			listener.OnUnregister(returnModel);
		}
	}

	// web game notice callback
	void nortator_listener_webGamenotice(string message) {
		NortatorHelper.Log("01:01:01", "nortator_listener_webGamenotice", "message: " + message);

		// Unlike the other listeners, this one reads JSON rather than the pipe format. A null
		// message still reaches every listener, as a null map, so listeners must accept null.
		if (message == null) {
			NortatorHelper.Log("00:22:03", "nortator_listener_webGamenotice", "message string is null.");

			foreach(NortatorSDK.IWebGamenoticeListener listener in webGamenoticeListenerList) {
				listener.OnWebGamenotice(null);
			}
			return;
		}

		var dict = NortatorMiniJSON.Json.Deserialize(message) as Dictionary<string, object>;
		Dictionary<string, string> jsonResult = new Dictionary<string, string>();
		foreach(KeyValuePair<string, object> kv in dict)
		{
			// Every value is flattened with ToString, so a nested object or array reaches
			// listeners as that object's ToString text rather than as JSON.
			jsonResult.Add(kv.Key, kv.Value.ToString());
		}
		NortatorHelper.Log("00:22:04", "nortator_listener_webGamenotice", "message info map.");

		foreach(NortatorSDK.IWebGamenoticeListener listener in webGamenoticeListenerList) {
			listener.OnWebGamenotice(jsonResult);
		}
	}


	// Listener (closeLaunchUI)
	void nortator_listener_closeLaunchUI( string message ) {
		NortatorHelper.Log("01:17:01", "nortator_listener_closeLaunchUI", "message: " + message);
		// The order is flag, uiIndex, returnMessage. The three values go straight to listeners
		// without a model object.
		int flag = -1;
		NortatorHelper.GetIntValue( ref message, ref flag );
		int uiIndex = -1;
		NortatorHelper.GetIntValue( ref message, ref uiIndex );
		string returnMessage = string.Empty;
		NortatorHelper.GetStringValue( ref message, ref returnMessage);

		foreach(NortatorSDK.ICloseLaunchUIListener listener in closeLaunchUIListenerList) {
			listener.OnCloseLaunchUI(flag, uiIndex, returnMessage);
		}
	}
	//#endregion

	public static void init() {
		NortatorHelper.Log("01:07:01", "init", "called.");
		// The Java class is looked up only on the first call. Later calls reuse it and just set
		// bInit again, so repeated calls create no second AndroidJavaClass.
		if (null == javaClass) {
			NortatorHelper.Log("[NortatorController.init]");
			javaClass = new AndroidJavaClass("com.nortator.nortatorsdk.plugin.NortatorPluginActivity");
		}
		bInit = true;
		NortatorHelper.Log("[NortatorController.init] END.");
	}


	/// <summary>
	/// Its reply is handled by nortator_message_initialize, which reads a callback number as the
	/// first field and resolves it with GetCallbckObject. That lookup throws KeyNotFoundException
	/// for a non-negative number that is not registered, so callbackNum should come from
	/// NortatorHelper.PutCallbackObject, or be negative for no callback.
	/// </summary>
	public static void nortatorInitialize(string objectName, int callbackNum) {
		javaClass.CallStatic("nortatorInitialize", objectName, callbackNum);
	}
	
	public static bool nortatorIsInitialize() {
		return javaClass.CallStatic<bool>("nortatorIsInitialize");
	}
	
	public static void nortatorSetGameWindow() {
	}
	
	/// <summary>
	/// Called from Awake and again from nortator_message_initialize; each time the result
	/// overwrites NortatorHelper.useLog.
	/// </summary>
	public static bool nortatorIsLogging() {
		return javaClass.CallStatic<bool>("nortatorIsLogging");
	}
	
	public static string nortatorGetConfigInfo() {
		return javaClass.CallStatic<string>("nortatorGetConfigInfo");
	}
	
	public static void nortatorDestroy() {
		javaClass.CallStatic("nortatorDestroy");
	}
	
	// Login
	public static void nortatorLogin() {
		javaClass.CallStatic("nortatorLogin");
	}
	
	// First Login
	public static void nortatorFirstLogin() {
		javaClass.CallStatic("nortatorFirstLogin");
	}
	
	// Continue Login
	public static void nortatorContinueLogin() {
		javaClass.CallStatic("nortatorContinueLogin");
	}
	
	// Logout
	public static void nortatorLogout() {
		javaClass.CallStatic("nortatorLogout");
	}
	
	// Unregister
	public static void nortatorUnregister(){
		javaClass.CallStatic("nortatorUnregister");
	}
	
	// get secure_session_ticket
	public static void nortatorGetSecureSessionTicket(int callbackNum) {
		// The matching handler, nortator_message_secureSessiontTicket, reads a callback number as
		// its first field and resolves it with GetCallbckObject.
		javaClass.CallStatic("nortatorGetSecureSessionTicket", callbackNum);
	}
	
	// Launch UI
	public static void nortatorLaunchUI(string webTarget) {
		javaClass.CallStatic("nortatorLaunchUI", webTarget);
	}
	
	public static void nortatorPause() {
		javaClass.CallStatic("nortatorPause");
	}
	
	public static void nortatorResume() {
		javaClass.CallStatic("nortatorResume");
	}
	
	// getItemInfoByItemID
	public static void nortatorItemInfo(string itemID, int callbackNum) {
		// The matching handler is nortator_message_itemInfoByItemID, which resolves callbackNum
		// the same way.
		javaClass.CallStatic("nortatorItemInfo", itemID, callbackNum);
	}
	
	// Purchase itemID
	public static void nortatorPurchase(string itemID) {
		javaClass.CallStatic("nortatorPurchase", itemID);
	}
	
	// Purchase itemID
	public static void nortatorPurchaseWithNicknameNo(string itemID, long nickNameNo) {
		// Here and in the two gift methods below, the long arguments go to Java as long values.
		// CallStatic finds the Java method by these argument types, so the Java side must declare
		// matching long parameters.
		javaClass.CallStatic("nortatorPurchaseWithNicknameNo", itemID, nickNameNo);
	}
	
	// Purchase itemID
	public static void nortatorPurchaseGiftToMemberNo(string itemID, long memberNo) {
		javaClass.CallStatic("nortatorPurchaseGiftToMemberNo", itemID, memberNo);
	}
	
	// Purchase itemID
	public static void nortatorPurchaseGiftToNicknameNo(string itemID, long sNicknameNo, long rNicknameNo) {
		javaClass.CallStatic("nortatorPurchaseGiftToNicknameNo", itemID, sNicknameNo, rNicknameNo);
	}
	
	// Post feed
	public static void nortatorPostFeed(int type, string jsonPostFeedInfo) {
		javaClass.CallStatic("nortatorPostFeed", type, jsonPostFeedInfo);
	}
	
	public static void nortatorPostFeedWithFbMemberNo(long fbMemberNo, string jsonPostFeedInfo) {
		javaClass.CallStatic("nortatorPostFeedWithFbMemberNo", fbMemberNo, jsonPostFeedInfo);
	}
	
	/// <summary>
	/// The reply is JSON handled by nortator_message_GetFacebookFriendsList. That handler reads its
	/// callback number from the CallbackNumber key, not from a pipe-delimited prefix.
	/// </summary>
	public static void nortatorGetFacebookFriendsList(int isAppUser, int page, int pageSize, int callbackNum) {
		javaClass.CallStatic("nortatorGetFacebookFriendsList", isAppUser, page, pageSize, callbackNum);
	}
	
	/// <summary>
	/// The reply is handled by nortator_message_launchExitPopup.
	/// </summary>
	public static void nortatorLaunchExitPopup(int callbackNum) {
		javaClass.CallStatic("nortatorLaunchExitPopup", callbackNum);
	}
	
	public static void nortatorGetNationCode(){
		NortatorHelper.Log("01:10:01", "nortatorGetNationCode", "call nortatorGetNationCode() in Android");
		
		// No plugin call happens here. The listeners in afterGetNationCode run on the caller's
		// stack, before this method returns, and each receives returnCode -1 and an empty
		// nationCode.
		int returnCode = -1; 
		string returnMessage = "GetNationCode() is not supported in Android";
		string nationCode = string.Empty;
		
		NortatorSDK.ItemNationInfoModel returnModel = new NortatorSDK.ItemNationInfoModel();
		returnModel.returnCode = returnCode;
		returnModel.returnMessage = returnMessage;
		returnModel.nationCode = nationCode;
		
		foreach(NortatorSDK.IAfterGetNationCodeListener listener in afterGetNationCode) {
			listener.OnAfterGetNationCode(returnModel);
		}
	}

	//initialize
	private void nortator_message_initialize( string message ) {

		// The logging flag is refreshed first, so the rest of this method's log lines follow the
		// plugin's setting.
		bool useLogging = nortatorIsLogging();
		NortatorHelper.Log("[nortator_message_initialize] IsLogging : " + useLogging );
		NortatorHelper.useLog = useLogging;

		NortatorHelper.Log("01:08:01", "nortator_message_initialize", "message: " + message );
		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );

		// GetCallbckObject removes the entry, so the number is used up even when the object is not
		// an IReturnModelCallback. A negative number yields null, and no callback runs.
		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.IReturnModelCallback) {
			// returnCode and returnMessage follow the callback number in the message and are
			// parsed only after the type check passes.
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage);
			NortatorSDK.ReturnModel rtnModel = new NortatorSDK.ReturnModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			( (NortatorSDK.IReturnModelCallback)callbackObj ).OnReturnModel(rtnModel);
		}
	}

	//callback
	private void nortator_message_GetFacebookFriendsList( string message ) {
		NortatorHelper.Log("01:13:01", "nortator_message_GetFacebookFriendsList", "message: " + message );
		NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] message size : "+ message.Length );
		// This reply is JSON, not the pipe format. If the top-level value is not an object, dict
		// is null and the method returns without touching any callback.
		var dict = NortatorMiniJSON.Json.Deserialize(message) as Dictionary<string, object>;

		if (null == dict) {
			NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] dictRoot is null");
			return;
		}
		NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] callback number type : " + dict["CallbackNumber"]);

		List<object> list = dict["FriendList"] as List<object>;
		// The value must be a boxed long. It is unboxed as long and then narrowed to int, because
		// unboxing straight to int would throw InvalidCastException.
		int callbackNumber = (int)(long)dict["CallbackNumber"]; 
		
		// There is no callback
		if(callbackNumber < 0) {
			// A negative number means no callback was registered. The friends list is not built
			// and GetCallbckObject is never reached.
			NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] callbackNumber is invalid value.");
			return;
		}
		
		// Get return model
		NortatorSDK.ReturnModel returnModel = new NortatorSDK.ReturnModel();
		// ReturnCode is optional and keeps ReturnModel's default when absent. ReturnMessage is
		// read with the indexer, so it must be present or KeyNotFoundException escapes, since this
		// is outside the try.
		if(dict.ContainsKey("ReturnCode")) {
			returnModel.returnCode = (int)(long)dict["ReturnCode"];
		}
		returnModel.returnMessage = dict["ReturnMessage"] as string;
		
		NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] count : " + dict.Count + 
		                  ", callback num : " + callbackNumber +
		                  ", return code : " + returnModel.returnCode +
		                  ", return message : " + returnModel.returnMessage +
		                  ", list count : " + list.Count);
		
		List<NortatorSDK.FriendInfoModel> friendsList = new List<NortatorSDK.FriendInfoModel>();
		NortatorSDK.FriendInfoModel fim = null;
		// Each friend entry needs MemberNo (a boxed long) and FbNickName; the other keys are
		// optional. A missing required key throws KeyNotFoundException, which ends the loop, and
		// the callback still receives the friends parsed so far. For example, it gets two of five
		// if the third entry lacks MemberNo.
		try{
			foreach(object obj in list) {
				fim = new NortatorSDK.FriendInfoModel();
				var objDict = obj as Dictionary<string, object>;
				fim.memberNo = (long)objDict["MemberNo"];
				if(objDict.ContainsKey("MemberID")) {
					fim.memberID = objDict["MemberID"] as string;
				}
				if(objDict.ContainsKey("NickName")) {
					fim.nickName = objDict["NickName"] as string;
				}
				if(objDict.ContainsKey("ProfileImgUrl")) {
					fim.profileImgUrl = objDict["ProfileImgUrl"] as string;
				}
				if(objDict.ContainsKey("IsFbPostWallBlocked")) {
					fim.isFbPostWallBlocked = NortatorHelper.StringToBool(objDict["IsFbPostWallBlocked"] as string);
				}
				fim.fbNickName = objDict["FbNickName"] as string;
				if(objDict.ContainsKey("FbMemberNo")) {
					// A present but null FbMemberNo becomes 0; an absent key leaves the model's
					// default.
					if (objDict["FbMemberNo"] != null) {
						fim.fbMemberNo = (long)objDict["FbMemberNo"];
					} else {
						fim.fbMemberNo = 0;
					}
				}
				if (objDict.ContainsKey("FbProfileImgUrl")) {
					fim.fbProfileImgUrl = objDict["FbProfileImgUrl"] as string;
				}
				friendsList.Add(fim);
			}
		} catch (KeyNotFoundException exr) {
			NortatorHelper.Log(exr.ToString());
		}
		
		NortatorHelper.Log("[nortator_message_GetFacebookFriendsList] array list size : " + friendsList.Count );
		
		// The object stored under callbackNumber is removed and cast directly, so it must
		// implement IGetFacebookFriendsListCallback; otherwise the cast throws
		// InvalidCastException.
		object callbackObj = NortatorHelper.GetCallbckObject(callbackNumber);
		( (NortatorSDK.IGetFacebookFriendsListCallback)callbackObj ).OnFacebookFriendsList(returnModel,friendsList);
	}

	//logout
	private void nortator_message_logout( string message ) {
		
		// Uses the same layout and single-use callback lookup as nortator_message_initialize
		// (callback number, returnCode, returnMessage), but does not refresh the logging flag.
		NortatorHelper.Log("01:09:01", "nortator_message_logout", "message: " + message );
		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );

		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.IReturnModelCallback) {
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage);
			NortatorSDK.ReturnModel rtnModel = new NortatorSDK.ReturnModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			( (NortatorSDK.IReturnModelCallback)callbackObj ).OnReturnModel(rtnModel);
		}
	}

	//resume
	private void nortator_message_resume( string message ) {

		// Uses the same layout and handling as nortator_message_logout.
		NortatorHelper.Log("01:10:01", "nortator_message_resume", "message: " + message );
		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );
		
		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.IReturnModelCallback) {
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage);
			NortatorSDK.ReturnModel rtnModel = new NortatorSDK.ReturnModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			( (NortatorSDK.IReturnModelCallback)callbackObj ).OnReturnModel(rtnModel);
		}
	}

	//callback secure session ticket
	private void nortator_message_secureSessiontTicket( string message ) {
		NortatorHelper.Log("01:11:01", "nortator_message_secureSessiontTicket", "message: " + message );

		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );
		NortatorHelper.Log("[nortator_message_secureSessiontTicket] callback number : " + callbackNum );

		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.ISecureSessionTicketModelCallback) {
			// After the callback number the reply holds returnCode, returnMessage and
			// secureSessionTicket, parsed only when the stored callback implements
			// ISecureSessionTicketModelCallback.
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage );
			string secureSessionTicket = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref secureSessionTicket );
			NortatorSDK.SecureSessionTicketModel rtnModel = new NortatorSDK.SecureSessionTicketModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			rtnModel.secureSessionTicket = secureSessionTicket;
			( (NortatorSDK.ISecureSessionTicketModelCallback)callbackObj ).OnSecureSessionTicket(rtnModel);
		}
	}
	
	//callback item info
	private void nortator_message_itemInfoByItemID( string message ) {
		NortatorHelper.Log("01:12:01", "nortator_message_itemInfoByItemID", "message: " + message );
		
		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );
		NortatorHelper.Log("[nortator_message_itemInfoByItemID] callback number : " + callbackNum );
		
		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.IItemInfoModelCallback) {
			// Fields follow the callback number in this order: returnCode, returnMessage, price
			// (string), priceCash (int), itemType, gameID, itemID, marketItemID, priceTier (int).
			// Swapping an int with a string position would make a length prefix be read as a
			// value, or the reverse.
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage );
			
			string price = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref price );
			int priceCash = -1;
			NortatorHelper.GetIntValue( ref message, ref priceCash );
			string itemType = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref itemType );
			string gameID = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref gameID );
			string itemID = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref itemID );
			string marketItemID = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref marketItemID );
			int priceTier = -1;
			NortatorHelper.GetIntValue( ref message, ref priceTier );

			NortatorSDK.ItemInfoModel rtnModel = new NortatorSDK.ItemInfoModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			rtnModel.price = price;
			rtnModel.priceCash = priceCash;
			rtnModel.itemType = itemType;
			rtnModel.gameID = gameID;
			rtnModel.itemID = itemID;
			rtnModel.marketItemID = marketItemID;
			rtnModel.priceTier = priceTier;

			( (NortatorSDK.IItemInfoModelCallback)callbackObj ).OnItemInfoModel(rtnModel);
		}
	}

	//callback
	private void nortator_message_launchExitPopup( string message ) {
		// Uses the same layout and handling as nortator_message_logout.
		NortatorHelper.Log("01:10:01", "nortator_message_launchExitPopup", "message: " + message );
		int callbackNum = -1;
		NortatorHelper.GetIntValue( ref message, ref callbackNum );
		
		object callbackObj = NortatorHelper.GetCallbckObject(callbackNum);
		if(callbackObj != null && callbackObj is NortatorSDK.IReturnModelCallback) {
			int returnCode = -1;
			NortatorHelper.GetIntValue( ref message, ref returnCode );
			string returnMessage = string.Empty;
			NortatorHelper.GetStringValue( ref message, ref returnMessage);
			NortatorSDK.ReturnModel rtnModel = new NortatorSDK.ReturnModel();
			rtnModel.returnCode = returnCode;
			rtnModel.returnMessage = returnMessage;
			( (NortatorSDK.IReturnModelCallback)callbackObj ).OnReturnModel(rtnModel);
		}
	}
}
