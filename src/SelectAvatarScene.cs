/*
 * Runs a two-mode avatar screen: a paged carousel with one page per avatar, and a skin list for
 * the avatar on the current page. Awake wires each page's buttons. Start opens the carousel, sizes
 * the drag snapper to the page count, paints each page's portrait and snaps to the account's
 * avatar. Every frame the snapper's current page is copied into _currentAvatarIndex, which the
 * skin list, skin buttons and list refreshes read. Avatar changes, skin equips and purchases go
 * through server requests whose success callbacks update the shared account state in
 * PersistentScene and then redraw the list and portraits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class SelectAvatarScene : BaseScene {

	[System.Serializable]
	public class SelectAvatarObjectsContainer {
		public GameObject[] EnableRoot;
		public GameObject[] PageIcons;
		public GameObject[] PageTitles;
		public Color PageIconEnableColor;
		public Color PageIconDisableColor;
		public UIPanel PagePanel;
		public SelectAvatarComponent[] PageGameObjects;
	}

	[System.Serializable]
	public class AvatarChangeObjectsContainer {
		public GameObject[] EnableRoot;
		public UILabel TokenLabel;
		public UILabel CashLabel;
		public UILabel MoneyLabel;

		public GameObject TokenPanel;
		public UITexture TokenTexture;

		public UIDraggablePanel ListPanel;
		public UIGrid Grid;
		public GameObject AvatarTemplate;
	}

	public SelectAvatarObjectsContainer SelectAvatarObjects;
	public AvatarChangeObjectsContainer AvatarChangeObjects;

	/// <summary>
	/// Page marked as chosen, which shows its select mark and hides its select button. It starts
	/// from the account's avatar and changes only through SetPage.
	/// </summary>
	private int _selectedAvatarIndex;
	/// <summary>
	/// Page the carousel currently rests on, overwritten every frame from the drag snapper. It
	/// decides which skin button is visible and which avatar's skins get listed.
	/// </summary>
	private int _currentAvatarIndex;

	/// <summary>
	/// While true, both voice play methods return without playing anything.
	/// </summary>
	private bool _voicePlaying;

	/// <summary>
	/// Per-avatar cursors into the talk and easter-egg line lists, passed by ref so each avatar
	/// cycles through its own lines independently.
	/// </summary>
	private int _currentMiuTalkIndex;
	private int _currentSellaTalkIndex;
	private int _currentDelphineTalkIndex;

	private int _currentMiuEasterEggIndex;
	private int _currentSellaEasterEggIndex;
	private int _currentDelphineEasterEggIndex;

	private List<AvatarItemComponent> _avatarList = new List<AvatarItemComponent>();
	/// <summary>
	/// Avatar index whose skins are currently built into the grid. The starting value of -1 matches
	/// no page, so the first open always builds the list.
	/// </summary>
	private int _skinListAvatarIndex = -1;

	/// <summary>
	/// Keeps the skin-list header labels in sync. The base call runs first, then only Cash, Money
	/// and TokenCount update a label, and every other stat type is ignored here.
	/// </summary>
	public override void OnStatModified( StatType statType, bool isInitial, long value, long modifiedAmount ) {
		base.OnStatModified( statType, isInitial, value, modifiedAmount );
		switch ( statType ) {
		case StatType.Cash:
			PersistentScene.Static.SetCashUiLabel( AvatarChangeObjects.CashLabel );
			break;
		case StatType.Money:
			UIHelper.SetUiLabelText( AvatarChangeObjects.MoneyLabel, PersistentScene.Static.AccountInfo.Money.ToString("N0") );
			break;
		case StatType.TokenCount:
			// The token count is re-read from the item list using the current token item number
			// instead of taking the value parameter.
			var tokenCount = PersistentScene.Static.UserItemInfoList.GetItemCount( PersistentScene.Static.TokenItemNumber );
			UIHelper.SetUiLabelText( AvatarChangeObjects.TokenLabel, tokenCount.ToString("N0") );
			break;
		}
	}

	// Use this for initialization
	void Awake() {
		// base class functions
		BindStatViewer( BaseStatTemplateComponent.StatGameObjectContainer );
		// Back leaves the scene, while close returns from the skin list to the carousel.
		BaseMenuTemplateComponent.CallOnBackDelegate = OnClickBack;
		BaseMenuTemplateComponent.CallOnCloseDelegate = OnClickAvatarSkinBack;

		// The template serves only as a clone source for list rows, so it stays hidden.
		UIHelper.EnableGameObject( AvatarChangeObjects.AvatarTemplate, false );

		// Page position picks the handlers: index 0 gets Miu's, 1 gets Sella's and 2 gets
		// Delphine's. Any page past the third keeps the Miu default, because only indexes 1 and 2
		// override it.
		int pageIndex = 0;
		foreach( var page in SelectAvatarObjects.PageGameObjects ) {

			UIHelper.UiButtonHandlerWithSender talkButtonHandler = OnClickMiuTalkButton;
			UIHelper.UiButtonHandlerWithSender easterEggButtonHandler = OnClickMiuEasterEggButton;
			if ( pageIndex == 1 ) {
				talkButtonHandler = OnClickSellaTalkButton;
				easterEggButtonHandler = OnClickSellaEasterEggButton;
			}
			else if ( pageIndex == 2 ) {
				talkButtonHandler = OnClickDelphineTalkButton;
				easterEggButtonHandler = OnClickDelphineEasterEggButton;
			}
			UIHelper.RegisterUIButtonHandler( page.TalkButton, gameObject, talkButtonHandler );
			UIHelper.RegisterUIButtonHandler( page.TalkButtonSpine, gameObject, talkButtonHandler );
			// Null entries in the easter-egg button array are skipped instead of registered.
			foreach ( var easterEggButton in page.EasterEggButton ) {
				if ( easterEggButton == null ) {
					continue;
				}
				UIHelper.RegisterUIButtonHandler( easterEggButton, gameObject, easterEggButtonHandler );
			}

			++pageIndex;
			// Every page's skin button opens the list for whichever page is current at click time,
			// not necessarily this page.
			UIHelper.RegisterUIButtonHandler( page.AvatarSkinButton, gameObject, OnClickAvatarSkin );
		}

		// Seeded here so Start can snap the carousel to the account's avatar.
		_selectedAvatarIndex = PersistentScene.Static.AccountInfo.AvatarIndex;
	}

	// Use this for initialization
	void Start() {

		// Starts in carousel mode: the skin-list roots are hidden, the carousel roots are shown
		// and the menu template is set to normal.
		OnClickAvatarSkinBack();
		var dragSnapper = SelectAvatarObjects.PagePanel.GetComponent<UISimpleDragSnapper>();
		if ( dragSnapper ) {
			// The snapper's range is 0 to page count minus one. For example, three pages call Init
			// with 0 and 2.
			int iUppterBound = SelectAvatarObjects.PageGameObjects.Length - 1;
			dragSnapper.Init( 0, iUppterBound );
		}

		for ( int i = 0 ; i < SelectAvatarObjects.PageGameObjects.Length ; ++i ) {
			var comp = SelectAvatarObjects.PageGameObjects[i];
			// Each page shows the portrait of the skin currently in use for its avatar type.
			var data = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( (int)comp.AvatarType );
			comp.SetAvatarSkinPortrait( data );
		}

		// SetPage ignores an out-of-range index and leaves the carousel where it is.
		SetPage( _selectedAvatarIndex );
		RefreshTokenIcon();
	}

	private void RefreshTokenIcon() {
		// For this token item number, the token panel is hidden and no icon is loaded.
		if ( PersistentScene.Static.TokenItemNumber == 700001 ) {
			UIHelper.EnableGameObject( AvatarChangeObjects.TokenPanel, false );
			return;
		}

		var itemData = PersistentScene.Static.ItemDataManager.GetItemData( PersistentScene.Static.TokenItemNumber );
		if ( itemData != null ) {
			UIHelper.EnableGameObject( AvatarChangeObjects.TokenPanel, true );
			// The icon material is built from the token item's mini icon name.
			AvatarChangeObjects.TokenTexture.material = PersistentScene.Static.ItemIconAssetManager.CreateIconMaterial( itemData.GetMiniIconName() );

			if ( AvatarChangeObjects.TokenTexture.mainTexture != null ) {
				float fWidth = AvatarChangeObjects.TokenTexture.mainTexture.width;
				float fHeight = AvatarChangeObjects.TokenTexture.mainTexture.height;
				// Scales the widget to the texture's pixel size, so a 32x24 texture gives a
				// localScale of (32, 24, 1). Without a texture, the previous scale is kept.
				AvatarChangeObjects.TokenTexture.transform.localScale = new Vector3( fWidth, fHeight, 1 );
			}
		}
		else {
			UIHelper.EnableGameObject( AvatarChangeObjects.TokenPanel, false );
		}
	}

	// Update is called once per frame
	void Update() {
		// Polls the drag snapper every frame, so dragging the carousel updates icons, titles and
		// buttons without any event.
		UpdatePageMode();
	}

	void OnDestroy() {
	}


	/// @brief 캐릭터 선택 버튼 활성 상태 갱신
	private void RefreshSelectButtonsState() {
		int i = 0;
		// The counter follows PageGameObjects order. Only the page equal to _selectedAvatarIndex
		// hides its select button and shows its mark.
		foreach( var sco in SelectAvatarObjects.PageGameObjects ) {
			UIHelper.EnableGameObject( sco.SelectButton, i != _selectedAvatarIndex );
			UIHelper.EnableGameObject( sco.SelectMark, i == _selectedAvatarIndex );

			++i;
		}
	}

	/// @brief 페이지 변경
	public void SetPage( int index ) {
		// Rejects an out-of-range index before touching any UI; for example, 3 with three pages
		// returns at once.
		if ( index < 0 || index >= SelectAvatarObjects.PageGameObjects.Length ) {
			return;
		}
		if ( SelectAvatarObjects.PagePanel == null ) {
			return;
		}
		UISimpleDragSnapper dragSnapper = SelectAvatarObjects.PagePanel.GetComponent<UISimpleDragSnapper>();
		if ( dragSnapper == null ) {
			return;
		}

		// Snaps without animation, then sets both indexes, so the selected and current avatar
		// agree right afterwards.
		dragSnapper.SnapToPage( index, false );
		SetPageIconAs( index );

		_selectedAvatarIndex = index;
		_currentAvatarIndex = index;
		RefreshSelectButtonsState();
	}

	/// @brief 페이지 변경 업데이트
	private void UpdatePageMode() {
		if ( SelectAvatarObjects.PagePanel == null ) {
			return;
		}
		UISimpleDragSnapper dragSnapper = SelectAvatarObjects.PagePanel.GetComponent<UISimpleDragSnapper>();
		if ( dragSnapper == null ) {
			return;
		}

		// Icons and select buttons are refreshed before _currentAvatarIndex is updated, but
		// RefreshSkinSelectButtons runs afterwards and so sees this frame's page.
		SetPageIconAs( dragSnapper.CurrentPage );
		RefreshSelectButtonsState();
		_currentAvatarIndex = dragSnapper.CurrentPage;
		RefreshSkinSelectButtons();
	}

	private void SetPageIconAs( int modeIndex ) {
		// Only the icon at modeIndex gets the enable color and all others get the disable color.
		// Icons without a UIWidget are skipped.
		if ( SelectAvatarObjects.PageIcons == null ) {
			return;
		}

		for ( int i = 0 ; i < SelectAvatarObjects.PageIcons.Length ; ++i ) {
			UIWidget pageWidget = SelectAvatarObjects.PageIcons[ i ].GetComponent<UIWidget>();
			if ( pageWidget == null ) {
				continue;
			}

			pageWidget.color = (i == modeIndex) ? SelectAvatarObjects.PageIconEnableColor : SelectAvatarObjects.PageIconDisableColor;
		}

		// Shows only the title whose index equals modeIndex; an index outside the array hides
		// every title.
		for ( int i = 0 ; i < SelectAvatarObjects.PageTitles.Length ; ++i ) {
			UIHelper.EnableGameObject( SelectAvatarObjects.PageTitles[ i ], i == modeIndex );
		}
	}

	private void RefreshSkinSelectButtons() {
		if ( SelectAvatarObjects.PageGameObjects == null ) {
			return;
		}

		// The index starts at -1 and is incremented before the null check, so it stays aligned
		// with array positions even when entries are null.
		int index = -1;
		foreach ( var skin in SelectAvatarObjects.PageGameObjects ) {
			++index;

			if ( skin == null ) {
				continue;
			}

			// Only the current page's skin button is visible.
			UIHelper.EnableGameObject( skin.AvatarSkinButton, index == _currentAvatarIndex );
		}
	}

	public override void OnClickBack() {
		PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
	}

	/// @brief 이스터에그 대사 플레이 처리
	/// @param avatarType 플레이할 아바타
	/// @param currentVoiceIndex 현재 대사 인덱스
	private void PlayEasterEggVoice( AvatarType avatarType, ref int currentVoiceIndex ) {
		// Ignored while a voice is marked as playing. The page is found by casting avatarType to
		// an index, so avatar type values must match page order.
		if ( _voicePlaying ) {
			return;
		}
		var voiceDataList = PersistentScene.Static.SelectVoiceDataManager.GetEasterEggDataList( avatarType );
		var sco = SelectAvatarObjects.PageGameObjects[ (int)avatarType ];

		PlayVoice( sco, voiceDataList, ref currentVoiceIndex );
	}

	/// @brief 기본 대사 플레이 처리
	/// @param avatarType 플레이할 아바타
	/// @param currentVoiceIndex 현재 대사 인덱스
	private void PlayTalkVoice( AvatarType avatarType, ref int currentVoiceIndex ) {
		if ( _voicePlaying ) {
			return;
		}
		var voiceDataList = PersistentScene.Static.SelectVoiceDataManager.GetTalkDataList( avatarType );
		var sco = SelectAvatarObjects.PageGameObjects[ (int)avatarType ];

		PlayVoice( sco, voiceDataList, ref currentVoiceIndex );
	}


	/// @brief 대사 플레이/라벨 변경
	/// @param pageGameObject 플레이할 아바타 그룹
	/// @param voiceDataList 플레이할 그룹
	/// @param currentVoiceIndex 현재 대사 인덱스
	private void PlayVoice( SelectAvatarComponent pageGameObject, List<SelectVoiceData> voiceDataList, ref int currentVoiceIndex ) {
		// An empty list does nothing and leaves the cursor alone. The cursor wraps only when it
		// equals Count: with 3 lines, clicks play 0, 1 and 2, and the next click resets to 0. The
		// post-increment stores the next index back through ref.
		if ( voiceDataList.Count > 0 ) {
			if ( voiceDataList.Count == currentVoiceIndex ) {
				currentVoiceIndex = 0;
			}
			var voiceData = voiceDataList[ currentVoiceIndex++ ];
			// Plays the audio by file name and shows the line's text on that page's talk label.
			PersistentScene.Static.AudioManager.PlayVoice( voiceData.FileName );
			UIHelper.SetUiLabelText( pageGameObject.TalkLabel, voiceData.Content );
		}
	}

	/// @brief 대사 플레이 상태 체크
	/// @param length 여러 페이지를 대상으로 하므로 플레이 도중 다시 플레이 하지 않도록 제한 시간을 준다.
	IEnumerator CheckPlayingVoice( float length ) {
		// Holds the flag for half the given length, so a 4-second length blocks new lines for 2
		// seconds.
		_voicePlaying = true;

		yield return new WaitForSeconds( length * 0.5f );

		_voicePlaying = false;
	}

	/// @brief 3가지 기본 대사 플레이 버튼 핸들러
	/// @param senderObject 토크 버튼
	private void OnClickMiuTalkButton( GameObject senderObject ) {
		// Each handler pairs one avatar type with its own cursor field; the sender is not used.
		PlayTalkVoice( AvatarType.Miu, ref _currentMiuTalkIndex );
	}

	private void OnClickSellaTalkButton( GameObject senderObject ) {
		PlayTalkVoice( AvatarType.Sella, ref _currentSellaTalkIndex );
	}

	private void OnClickDelphineTalkButton( GameObject senderObject ) {
		PlayTalkVoice( AvatarType.Delphine, ref _currentDelphineTalkIndex );
	}

	/// @brief 3가지 이스터 에그 대사 플레이 버튼 핸들러
	/// @param senderObject 토크 버튼
	private void OnClickMiuEasterEggButton( GameObject senderObject ) {
		PlayEasterEggVoice( AvatarType.Miu, ref _currentMiuEasterEggIndex );
	}

	private void OnClickSellaEasterEggButton( GameObject senderObject ) {
		PlayEasterEggVoice( AvatarType.Sella, ref _currentSellaEasterEggIndex );
	}

	private void OnClickDelphineEasterEggButton( GameObject senderObject ) {
		PlayEasterEggVoice( AvatarType.Delphine, ref _currentDelphineEasterEggIndex );
	}

	public void RequestChangeAvatar( int avatarIndex ) {
		// On success, the index returned by the server, not the requested one, is stored on the
		// account and becomes the selected page.
		var request = new AvatarChange.Request {
			AvatarIndex = avatarIndex
		};
		PersistentScene.RequestToServer( request, new PersistentScene.OnResponseSuccess<AvatarChange.Response>(response => {
			PersistentScene.Static.AccountInfo.AvatarIndex = response.AvatarIndex;
			SetPage( response.AvatarIndex );
		} ), null );
	}

	/// <summary>
	/// True only when an area map exists and is not completed.
	/// </summary>
	bool MiddleOfAdventureExists() {
		var mapData = PersistentScene.Static.AdventureContext.UserAreaMapData;
		if ( mapData == null || mapData.Completed ) {
			return false;
		}
		return true;
	}

	void OnClickAvatarSkinButton( int avatarIndex ) {
		// The argument is sent as SkinIndex. On success, the account's skin indices are replaced
		// by the response, then list buttons and every page portrait are redrawn.
		var request = new ChangeAvatarSkin.Request {
			SkinIndex = avatarIndex
		};
		PersistentScene.RequestToServer( request, new PersistentScene.OnResponseSuccess<ChangeAvatarSkin.Response>(response => {
			PersistentScene.Static.AccountInfo.AvatarSkinIndics = response.SkinIndex;
			RefreshAvatarItemButton();

			for ( int i = 0 ; i < SelectAvatarObjects.PageGameObjects.Length ; ++i ) {
				var comp = SelectAvatarObjects.PageGameObjects[i];
				var data = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( (int)comp.AvatarType );
				comp.SetAvatarSkinPortrait( data );
			}

		} ), null );
	}

	void OnClickAvatarSkinButtonPurchase( int avatarIndex ) {
		// An unknown skin index does nothing.
		var AvatarSkinData = PersistentScene.Static.AvatarSkinDataManager.GetData( avatarIndex );
		if ( AvatarSkinData == null ) {
			return;
		}
		// A positive ItemNumber means the skin is priced in cash through that item. Otherwise it
		// costs TokenCount tokens, and value holds the player's token count.
		bool bUseCash = AvatarSkinData.ItemNumber > 0;
		string name = AvatarSkinData != null ? AvatarSkinData.Name : UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.UNKNOWN);
		int cost = bUseCash ? PersistentScene.Static.ItemDataManager.GetItemData( AvatarSkinData.ItemNumber ).Cash : AvatarSkinData.TokenCount;
		long value = bUseCash ? PersistentScene.Static.AccountInfo.GetTotalCash() : PersistentScene.Static.UserItemInfoList.GetItemCount( PersistentScene.Static.TokenItemNumber );
		// Only cash purchases are checked against the balance here. A short balance shows a popup
		// whose confirm opens the shop. Token purchases go straight to the confirmation whatever
		// the count.
		if ( bUseCash && cost > value ) {
			PersistentScene.Static.ShowConfirmPopup( UtilityLocalize.GetClientTextMessage( Shared.ClientTextKey.MessageKey.ADVENTURE_ZONE_ENTER_DAILY_CASH_NOT_ENOUGH ), () => {
				PersistentScene.Static.ShowShopPopup();
			} );
			return;
		}
		// The confirmation text is filled with name, value (the current balance) and cost.
		// Confirming sends the purchase request.
		string msg = UtilityLocalize.GetClientTextMessage( bUseCash ? Shared.ClientTextKey.MessageKey.AVATAR_CASH_PURCHASE_CONFIRM : Shared.ClientTextKey.MessageKey.AVATAR_TOKEN_PURCHASE_CONFIRM, "name", name, "value", value, "cost", cost );
		PersistentScene.Static.ShowConfirmPopup( msg, () => {
			RequestAvatarSkinPurchase( avatarIndex );
		} );
		return;
	}

	void RequestAvatarSkinPurchase( int avatarIndex ) {
		var request = new BuyAvatarSkin.Request {
			SkinIndex = avatarIndex
		};
		PersistentScene.RequestToServer( request, new PersistentScene.OnResponseSuccess<BuyAvatarSkin.Response>(response => {
			// None replaces the owned-skin set with the response list, merges any returned token
			// item data, sets Cash and FreeCash, redraws the list and portraits, and shows a
			// success popup. Exists only syncs skin indices and redraws. Other codes change
			// nothing.
			switch ( response.ErrorCode ) {
			case BuyAvatarSkin.ErrorCode.None:
				PersistentScene.Static.AccountInfo.AvatarSkinIndics = response.SkinIndex;
				// Cleared first so that skins absent from the response list do not remain in the
				// set.
				PersistentScene.Static.AvatarSkins.Clear();
				if ( response.AvatarSkins != null ) {
					foreach ( var itemNumber in response.AvatarSkins ) {
						PersistentScene.Static.AvatarSkins.Add( itemNumber );
					}
				}
				if ( response.TokenItemData != null ) {
					PersistentScene.Static.UserItemInfoList.AddInfo( response.TokenItemData );
				}
				PersistentScene.Static.SetStat( StatType.Cash, response.Cash );
				PersistentScene.Static.SetStat( StatType.FreeCash, response.FreeCash );
				RefreshAvatarItemButton();
				for ( int i = 0 ; i < SelectAvatarObjects.PageGameObjects.Length ; ++i ) {
					var comp = SelectAvatarObjects.PageGameObjects[i];
					var data = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( (int)comp.AvatarType );
					comp.SetAvatarSkinPortrait( data );
				}
				AvatarSkinData AvatarSkinData = PersistentScene.Static.AvatarSkinDataManager.GetData( avatarIndex );
				string name = AvatarSkinData != null ? AvatarSkinData.Name : UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.UNKNOWN);
				string msg = UtilityLocalize.GetClientTextMessage( Shared.ClientTextKey.MessageKey.AVATAR_PURCHASE_SUCCESS, "name", name );
				PersistentScene.Static.ShowGeneralPopup( msg );
				break;
			case BuyAvatarSkin.ErrorCode.Exists:
				PersistentScene.Static.AccountInfo.AvatarSkinIndics = response.SkinIndex;
				RefreshAvatarItemButton();
				for ( int i = 0 ; i < SelectAvatarObjects.PageGameObjects.Length ; ++i ) {
					var comp = SelectAvatarObjects.PageGameObjects[i];
					var data = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( (int)comp.AvatarType );
					comp.SetAvatarSkinPortrait( data );
				}
				break;
			}
		} ), null );
	}

	/// <summary>
	/// A skin is listed if it is a base skin, already owned, or tied to the active token item
	/// number; anything else is hidden.
	/// </summary>
	bool IsAvatarShow( AvatarSkinData avatarSkinData ) {
		if ( avatarSkinData.BaseAvatar ) {
			return true;
		}
		if ( PersistentScene.Static.AvatarSkins.Contains( avatarSkinData.Index ) ) {
			return true;
		}
		foreach ( var itemNumber in avatarSkinData.TokenItemNumber ) {
			if ( itemNumber == PersistentScene.Static.TokenItemNumber ) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Usable means base or owned. Skins listed only because of the token item get false here.
	/// </summary>
	bool IsAvatarUseAble( AvatarSkinData avatarSkinData ) {
		if ( avatarSkinData.BaseAvatar ) {
			return true;
		}
		if ( PersistentScene.Static.AvatarSkins.Contains( avatarSkinData.Index ) ) {
			return true;
		}
		return false;
	}

	void RefreshAvatarItemButton() {
		var tokenCount = PersistentScene.Static.UserItemInfoList.GetItemCount( PersistentScene.Static.TokenItemNumber );
		// The skin in use for the current page's avatar is the reference index for every row's
		// button state.
		var currentSkinData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( _currentAvatarIndex );
		foreach ( var itemComp in _avatarList ) {
			var AvatarSkinData = itemComp.AvatarSkinData;
			if ( AvatarSkinData == null ) {
				continue;
			}
			// Rows are filtered with the same rule used when the list was built.
			if ( IsAvatarShow( AvatarSkinData ) == false ) {
				continue;
			}
			itemComp.RefreshButton( currentSkinData.Index, IsAvatarUseAble( AvatarSkinData ), tokenCount );
		}
	}

	void OnClickAvatarSkin() {

		// Uses the page the carousel rests on. A null component or missing skin data returns
		// before either mode's roots are toggled.
		SelectAvatarComponent tempAvatarSkinComponent = SelectAvatarObjects.PageGameObjects[ _currentAvatarIndex ];
		if ( tempAvatarSkinComponent == null ) {
			return;
		}
		AvatarSkinData AvatarSkinData = tempAvatarSkinComponent.AvatarSkinData;
		if ( AvatarSkinData == null ) {
			return;
		}
		foreach ( var enableRoot in SelectAvatarObjects.EnableRoot ) {
			UIHelper.EnableGameObject( enableRoot, false );
		}
		foreach ( var enableRoot in AvatarChangeObjects.EnableRoot ) {
			UIHelper.EnableGameObject( enableRoot, true );
		}

		// Puts the menu template in its close state; Awake set its close delegate to
		// OnClickAvatarSkinBack.
		BaseMenuTemplateComponent.ChangeStateClose();

		// 마지막으로 보여줬던 아바타 인덱스와 같다면 리스트 갱신할 필요없다.
		if ( _skinListAvatarIndex == _currentAvatarIndex ) {
			return;
		}
		_skinListAvatarIndex = _currentAvatarIndex;

		var currentSkinData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData( _currentAvatarIndex );

		// Rebuilds from scratch: tracked rows and grid children are cleared before one row is
		// cloned for each visible skin of this avatar type.
		_avatarList.Clear();
		UIHelper.ClearListObjectComponent( AvatarChangeObjects.Grid );
		UIHelper.InitDrag( AvatarChangeObjects.Grid );
		var tokenCount = PersistentScene.Static.UserItemInfoList.GetItemCount( PersistentScene.Static.TokenItemNumber );
		var dataList = PersistentScene.Static.AvatarSkinDataManager.GetDataByAvatarType( tempAvatarSkinComponent.AvatarType );
		foreach ( var avatarData in dataList ) {
			if ( IsAvatarShow( avatarData ) == false ) {
				continue;
			}
			AvatarItemComponent comp = UIHelper.AddListObject<AvatarItemComponent>( AvatarChangeObjects.AvatarTemplate, AvatarChangeObjects.Grid );
			if ( comp == null ) {
				continue;
			}
			comp.SetData( avatarData );
			// Each row gets equip and purchase callbacks plus its initial button state, and is
			// tracked for later refreshes.
			comp.OnClickButtonFunc = OnClickAvatarSkinButton;
			comp.OnClickButtonPurchaseFunc = OnClickAvatarSkinButtonPurchase;
			comp.RefreshButton( currentSkinData.Index, IsAvatarUseAble( avatarData ), tokenCount );
			_avatarList.Add( comp );
		}
		// Grid layout and scroll position are reset only after all rows are added.
		if ( AvatarChangeObjects.Grid != null ) {
			AvatarChangeObjects.Grid.Reposition();
		}
		if ( AvatarChangeObjects.ListPanel != null ) {
			AvatarChangeObjects.ListPanel.ResetPosition();
		}
	}

	void OnClickAvatarSkinBack() {
		// Reverses OnClickAvatarSkin's mode switch. The built list is kept, so reopening for the
		// same avatar skips the rebuild.
		foreach ( var enableRoot in AvatarChangeObjects.EnableRoot ) {
			UIHelper.EnableGameObject( enableRoot, false );
		}
		foreach ( var enableRoot in SelectAvatarObjects.EnableRoot ) {
			UIHelper.EnableGameObject( enableRoot, true );
		}

		BaseMenuTemplateComponent.ChangeStateNormal();
	}
}
