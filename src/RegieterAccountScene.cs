/*
 * Runs the account registration screen. `Start` shows the panel and wires each input's submit so
 * focus moves from login id to password, then to confirm, then to recommendee. Submitting the last
 * input or pressing confirm sends a `RegisterAccount` request. On success it stores the
 * credentials in `Option` and starts a login; on failure it shows a localized error.
 */
#region Using Directives

#region System

using System;

#endregion

#region Project Shared

using Shared;
using Shared.DataClass;
using Shared.Helper;

#endregion

#region Unity Engine

using UnityEngine;

#endregion

#endregion


#region RegisterAccountGameObjectContainer

/// <summary>
/// Inspector-serialized holder for the registration panel's widgets, assigned in the editor and
/// read by `RegieterAccountScene`.
/// </summary>
[Serializable]
public class RegisterAccountGameObjectContainer
{
	#region Properties

	public GameObject CancelButtont;

	public GameObject ConfirmButton;

	public UIInput LoginIdInput;

	public GameObject Panel;

	public UIInput PasswordConfirmInput;

	public UIInput PasswordInput;

	public UIInput RecommendeeInput;

	#endregion
}

#endregion


public class RegieterAccountScene : BaseScene
{
	#region Properties

	public RegisterAccountGameObjectContainer RegisterAccountGameObjects;

	#endregion

	#region Methods

	// Use this for initialization
	private void Awake()
	{
	}

	// Use this for initialization
	private void Start()
	{
		#region  RegisterAccountGameObjects 초기화.
		UIHelper.EnableGameObject(RegisterAccountGameObjects.Panel, true);

		UIHelper.RegisterUIInputHandler(RegisterAccountGameObjects.LoginIdInput, this.gameObject, OnSubmitLoginIdInput);
		UIHelper.RegisterUIInputHandler(RegisterAccountGameObjects.PasswordInput, this.gameObject, OnSubmitPasswordInput);
		UIHelper.RegisterUIInputHandler(RegisterAccountGameObjects.PasswordConfirmInput, this.gameObject, OnSubmitPasswordConfirmInput);
		UIHelper.RegisterUIInputHandler(RegisterAccountGameObjects.RecommendeeInput, this.gameObject, OnClickConfirmRegisterAccount);

		UIHelper.RegisterUIButtonHandler(RegisterAccountGameObjects.ConfirmButton, this.gameObject, OnClickConfirmRegisterAccount);
		UIHelper.RegisterUIButtonHandler(RegisterAccountGameObjects.CancelButtont, this.gameObject, OnClickCancelRegisterAccount);
		#endregion
	}

	// Update is called once per frame
	private void Update()
	{
	}

	private void ShowResultPanel(string message)
	{
		PersistentScene.Static.ShowErrorPopup(message);
	}

	/// <summary>
	/// Each submit handler moves input focus to the next field in form order.
	/// </summary>
	private void OnSubmitLoginIdInput()
	{
		UIHelper.SetUiInputSelected(RegisterAccountGameObjects.PasswordInput, true);
	}

	private void OnSubmitPasswordInput()
	{
		UIHelper.SetUiInputSelected(RegisterAccountGameObjects.PasswordConfirmInput, true);
	}

	private void OnSubmitPasswordConfirmInput()
	{
		UIHelper.SetUiInputSelected(RegisterAccountGameObjects.RecommendeeInput, true);
	}

	/// <summary>
	/// Submitting the recommendee field and pressing the confirm button both end up here.
	/// </summary>
	private void OnClickConfirmRegisterAccount()
	{
		// Validation check.
		UIInput loginIdInput = RegisterAccountGameObjects.LoginIdInput;
		UIInput passwordInput = RegisterAccountGameObjects.PasswordInput;
		UIInput pwsswordConfirmInput = RegisterAccountGameObjects.PasswordConfirmInput;
		UIInput recommendeeInput = RegisterAccountGameObjects.RecommendeeInput;

		// Returns without any message if any of the three inputs is unassigned. The recommendee
		// input is not checked here.
		if (loginIdInput == null || passwordInput == null || pwsswordConfirmInput == null)
		{
			return;
		}

		// An empty login id shows an error popup and stops before any request is sent.
		if (string.IsNullOrEmpty(loginIdInput.text))
		{
			ShowResultPanel("아이디가 존재하지 않습니다");
			return;
		}

		// Only the login id goes into the request; the password is captured here for the success
		// handler.
		string loginId = loginIdInput.text;
		string password = passwordInput.text;

		var request = new RegisterAccount.Request()
		{
			LoginId = loginId,
		};

		// 회원정보 초기화
		PersistentScene.RequestToServer(
			request,
			response =>
			{
				// 현대 ApiHelper 를 사용하지 못하므로 Preference에 저장.
				PersistentScene.Static.Option.SetValue("LoginId", loginId);
				// Saved under the keys "LoginId" and "Password" before the login attempt, so they
				// are stored even if that login then fails.
				PersistentScene.Static.Option.SetValue("Password", password);

				// 회원가입 성공, 바로 로그인 시도...
				LoginScene.ProcessLogin(loginId, string.Empty, Login.Publisher.Nortator, null);
			},
			response =>
			{
				// The server's message key and arguments are turned into localized text for the
				// popup.
				string errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
				PersistentScene.Static.ShowErrorPopup(errorMessage);
			});
	}

	/// <summary>
	/// Leaves without sending anything and returns to the login scene.
	/// </summary>
	private void OnClickCancelRegisterAccount()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeLogin, true);
	}

	#endregion
}
