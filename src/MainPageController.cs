/*
 * Controls the main menu: Start registers a click handler on each button, and most handlers move
 * to another scene through SceneMoveManager. It then sets the friend, notice and raid indicators.
 * Each indicator setter stores a flag and, for the friend and raid buttons, swaps the
 * UIImageButton's normal and pressed sprite names between inspector-set variants. The Has and Is
 * methods return those stored flags.
 */
using UnityEngine;
using Shared.DataClass;

public class MainPageController: MonoBehaviour
{
	public delegate void OnClickButton();

	public GameObject AdventureButton;
	public GameObject InventoryButton;
	public GameObject ShopButton;
	public GameObject EggButton;
	public GameObject MyInfoButton;
	public GameObject optionButton;
	public GameObject meetingRoomButton;
	public GameObject matePanel;

	/// <summary>
	/// Icon and label shown with the count of new friends.
	/// </summary>
	public GameObject friendNewIcon;
	public UILabel friendNewLabel;
	public UIImageButton friendButton;
	/// <summary>
	/// Sprite names swapped onto friendButton: the Normal pair when there is nothing new, the New
	/// pair otherwise; the On names are for the pressed state.
	/// </summary>
	public string friendNormal;
	public string friendNormalOn;
	public string friendNew;
	public string friendNewOn;

	public UIImageButton noticeButton;
	public GameObject noticeNewIcon;

	public UIImageButton raidButton;
	/// <summary>
	/// Sprite names swapped onto raidButton: the Normal pair when inactive, the Active pair when
	/// active; the On names are for the pressed state.
	/// </summary>
	public string raidNormal;
	public string raidNormalOn;
	public string raidActive;
	public string raidActiveOn;
	/// <summary>
	/// Each flag holds the last value its setter applied and is read back by the matching query
	/// method.
	/// </summary>
	bool _newFriend;
	bool _newNotice;
	bool _raidActive;

	public UIImageButton banner;

	void Start()
	{
		//タッチコールバック登録
		UIHelper.RegisterUIButtonHandler(AdventureButton, this.gameObject, OnClickAdventure, true, true);
		UIHelper.RegisterUIButtonHandler(friendButton, this.gameObject, OnClickFriend);
		UIHelper.RegisterUIButtonHandler(raidButton, this.gameObject, OnClickRaid);
		UIHelper.RegisterUIButtonHandler(InventoryButton, this.gameObject, OnClickInventory, true, true);
		UIHelper.RegisterUIButtonHandler(ShopButton, this.gameObject, OnClickShop, true, true);
		UIHelper.RegisterUIButtonHandler(EggButton, this.gameObject, OnClickEgg, true, true);
		UIHelper.RegisterUIButtonHandler(MyInfoButton, this.gameObject, OnClickMyInfo, true, true);
		UIHelper.RegisterUIButtonHandler(noticeButton, this.gameObject, OnClickNotice);
		UIHelper.RegisterUIButtonHandler(banner, this.gameObject, OnClickBanner);
		UIHelper.RegisterUIButtonHandler(optionButton, this.gameObject, OnClickOption, true, true);
		UIHelper.RegisterUIButtonHandler(meetingRoomButton, this.gameObject, OnClickMeetingRoom, true, true);

		// Sets the initial indicator states after the handlers are registered; the public setters
		// can change them later.
		SetNewFriend(5);
		SetNewNotice(true);
		SetRaidActive(true);
	}

	void OnClickMyInfo()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeMyInfo);
	}

	void OnClickAdventure()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList);
	}

	void OnClickFriend()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeFriend);
	}

	void OnClickRaid()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRaidList);
	}

	void OnClickInventory()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeInventory);
	}

	void OnClickShop()
	{
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeShop);
	}

	void OnClickEgg()
	{
		// The recovery context's target is set to the player's own login id before moving to the
		// recovery list scene.
		PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
		PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecoveryList);
	}

	void OnClickBanner()
	{
	}

	void OnClickNotice()
	{
	}

	void OnClickOption()
	{
	}

	void OnClickMeetingRoom()
	{
	}

	void Refresh(UIImageButton button)
	{
	}

	public bool SetMateImg(PortraitCardInfo mateCard)
	{
		return true;
	}

	//フレンド押下ボタンの設定
	public void SetNewFriend(int count)
	{
		// Any count below 1, including negatives, hides the icon and uses the normal sprites; a
		// count of 3 shows the icon with "3" and the New sprites.
		if (count < 1)
		{
			_newFriend = false;
			UIHelper.EnableGameObject(friendNewIcon, false);
			friendButton.normalSprite = friendNormal;
			friendButton.pressedSprite = friendNormalOn;
			Refresh(friendButton);
			return;
		}

		_newFriend = true;
		UIHelper.EnableGameObject(friendNewIcon, true);
		UIHelper.SetUiLabelText(friendNewLabel, count);
		friendButton.normalSprite = friendNew;
		friendButton.pressedSprite = friendNewOn;
		Refresh(friendButton);
	}

	//おしらせ押下ボタンの設定
	public void SetNewNotice(bool exist)
	{
		// The flag and the icon both follow exist; no sprite is swapped for this button.
		_newNotice = exist;
		UIHelper.EnableGameObject(noticeNewIcon, exist);
	}

	//レイド押下ボタンの設定
	public void SetRaidActive(bool exist)
	{
		// True uses the active sprite pair and false the normal pair, with the flag set to match.
		if (exist)
		{
			_raidActive = true;
			raidButton.normalSprite = raidActive;
			raidButton.pressedSprite = raidActiveOn;
			Refresh(raidButton);
		}
		else
		{
			_raidActive = false;
			raidButton.normalSprite = raidNormal;
			raidButton.pressedSprite = raidNormalOn;
			Refresh(raidButton);
		}
	}

	public void SetBanner()
	{
	}

	//フレンド申請が存在するかを返す
	public bool HasNewFriend()
	{
		return _newFriend;
	}

	//新規情報が存在するかを返す
	public bool HasNewNotice()
	{
		return _newNotice;
	}

	//応戦の呼び声が存在するかを返す
	public bool IsRaidSetActive()
	{
		return _raidActive;
	}

	//R9開通分より常設表示に変更なので0を返す
	public int GetBannerCount()
	{
		return 0;
	}

	public void GetBanner(int index)
	{
	}
}
