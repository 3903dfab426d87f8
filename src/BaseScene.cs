/*
 * A base component for scenes. It copies each scene's fog settings into the global RenderSettings
 * and passes stat change events to the shared menu and to an optional StatViewer. It also builds
 * popup prefabs from Resources the first time they are asked for, and sends the Android back
 * button through a fixed order of handlers. The menu only gets stat events after BindStatViewer
 * has run, and RefreshStatObserver pushes a first pass for every StatType through OnStatModified.
 * Four popup getters keep their component in static fields, so every scene reuses the instance
 * once it exists.
 */
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// 씬에 대항하는 클래스.
/// </summary>
public class BaseScene : MonoBehaviour, IStatObserver
{
	// Nova에 의해 씬안의 GameObject들을 관리해야 한다면,
	// 여기에 GameObject들을 리스트업 할 것.
	public GameObject[] BindedObjects;

	//<! Scene Life cycle variables
	protected bool _sceneMoved = false;
	//!> Scene Life cycle variables

	/// <summary>
	/// 스킵을 요청했는가 확인용 변수.
	/// 튜토리얼 진행 스킵 요청시 각 Scene이 로드되며 다음 스텝을 Scene별로 진행시킴.
	/// 각 Scene OnFocusIn시 특정 튜토리얼 단계 진행이 필요한가를 판단할 때 요청이 있었다면 진행하도록.
	/// ex) Home에서 드랍샵 구입. Tutorial Step 실행. 드랍샵에서 뽑기 누르면 바로 Scene 이동되며 튜토리얼 스킵 요청이 최우선됨.
	/// ex) 드랍샵에서 뽑기 스킵. Drop샵으로 이동되면서 뽑기요청 건이 취소됨.
	/// </summary>
	public bool SkipRequest = false;

	public BaseMenuTemplateComponent BaseMenuTemplateComponent;
	public BaseStatTemplateComponent BaseStatTemplateComponent;
	/// <summary>
	/// Gates the menu branch of OnStatModified. It stays false until BindStatViewer runs, so a
	/// scene that never binds never updates the menu's stat display.
	/// </summary>
	private bool _baseMenuStatModifyAble = false;
	
	// Homescene, Equipmentscene, Arsenalscene등 스탯 정보를 표시할 필요가 있는 씬의 경우, _statViewer를 만들고, OnStatModified를 Override해서 값을 받아 처리하도록 유도한다.
	private StatViewer _statViewer;

	// 씬 포그 정보
	public FogInfo Fog;

	/// <summary>
	/// Serializable so the Fog field can be filled in the inspector. ResetFog copies each field one
	/// to one into RenderSettings.
	/// </summary>
	[System.Serializable]
	public class FogInfo
	{
		public bool UseFog;
		public Color FogColor;
		public FogMode FogMode;
		public float FogDensity;
		public float FogStartDistance;
		public float FogEndDistance;
	}

	/// <summary>
	/// Per scene caches: each scene instance builds its own copy of these two popups on first
	/// request.
	/// </summary>
	private PopupTimeLimitedBonusComponent _popupTimeLimitedBonusComponent;
	private PopupMonthlyCashComponent _popupMonthlyCashComponent;
	/// <summary>
	/// Static caches shared by every scene. Unity's overloaded null check also reports a destroyed
	/// object as null, so a getter builds a fresh prefab if the cached one was destroyed.
	/// </summary>
	private static ComicViewerComponent _comicViewerComponent = null;
	private static PopupInspectComponent _popupInspectComponent;
	private static JPBasicPopupPanelManager _popupAnnounceManager;
	private static PopupProbabilityComponent _PopupProbabilityComponent;

	/// <summary>
	/// RenderSettings is global, so a scene without a Fog block turns fog off instead of keeping
	/// whatever the previous scene left.
	/// </summary>
	public virtual void ResetFog()
	{
		if(Fog == null)
		{
			RenderSettings.fog = false;
			return;
		}
		
		// The colour, mode and distances are copied even when UseFog is false. They only matter
		// once fog is switched on.
		RenderSettings.fog = Fog.UseFog;
		RenderSettings.fogColor = Fog.FogColor;
		RenderSettings.fogMode = Fog.FogMode;
		RenderSettings.fogDensity = Fog.FogDensity;
		RenderSettings.fogStartDistance = Fog.FogStartDistance;
		RenderSettings.fogEndDistance = Fog.FogEndDistance;
	}

	/// <summary>
	/// Only the on flag is cleared. Colour, mode and distances stay in RenderSettings, so setting
	/// fog back on restores the same look.
	/// </summary>
	public void ClearFog()
	{
		RenderSettings.fog = false;
	}

	/// <summary>
	/// A null container still turns on menu forwarding, so a scene can get menu stat updates
	/// without a StatViewer. A second call replaces the earlier viewer.
	/// </summary>
	protected void BindStatViewer(StatGameObjectContainer statObjectContainer)
	{
		if(statObjectContainer != null)
		{
			_statViewer = new StatViewer(statObjectContainer);
		}

		_baseMenuStatModifyAble = true;
	}
	
	/// <summary>
	/// Does nothing when no viewer was bound.
	/// </summary>
	protected void RefreshConcatedStatLabelsPosition()
	{
		if(_statViewer == null)
		{
			return;
		}
		_statViewer.RefreshConcatedLabelsPosition();
	}

	/// <summary>
	/// Calls OnStatModified once for each StatType value with isInitial true and a value and amount
	/// of zero. This gives overrides, the menu and the viewer a first pass for every stat. Call it
	/// after BindStatViewer, or the menu part is skipped.
	/// </summary>
	protected void RefreshStatObserver()
	{
		System.Array statTypes = System.Enum.GetValues(typeof(StatType));
		foreach(var item in statTypes)
		{
			OnStatModified((StatType)item, true, 0, 0); //< Let me force set initial statdata
		}
	}

	/// <summary>
	/// The menu only gets the stat type, while the viewer gets the value and the change amount.
	/// Overrides should call base to keep both of them updated.
	/// </summary>
	public virtual void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		if(_baseMenuStatModifyAble && BaseMenuTemplateComponent != null)
		{
			BaseMenuTemplateComponent.OnStatModified(statType);
		}

		if(_statViewer != null)
		{
			_statViewer.OnStatModified(statType, isInitial, value, modifiedAmount);
		}
	}
	
	
	public virtual void OnMoved()
	{
	}
	
	/// <summary>
	/// 해당 씬이 Focus되었는가를 확인
	/// </summary>
	/// <returns></returns>
	public virtual bool IsSceneReady()
	{
		// Returning false makes the back button treat the scene as busy, so it neither navigates
		// nor quits.
		return true;
	}

	/// <summary>
	/// 화면 잠금 상태 확인
	/// </summary>
	/// <returns></returns>
	public virtual bool IsScreenlock()
	{
		// Reads the screen lock flag from DefaultOptionData rather than from any scene state.
		return Shared.DataClass.OptionData.DefaultOptionData().Screenlock;
	}

	/// <summary>
	/// 해당 씬이 배경에 프레임 포인터조차 건드리지 못하는 상태인지(화면명이 보이는가) 확인
	/// </summary>
	/// <returns></returns>
	public virtual bool IsSceneVisible()
	{
		// Like IsSceneReady, returning false makes the back button skip navigation.
		return true;
	}

	#region 겹쳐씌워지는 한 화면내에서의 뒤로가기 처리
	/// <summary>
	/// 롤백해야할 경우 구현.
	/// 진행중인 작업이 있다면 해당 작업을 끝내도록 구현.
	/// </summary>
	public virtual void OnClickBack()
	{
	}
	#endregion

	#region Get Component
	/// <summary>
	/// On the first call it loads the prefab from Resources and instantiates it under the
	/// persistent UI anchor at unit local scale, then caches the component. It returns null if the
	/// asset or the instance is missing.
	/// </summary>
	public PopupTimeLimitedBonusComponent GetPopupTimeLimitedBonusComponent()
	{
		if (_popupTimeLimitedBonusComponent == null)
		{
			GameObject popupTimeLimitedBonusPrefabAsset = Resources.Load("Prefab/TimeLimitBonusPanel") as GameObject;
			if (popupTimeLimitedBonusPrefabAsset == null)
			{
				return null;
			}

			GameObject popupTimeLimitedBonusPrefab = Instantiate(popupTimeLimitedBonusPrefabAsset) as GameObject;
			if (popupTimeLimitedBonusPrefab == null)
			{
				return null;
			}
			// Assigning parent keeps the world transform, so the local position and scale are
			// reset right after to place the panel at the anchor's origin.
			popupTimeLimitedBonusPrefab.transform.parent = PersistentScene.Static.UIAnchor.transform;
			popupTimeLimitedBonusPrefab.transform.localPosition = Vector3.zero;
			popupTimeLimitedBonusPrefab.transform.localScale = Vector3.one;

			_popupTimeLimitedBonusComponent = popupTimeLimitedBonusPrefab.GetComponent<PopupTimeLimitedBonusComponent>();
			if(_popupTimeLimitedBonusComponent != null)
			{
				// The component's PopupPosition replaces the zero position set above, so the panel
				// sits where the prefab says.
				popupTimeLimitedBonusPrefab.transform.localPosition = _popupTimeLimitedBonusComponent.PopupPosition;
			}
		}

		return _popupTimeLimitedBonusComponent;
	}

	/// <summary>
	/// Same lazy build as the bonus popup, but it keeps the anchor origin as the final position.
	/// </summary>
	public PopupMonthlyCashComponent GetMonthlyCashComponent()
	{
		if(_popupMonthlyCashComponent == null)
		{
			GameObject opopupPrefabAsset = Resources.Load("Prefab/MonthlyCashPanel") as GameObject;
			if(opopupPrefabAsset == null)
			{
				return null;
			}

			GameObject popupPrefab = Instantiate(opopupPrefabAsset) as GameObject;
			if(popupPrefab == null)
			{
				return null;
			}
			popupPrefab.transform.parent = PersistentScene.Static.UIAnchor.transform;
			popupPrefab.transform.localPosition = Vector3.zero;
			popupPrefab.transform.localScale = Vector3.one;

			_popupMonthlyCashComponent = popupPrefab.GetComponent<PopupMonthlyCashComponent>();
		}

		return _popupMonthlyCashComponent;
	}
	
	/// <summary>
	/// Unlike the other getters, the caller supplies the parent. When the viewer is already cached
	/// it is re-parented and its local position and scale are reset, so one static viewer moves to
	/// whichever scene asks for it.
	/// </summary>
	public static ComicViewerComponent GetComicViewerComponent(Transform viewerParent)
	{
		if (_comicViewerComponent == null)
		{
			GameObject comicViewerPrefabAsset = Resources.Load("Prefab/ComicViewer") as GameObject;
			if(comicViewerPrefabAsset == null)
			{
				return null;
			}

			GameObject comicViewerPrefab = Instantiate(comicViewerPrefabAsset) as GameObject;
			if(comicViewerPrefab == null)
			{
				return null;
			}
			comicViewerPrefab.transform.parent = viewerParent;
			comicViewerPrefab.transform.localPosition = Vector3.zero;
			comicViewerPrefab.transform.localScale = Vector3.one;

			_comicViewerComponent = comicViewerPrefab.GetComponent<ComicViewerComponent>();
		}
		else
		{
			_comicViewerComponent.transform.parent = viewerParent;
			_comicViewerComponent.transform.localPosition = Vector3.zero;
			_comicViewerComponent.transform.localScale = Vector3.one;
		}

		return _comicViewerComponent;
	}

	/// <summary>
	/// A static cache with the same build steps: load, instantiate, parent to the UI anchor, then
	/// reset position and scale.
	/// </summary>
	public static PopupInspectComponent GetInspectComponent()
	{
		if (null != _popupInspectComponent)
		{
			return _popupInspectComponent;
		}

		GameObject popupInspectResourcePrefab = Resources.Load("Prefab/InspectPopup") as GameObject;
		if(popupInspectResourcePrefab == null)
		{
			return null;
		}

		GameObject popupInspectPrefab = Instantiate(popupInspectResourcePrefab) as GameObject;
		if(popupInspectPrefab == null)
		{
			return null;
		}
        popupInspectPrefab.transform.parent = PersistentScene.Static.UIAnchor.transform;
        popupInspectPrefab.transform.localPosition = Vector3.zero;
        popupInspectPrefab.transform.localScale = Vector3.one;
        _popupInspectComponent = popupInspectPrefab.GetComponent<PopupInspectComponent>();
		return _popupInspectComponent;
	}
	
	/// <summary>
	/// Parents the panel to the camera that renders the UI layer if NGUI finds one, otherwise to
	/// the UI anchor. The manager is looked up in the children, so it need not sit on the prefab
	/// root.
	/// </summary>
	public static JPBasicPopupPanelManager GetAnnounceManager()
	{
		if(null != _popupAnnounceManager)
		{
			return _popupAnnounceManager;
		}

		GameObject popupAnnouceResourcePrefab = Resources.Load("Prefab/JPBasicPopupPanel") as GameObject;
		if(popupAnnouceResourcePrefab == null)
		{
			return null;
		}

		GameObject popupAnnouncePrefab = Instantiate(popupAnnouceResourcePrefab) as GameObject;
		if(popupAnnouncePrefab == null)
		{
			return null;
		}

		Transform parentTransform = PersistentScene.Static.UIAnchor.transform;
		Camera camera = NGUITools.FindCameraForLayer(PersistentScene.Static.UILayer);
		if(camera != null)
		{
			parentTransform = camera.transform;
		}
		
		popupAnnouncePrefab.transform.parent = parentTransform;
		popupAnnouncePrefab.transform.localPosition = Vector3.zero;
		popupAnnouncePrefab.transform.localScale = Vector3.one;
		
		_popupAnnounceManager = popupAnnouncePrefab.GetComponentInChildren<JPBasicPopupPanelManager>();
		return _popupAnnounceManager;
	}
	
	/// <summary>
	/// Logs and does nothing when the announce manager cannot be built.
	/// </summary>
	public static void ShowAnnounce(JPBasicPopupPanelManager.UiType uiType, bool popup = false)
	{
		var announceManager = GetAnnounceManager();
		if(null == announceManager)
		{
			DebugWrapper.Log("ShowAnnouce is Null");
			return;
		}
		announceManager.ShowAnnounce(uiType, popup);
	}

	/// <summary>
	/// Same static lazy build pattern, used for the gacha probability popup prefab.
	/// </summary>
	public static PopupProbabilityComponent GetProbabiltyComponent()
	{
		if(null != _PopupProbabilityComponent)
		{
			return _PopupProbabilityComponent;
		}

		GameObject popupProbabilityResourcePrefab = Resources.Load("Prefab/GachaProbabilityPopup") as GameObject;
		if(popupProbabilityResourcePrefab == null)
		{
			return null;
		}

		GameObject popupProbabilityPrefab = Instantiate(popupProbabilityResourcePrefab) as GameObject;
		if(popupProbabilityPrefab == null)
		{
			return null;
		}

		popupProbabilityPrefab.transform.parent = PersistentScene.Static.UIAnchor.transform;
		popupProbabilityPrefab.transform.localPosition = Vector3.zero;
		popupProbabilityPrefab.transform.localScale = Vector3.one;
		
		_PopupProbabilityComponent = popupProbabilityPrefab.GetComponent<PopupProbabilityComponent>();
		
		return _PopupProbabilityComponent;
	}
#endregion ------------------------------------

#region ----------- Processing Android Button
	/// <summary>
	/// Handles one back press and stops after the first action taken. The press is ignored while
	/// the capture popup or loading panel shows. Otherwise the order is: tutorial prompts, then
	/// general, shop, card detail and announce popups, then the common prefab UI and the home login
	/// bonus. After those come cutscenes, menu popups and the option scene, then the scene's own
	/// handler, the previous scene, and finally the quit confirmation.
	/// </summary>
	public void OnPressAndroidBackButton()
	{
		const bool on = true;

		if (null == PersistentScene.Static)
		{
			return;
		}
		else if (PersistentScene.Static.ScreenCapturePanelComponent.IsPopupOn())
		{
			return;
		}
		else if (UIHelper.IsUiWidgetVisible(PersistentScene.Static.LoadingPanel))
		{
			return;
		}

		// With no tutorial processor both flags stay false and the tutorial block below is
		// skipped.
		bool processTutorialSkipPopup = false;
		bool processTutorialUpdate = false;

		if (null != PersistentScene.Static.TutorialProcessor)
		{
			processTutorialSkipPopup = (on == PersistentScene.Static.TutorialProcessor.IsInTutorial);
			processTutorialUpdate = ((on == PersistentScene.Static.TutorialProcessor.IsInOpeningTutorial)
				|| (on == PersistentScene.Static.TutorialProcessor.IsUpdateSpeaking));			
		}
		
		bool onGeneralPopup = null != PersistentScene.Static.GeneralPopupComponent && PersistentScene.Static.GeneralPopupComponent.IsPopupOn() == on;
		bool onShopPopup = null != PersistentScene.Static.ShopPopupComponent && PersistentScene.Static.ShopPopupComponent.IsPopupOn() == on;
		bool onCardDetailPopup = null != PersistentScene.Static.CardDetailComponent && PersistentScene.Static.CardDetailComponent.IsPopupOn() == on;
		bool onCommonUiManagerPopup = PersistentScene.Static.CommonPrefabUIManager.IsPopOn() && PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject != null;
		// Despite its name, this is true when navigation must wait: a scene move is running or
		// reserved, or the scene reports not ready or not visible.
		bool bIsReadyBack = PersistentScene.Static.SceneMoveManager.IsSceneMoving || PersistentScene.Static.SceneMoveManager.IsSceneMovingReserved || !IsSceneReady() || !IsSceneVisible();

		if (null != PersistentScene.Static.TutorialProcessor)
		{
			if (processTutorialSkipPopup)
			{
				var tutorialComponent = PersistentScene.Static.TutorialPanel.GetComponent<TutorialComponent>();
				var popupPanel = tutorialComponent != null ? tutorialComponent.PopupPanel : null;
				// Unity's bool conversion is false for a null or destroyed panel, and then the
				// generic skip popup opens.
				if (popupPanel)
				{
					// Back maps to the action of whichever tutorial panel is showing: cancel the
					// skip, confirm the skip, or confirm the start.
					if (tutorialComponent.IsShowingSkipPanel)
					{
						tutorialComponent.OnCancelSkipTutorial();
						return;
					}
					else if (tutorialComponent.IsShowingSkipConfirmedPanel)
					{
						tutorialComponent.OnSkipConfirmed();
						return;
					}
					else if (tutorialComponent.IsShowingStartPanel)
					{
						tutorialComponent.OnStartTutorialConfirmed();
						return;
					}
				}
				
				PersistentScene.Static.TutorialProcessor.ShowSkipTutorialPopup();
				return;
			}
			else if(processTutorialUpdate)
			{
				// During the opening tutorial or update speech, back only starts the game once the
				// asset patch is finished. Otherwise the press is swallowed.
				var updateScene = FindObjectOfType(typeof(UpdateScene)) as UpdateScene;
				if(updateScene && updateScene.IsAssetPatchFinished)
				{
					updateScene.OnPressStartButton();
				}
				return;
			}
		}

		if (onGeneralPopup)
		{
			PersistentScene.Static.GeneralPopupComponent.Close(false);
			return;
		}
		else if (onShopPopup)
		{
			PersistentScene.Static.ShopPopupComponent.Close();
			return;
		}
		else if (onCardDetailPopup)
		{
			// A full size card window closes first, and a second press closes the card detail
			// popup.
			if (PersistentScene.Static.CardDetailComponent.IsFullSizeWindow)
			{
				PersistentScene.Static.CardDetailComponent.CloseFullSizeWindow();
			}
			else
			{
				PersistentScene.Static.CardDetailComponent.Close();
			}
			return;
		}
		else if (GetAnnounceManager().IsShow())
		{
			// Calling GetAnnounceManager in the check above can build the announce prefab on the
			// first back press.
			GetAnnounceManager().OnClickExit();
			return;
		}

		if (onCommonUiManagerPopup)
		{
			PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject.OnClickBackButton();
			return;
		}
		else if(this is HomeScene)
		{
			// Only in HomeScene: a login bonus panel that is active in the hierarchy takes the
			// press.
			HomeScene thisHomeScene = this as HomeScene;
			if (null != thisHomeScene)
			{
				LoginBonusComponent loginBonus = thisHomeScene.GetLoginBonusComponent(true);
				if (null != loginBonus && loginBonus.RootPanel.gameObject.activeInHierarchy)
				{
					thisHomeScene.OnClickLoginBonusComponent();
					return;
				}
			}
		}

		// decide
		if (null != PersistentScene.Static.CutSceneProcessor && PersistentScene.Static.CutSceneProcessor.IsInProgress())
		{
			// While a cutscene runs, back either closes it if skippable or advances speech. The
			// press is consumed even when neither applies.
			if (PersistentScene.Static.CutSceneProcessor.IsSkipAble())
			{
				PersistentScene.Static.CutSceneProcessor.Close();
			}
			else if(PersistentScene.Static.CutSceneProcessor.IsSpeakProcessing())
			{
				PersistentScene.Static.CutSceneProcessor.ProcessSpeak();
			}

			return;
		}
		else if (bIsReadyBack == false)
		{
			// Searches the loaded scenes instead of using the BaseMenuTemplateComponent field, so
			// it finds the menu even when that field is unset.
			var baseMenuTemplate = FindObjectOfType(typeof(BaseMenuTemplateComponent)) as BaseMenuTemplateComponent;
			
			if (baseMenuTemplate)
			{
				if (baseMenuTemplate.IsCommunityShow())
				{
					baseMenuTemplate.CloseCommunity();
					return;
				}
				else if (baseMenuTemplate.IsPopupOn())
				{
					baseMenuTemplate.Close();
					return;
				}
			}
			
			// Any OptionScene found in the hierarchy takes the press through its voice download
			// cancel handler, and navigation below is not reached.
			var optionScene = FindObjectOfType(typeof(OptionScene)) as OptionScene;
			if (optionScene)
			{
				optionScene.OnClickCancelVoiceDownload();
				return;
			}
		}

		// going back command.
		if(bIsReadyBack)
		{
			return;
		}
		else if(ProcessAndroidBackButton())
		{
			// A derived scene's override gets first claim. If it declines, the scene goes back
			// when SceneMoveManager allows it, or else the quit confirmation is shown.
			return;
		}
		else if(PersistentScene.Static.SceneMoveManager.CheckSceneValidToBackByBackButton())
		{
			PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
		}
		else
		{
			PersistentScene.Static.ShowQuitConfirmPopup();
		}

		
	}

	/// <summary>
	/// 상속한 Scene에서 Back버튼 처리시 override해서 로직 추가.
	/// </summary>
	/// <returns>The Back Button press event is processed. If return true, other back button event on app will not be processed.</returns>
	protected virtual bool ProcessAndroidBackButton()
	{
		// Returning false lets the base navigation run. Overrides return true after handling the
		// press themselves.
		return false;
	}
#endregion
}
