/*
 * Plays the card evolve or level-up result effect for the next card popped from the battle result
 * component, then restores the screen. Process loads an effect prefab by name and waits for the
 * load callback, then instantiates it and takes timings, gauge and card position from its
 * FxCardGetComponent when present. It builds the before-state card image, plus a hidden
 * after-state card for an illustration change, and runs a timed loop that shows, cross-fades and
 * sounds them and starts the gauge. It then waits for Pause to be cleared, tears the scene down
 * and may show a popup; OnEnd unloads the effect and resets camera, UI and music.
 */
using UnityEngine;
using System.Collections;

public class BattleResultShowEvolveProcessor : BattleResultProcessor
{
	/// <summary>
	/// Empty until Process picks a name; OnEnd unloads by this field, so it must still hold the
	/// name that was loaded.
	/// </summary>
	protected string CardGetEffectName = string.Empty;
	protected string CardEvolveEffectName = "FX/Rz_CardEvolve";
	protected string CardEvolveCompleteEffectName = "FX/Rz_CardEvolveC";
	public int EffectScale = 300;

	protected float TimeToFirstEffectSecond = 3.0f;
	protected float TimeFromCardOnToCardChangeSecond = 2.5f;
	protected float CardSize = 1.0f;
	
	/// <summary>
	/// Level written into the popped card info after the before-state image has been built from a
	/// clone.
	/// </summary>
	public int PostLevel = 1;
	
	public bool IllustChange;
	
	public float StartGaugeValue;
	public float FinalGaugeValue;
	/// <summary>
	/// Stays 0 unless the effect component supplies it, so without one the gauge step runs on the
	/// first loop frame.
	/// </summary>
	protected float TimeToStartGaugeAnimation;
	
	protected GameObject NewCardPosition;
	protected AnimationCurve NewCardCurve;
	
	protected AudioSource CompleteSound;
	
	public override IEnumerator Process()
	{
		Shared.DataClass.UserCardInfo userCardInfo = this.BattleResultComponent.ResultUserCardInfoPop();

		// Nothing left to show: UI input is re-enabled before leaving.
		if ( userCardInfo == null ) {
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}

		CardGetEffectName = IllustChange ? CardEvolveCompleteEffectName : CardEvolveEffectName;

		// The shared card info is advanced here; the before-state image is built from a clone with
		// EvolveCount lowered again, e.g. 2 becomes 3 here and the clone shows 2.
		if ( IllustChange ) {
			userCardInfo.EvolveCount++;
			userCardInfo.SelectedEvolveOffset = 0;
		}

		GameObject effectResource = null;
		bool bLoadComplete = false;
		FXLoader.LoadFX(
			CardGetEffectName,
			delegate(GameObject fxResource, string e)
			{
				if (string.IsNullOrEmpty(e) == false)
				{
					DebugWrapper.LogError(e);
				}

				effectResource = fxResource;
				bLoadComplete = true;
			}
			);
		// LoadFX reports through the callback, so the coroutine polls a frame at a time until it
		// has run.
		while (bLoadComplete == false)
		{
			yield return null;
		}

		if ( true == (effectResource == null) )
		{
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}

		GameObject cardGetEffect = Object.Instantiate(effectResource) as GameObject;
		if ( cardGetEffect == null ) {
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}

		UIPanel cardPositionPanel = this.BattleResultComponent.CardPositionPanel;
		FxCardGetComponent fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
		// Effect-supplied values replace the field defaults; with no component the loop lasts 3.0
		// seconds and the completion sound is due at 2.5 seconds.
		if(fxComponent != null)
		{
			cardPositionPanel = fxComponent.CardImagePanel;
			TimeToFirstEffectSecond = fxComponent.EffectDuration;
			fxComponent.Gauge.sliderValue = StartGaugeValue;
			fxComponent.FinalGaugeValue = FinalGaugeValue;
			TimeToStartGaugeAnimation = fxComponent.GaugeAnimationStartTime;
			TimeFromCardOnToCardChangeSecond = fxComponent.TimeToChangeIllustAfterCardLoad;
			NewCardPosition = fxComponent.NewCardPosition;
			NewCardCurve = fxComponent.NewCardAlphaCurve;
			CompleteSound = fxComponent.CompleteSound;
		}

		if (cardPositionPanel == null)
		{
			yield break;
		}

		// Falls back to the card panel so the new card and its alpha fade always have a parent.
		if ( NewCardPosition == null )
		{
			NewCardPosition = cardPositionPanel.gameObject;
		}

		PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);

		// Parented under the result component at z -10 and scaled by EffectScale, e.g. 300 times.
		cardGetEffect.transform.parent = this.BattleResultComponent.transform;
		cardGetEffect.transform.localPosition = new Vector3(0, 0, -10);
		cardGetEffect.transform.localScale = Vector3.one * EffectScale;
		cardGetEffect.SetActive(true);

		foreach(UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, false);
		}

		// Set here and cleared in OnEnd.
		PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;

		DressRoomCameraComponent dressRoomCameraComponent = cardGetEffect.GetComponentInChildren<DressRoomCameraComponent>();

		if ( dressRoomCameraComponent != null )
		{
			dressRoomCameraComponent.Camera = this.BattleResultComponent.Camera;
			dressRoomCameraComponent.SetCamera(0);
			UIHelper.EnableGameObject(this.BattleResultComponent.Camera, true);
		}

		UIHelper.EnableGameObject(this.BattleResultComponent.CardRolePanel, false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, true);

		GameObject changedCard = null;
		
		Shared.DataClass.CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
		
		if ( IllustChange )
		{
			Shared.DataClass.UserCardInfo prevUserCardInfo = userCardInfo.GetClone();
			// Before-state image: the clone's EvolveCount is stepped back to the value it had
			// before this Process call raised it.
			prevUserCardInfo.EvolveCount--;

			this.BattleResultComponent.BuildCardImage(prevUserCardInfo, cardData, cardPositionPanel.transform, Vector3.one * CardSize, BoostValueShowType.None);

			// Set only after the before-state image is built, so the new card shows the post
			// level.
			userCardInfo.Level = PostLevel;

			if ( cardData != null )
			{
				BuildCardInfo buildCardInfo = new BuildCardInfo(userCardInfo, cardData, Vector3.one * CardSize, NewCardPosition.transform);
				changedCard = PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
				
				// Takes the layer of NewCardPosition so it renders with that target.
				UIHelper.ChangeLayerRecursive(changedCard, NewCardPosition.layer);
				
				CardTemplateComponent changedCardTemplate = changedCard.GetComponent<CardTemplateComponent>();
				if ( changedCardTemplate )
				{
					changedCardTemplate.Use3DStatUi(false);
				}

				// Built hidden; it is shown on the first loop frame.
				UIHelper.EnableGameObject(changedCard, false);
			}
		}
		else
		{
			Shared.DataClass.UserCardInfo prevUserCardInfo = userCardInfo.GetClone();
			
			this.BattleResultComponent.BuildCardImage(prevUserCardInfo, cardData, cardPositionPanel.transform, Vector3.one * CardSize, BoostValueShowType.None);
			userCardInfo.Level = PostLevel;
		}

		CardTemplateComponent cardComp = this.BattleResultComponent.CardImageObject.GetComponent<CardTemplateComponent>();
		if (cardComp != null)
		{
			cardComp.Use3DStatUi(false);
		}

		UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, true);

		// The wait after the timed loop lasts until other code clears this flag.
		this.BattleResultComponent.Pause = true;

		SoundHelper.SetVolume(cardGetEffect, OptionScene.OptionData.SfxVolume);
		SoundHelper.Play(cardGetEffect, 0.0f, false);

		// All three timers start together: the first bounds the loop, the second starts the gauge,
		// the third triggers the completion sound.
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(TimeToFirstEffectSecond);
		ClientNormalTimeManager gaugeTimeManager = new ClientNormalTimeManager(TimeToStartGaugeAnimation);
		ClientNormalTimeManager firstEffectTimeManager = new ClientNormalTimeManager(TimeFromCardOnToCardChangeSecond);
		
		bool changeIllustStarted = false;
		bool gaugeStarted = false;
		
		bool started = false;
		while ( timeManager.CheckProcessNotEnd() )
		{
			// First-frame work runs once: FirstFrameFunc and showing the new card.
			if ( false == started )
			{
				started = true;

				if ( this.BattleResultComponent.FirstFrameFunc != null )
				{
					this.BattleResultComponent.FirstFrameFunc.Invoke();
				}

				UIHelper.EnableGameObject(changedCard, true);
			}

			if ( IllustChange )
			{
				// Completion sound plays once, when the third timer reports done; this flag also
				// gates the popup at the end.
				if ( firstEffectTimeManager.CheckProcessNotEnd() == false && changeIllustStarted == false )
				{
					changeIllustStarted = true;

					SoundHelper.SetVolume(CompleteSound, OptionScene.OptionData.SfxVolume);
					SoundHelper.Play(CompleteSound, 0.0f, false);
				}

				if( NewCardCurve != null )
				{
					// Cross-fade: a curve value of 0.3 gives the old card alpha 0.7 and the new
					// card 0.3; values above 1 are clamped, hiding the old card fully.
					float alphaValue = Mathf.Clamp01(NewCardCurve.Evaluate(timeManager.GetDeltaTime(true)));
					SetAlpha(this.BattleResultComponent.CardImageObject, 1.0f - alphaValue);
					SetAlpha(NewCardPosition, alphaValue);
				}
			}

			// Runs once: starts the effect gauge and, for level changes, the stat count-up to the
			// updated card info.
			if(gaugeStarted == false && gaugeTimeManager.CheckProcessNotEnd() == false)
			{
				if(fxComponent != null)
				{
					fxComponent.StartGauge();
				}

				if ( IllustChange == false && cardComp != null )
				{
					// Stat counting runs only for level changes, and only when the card has a
					// template component.
					cardComp.StartStatValueChange(userCardInfo, 1.2f);
				}

				gaugeStarted = true;
			}

			yield return null;
		}
		
		if ( IllustChange )
		{
			UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);
		}

		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.0f);

		while ( this.BattleResultComponent.Pause )
		{
			yield return null;
		}
		
		UIHelper.EnableGameObject(changedCard, false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);

		cardGetEffect.SetActive(false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, false);

		if ( dressRoomCameraComponent != null )
		{
			dressRoomCameraComponent.ResetCamera();
		}

		// If the loop never ran a frame, FirstFrameFunc is still invoked once here.
		if ( started == false && this.BattleResultComponent.FirstFrameFunc != null )
		{
			this.BattleResultComponent.FirstFrameFunc.Invoke();
		}

		foreach(UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, true);
		}

		// Shown only when the completion step was reached and the card allows the special view;
		// holo takes priority over animation, and with neither the key stays NONE.
		if(userCardInfo.CheckSpeicialViewAllowed(cardData) && changeIllustStarted == true)
		{
			bool isHolo = CardDetailPopupComponent.Have3DResources(cardData, Shared.DataClass.CardEvolutionLevel.Chaos);
			bool isAnim = CardDetailPopupComponent.HaveSpineResources(cardData.ImageIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));

			Shared.ClientTextKey.MessageKey messageKey = Shared.ClientTextKey.MessageKey.NONE;

			if ( isHolo  )
			{
				messageKey = Shared.ClientTextKey.MessageKey.CARD_EVOLVE_POPUP_HOLO_ENABLE;
			}
			else if ( isAnim )
			{
				messageKey = Shared.ClientTextKey.MessageKey.CARD_EVOLVE_POPUP_ANIM_ENABLE;
			}

			string message = UtilityLocalize.GetClientTextMessage(messageKey, "value", cardData.GetFullName());
			
			PersistentScene.Static.ShowGeneralPopup(message);
		}
	}

	protected override void OnEnd()
	{
		// Unloads by the name chosen in Process; also hides the camera, clears UiDisabledMode and
		// resets the music volume.
		FXLoader.UnloadFX(CardGetEffectName);
		UIHelper.EnableGameObject(this.BattleResultComponent.Camera, false);
		
		PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0);
	}
}
