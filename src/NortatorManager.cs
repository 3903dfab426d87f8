using System;
using UnityEngine;

/// <summary>
/// The game's side of the Nortator SDK (NortatorController, NortatorSDK): creates the controller that receives the
/// plugin's replies, registers the listeners and keeps the result of the SDK login, which
/// LoginScene's login coroutine waits for (LoginSuccess) before it sends ProcessLogin; hands a
/// paid purchase's order id to the one who asked for the purchase (the shop).
/// </summary>
public class NortatorManager : NortatorSDK.IReturnModelCallback, NortatorSDK.IAfterLoginListener, NortatorSDK.IPurchaseItemListener
{
	public enum LaunchUIType
	{
		NORTATORUI_URI_PROFILE_SETTING,
	}

	public class LoginInfo
	{
		public long MemberNo;
	}

	// The plugin replies by UnitySendMessage to this object's name.
	public const string ControllerObjectName = "NortatorController";
	// The SDK's code for a successful call.
	private const int ReturnCodeSuccess = 0;
	// The SDK's login type of a guest account.
	private const int GuestLoginType = 0;

	private bool _isInitialized = false;
	private LoginInfo _loginInfo = null;
	private bool _isGuest = false;
	// The purchase waiting for the SDK's reply: what to do with its order id.
	private Action<string> _onPurchased = null;

	public void Initialize()
	{
		// A scene move destroys every root object but PersistentScene's, so the controller lives
		// under it; its Awake loads the plugin class.
		GameObject controller = new GameObject(ControllerObjectName);
		controller.transform.parent = PersistentScene.Static.transform;
		controller.AddComponent<NortatorController>();
		NortatorSDK.AddLoginListener(this);
		NortatorSDK.AddPurchaseItemListener(this);
		NortatorSDK.Initialize(this);
	}

	public bool IsInitialized()
	{
		return _isInitialized;
	}

	public void Login()
	{
		NortatorSDK.Login();
	}

	public void FirstLogin()
	{
		NortatorSDK.FirstLogin();
	}

	public void ContinueLogin()
	{
		NortatorSDK.ContinueLogin();
	}

	/// <summary>
	/// resetLogin also forgets the finished login, so the next LoginScene waits for a new one.
	/// </summary>
	public void Logout(bool resetLogin)
	{
		NortatorSDK.Logout();
		if (resetLogin == true)
		{
			_loginInfo = null;
			LoginScene.LoginSuccess = false;
		}
	}

	public LoginInfo GetLoginInfo()
	{
		return _loginInfo;
	}

	public bool IsGuest()
	{
		return _isGuest;
	}

	public void LaunchUI(LaunchUIType type)
	{
		switch (type)
		{
			case LaunchUIType.NORTATORUI_URI_PROFILE_SETTING:
				NortatorSDK.LaunchUI(NortatorSDK.NORTATORUI_URI_PROFILE_SETTING);
				break;
		}
	}

	/// <summary>
	/// The SDK's billing for one product; onPurchased gets the order id of a successful reply, and
	/// a failed or cancelled reply ends the purchase with nothing.
	/// </summary>
	public void PurchaseItem(string itemID, Action<string> onPurchased)
	{
		_onPurchased = onPurchased;
		NortatorSDK.PurchaseByItemID(itemID);
	}

	public void Pause()
	{
		NortatorSDK.Pause();
	}

	public void Resume()
	{
		NortatorSDK.Resume();
	}

	public void Destroy()
	{
		NortatorSDK.Destroy();
	}

	// Initialize's reply.
	public void OnReturnModel(NortatorSDK.ReturnModel returnModel)
	{
		_isInitialized = (returnModel.returnCode == ReturnCodeSuccess);
	}

	public void OnAfterLogin(NortatorSDK.UserInfoModel model)
	{
		if (model.returnCode != ReturnCodeSuccess)
		{
			// No saved SDK account: LoginScene offers the first login and the continue buttons.
			LoginScene.FirstLogin = true;
			return;
		}
		_loginInfo = new LoginInfo { MemberNo = model.memberNo };
		_isGuest = (model.loginType == GuestLoginType);
		LoginScene.LoginSuccess = true;
	}

	public void OnPurchaseItem(NortatorSDK.PurchaseItemModel model)
	{
		Action<string> onPurchased = _onPurchased;
		_onPurchased = null;
		if (model.returnCode == ReturnCodeSuccess && onPurchased != null)
		{
			onPurchased(model.orderID);
		}
	}
}
