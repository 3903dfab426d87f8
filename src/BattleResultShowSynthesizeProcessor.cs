/*
 * Plays a card synthesis result by taking an "after" and a "before" card info from the result
 * queue and loading the synthesis effect through FXLoader, waiting frame by frame for its
 * callback. Timings, anchor positions, alpha curves and a sound come from the effect's
 * FxCardGetComponent when it has one; otherwise the defaults in the fields stay. Both cards are
 * built as small images under their positions, the UI is locked and the music is lowered. A timed
 * loop then fades the two positions by their curves, after which the sequence waits for Pause to
 * be cleared from outside and hides everything. OnEnd unloads the same effect, turns off the
 * camera, clears the UI lock and restores the music at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a synthesis: the "before" and "after" cards fade according to the effect's curves, then
/// the sequence waits until Pause is cleared.
/// </summary>
public class BattleResultShowSynthesizeProcessor : BattleResultProcessor
{
	/// <summary>
	/// Process loads this name and OnEnd unloads it, so both calls use the same effect.
	/// </summary>
	protected string EffectName = "FX/Rz_CardMaking_Qrare";
	public int EffectScale = 300;

	/// <summary>
	/// Only this duration is replaced by the effect's EffectDuration;
	/// TimeFromCardOnToCardChangeSecond keeps its 2.5 second default, because nothing here reads it
	/// from the effect.
	/// </summary>
	protected float TimeToFirstEffectSecond = 3.0f;
	protected float TimeFromCardOnToCardChangeSecond = 2.5f;
	/// <summary>
	/// Both cards are built at this uniform scale, so at 1.0 they keep the prefab size.
	/// </summary>
	protected float CardSize = 1.0f;
	
	public int PostLevel = 1;

	/// <summary>
	/// Starts as the result component's CardPositionPanel object and is replaced by the effect's
	/// CardImagePanel when the component exists.
	/// </summary>
	protected GameObject PrevCardPosition;
	protected GameObject NewCardPosition;

	protected AnimationCurve NewCardCurve;

	protected AudioSource CompleteSound;

	/// <summary>
	/// When this stays null, the "before" position's alpha is never changed and that card stays as
	/// built.
	/// </summary>
	protected AnimationCurve PrevCardCurve;

	public override IEnumerator Process()
	{
		// The "after" info is popped before the "before" info, so the queue must hold them in that
		// order.
		Shared.DataClass.UserCardInfo postCardInfo = this.BattleResultComponent.ResultUserCardInfoPop();
		Shared.DataClass.UserCardInfo prevCardInfo = this.BattleResultComponent.ResultUserCardInfoPop();
		// If either pop is null, the other one has already been taken from the queue.
		if (prevCardInfo == null || postCardInfo == null)
        {
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}
		
		GameObject effectResource = null;
		bool bLoadComplete = false;
		FXLoader.LoadFX(
			EffectName,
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
		// The flag is set inside the loader callback, so the coroutine waits here until FXLoader
		// reports either a resource or an error.
		while (bLoadComplete == false)
		{
			yield return null;
		}
		
		if ( true == (effectResource == null) )
		{
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}

		// The cast with "as" yields null for a non-GameObject result, which the next check turns
		// into an early exit.
		GameObject cardGetEffect = Object.Instantiate(effectResource) as GameObject;
		if ( cardGetEffect == null ) {
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}

		// The default position is read before the effect component overrides it, so
		// CardPositionPanel must not be null.
		PrevCardPosition = this.BattleResultComponent.CardPositionPanel.gameObject;
		FxCardGetComponent fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
		if(fxComponent != null)
		{
			PrevCardPosition = fxComponent.CardImagePanel.gameObject;

			TimeToFirstEffectSecond = fxComponent.EffectDuration;
			NewCardPosition = fxComponent.NewCardPosition;
			NewCardCurve = fxComponent.NewCardAlphaCurve;
			CompleteSound = fxComponent.CompleteSound;
			PrevCardCurve = fxComponent.PrevCardAlphaCurve;
		}

		// Leaving here skips the UiDisabledMode reset used in the other early exits.
		if (PrevCardPosition == null)
		{
			yield break;
		}

		if ( NewCardPosition == null )
		{
			// With this fallback both cards hang under one object, so when both curves exist the
			// NewCardCurve alpha is written last and wins each frame.
			NewCardPosition = PrevCardPosition.gameObject;
		}

		// Music drops to 0.2 over 0.5 seconds and is faded back over 1 second once the timed loop
		// ends.
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);

		// The effect is parented to the result component, placed at z = -10 and scaled by
		// EffectScale, so the default gives a scale of 300 on each axis.
		cardGetEffect.transform.parent = this.BattleResultComponent.transform;
		cardGetEffect.transform.localPosition = new Vector3(0, 0, -10);
		cardGetEffect.transform.localScale = Vector3.one * EffectScale;
		cardGetEffect.SetActive(true);

		// These anchors stay hidden for the whole sequence and are shown again only after Pause is
		// cleared.
		foreach(UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, false);
		}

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
		// The stat camera is turned off, and Use3DStatUi(false) is called on both card templates.
		UIHelper.EnableGameObject(this.BattleResultComponent.CameraForStatUi, false);

		GameObject prevCardGameObject = null;
		GameObject postCardGameObject = null;
		
		CardTemplateComponent targetCardTemplate = null;

		// Each card looks up its own card data by its own card number, so the "before" and "after"
		// cards may show different cards.
		Shared.DataClass.CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(prevCardInfo.CardNumber);
		{
			BuildCardInfo buildCardInfo = new BuildCardInfo(prevCardInfo, cardData, Vector3.one * CardSize, PrevCardPosition.transform);
			prevCardGameObject = PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
		}
		
		UIHelper.ChangeLayerRecursive(prevCardGameObject, PrevCardPosition.layer);
		{
			CardTemplateComponent changedCardTemplate = prevCardGameObject.GetComponent<CardTemplateComponent>();
			if ( changedCardTemplate )
			{
				changedCardTemplate.Use3DStatUi(false);
			}
		}
		UIHelper.EnableGameObject(prevCardGameObject, true);

		Shared.DataClass.CardData postCardData = PersistentScene.Static.CardDataManager.GetCardData(postCardInfo.CardNumber);
		{
			BuildCardInfo buildCardInfo = new BuildCardInfo(postCardInfo, postCardData, Vector3.one * CardSize, NewCardPosition.transform);
			// The "after" card shows its boost value with a flash.
			buildCardInfo.BoostValueShowType = BoostValueShowType.Flash;
			postCardGameObject = PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
		}
		
		UIHelper.ChangeLayerRecursive(postCardGameObject, NewCardPosition.layer);
		{
			CardTemplateComponent changedCardTemplate = postCardGameObject.GetComponent<CardTemplateComponent>();
			if ( changedCardTemplate )
			{
				// Only an "after" card with a template component gets its rare effect toggled in
				// the loop.
				targetCardTemplate = changedCardTemplate;
				changedCardTemplate.Use3DStatUi(false);
			}
		}
		UIHelper.EnableGameObject(postCardGameObject, true);

		UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, true);

		// Set before the effect plays; the wait after the timed loop holds here until other code
		// clears it.
		this.BattleResultComponent.Pause = true;

		SoundHelper.SetVolume(cardGetEffect, OptionScene.OptionData.SfxVolume);
		SoundHelper.Play(cardGetEffect, 0.0f, false);

		// The loop's length comes from this timer: 3 seconds by default, or the effect's
		// EffectDuration.
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(TimeToFirstEffectSecond);
		// Both card timers use the same duration; prevCardTimeManager is never checked.
		ClientNormalTimeManager prevCardTimeManager = new ClientNormalTimeManager(TimeFromCardOnToCardChangeSecond);
		ClientNormalTimeManager postCardTimeManager = new ClientNormalTimeManager(TimeFromCardOnToCardChangeSecond);
		
		bool changeIllustStarted = false;

		bool started = false;
		while ( timeManager.CheckProcessNotEnd() )
		{
			if ( false == started )
			{
				started = true;

				if ( this.BattleResultComponent.FirstFrameFunc != null )
				{
					this.BattleResultComponent.FirstFrameFunc.Invoke();
				}

				UIHelper.EnableGameObject(postCardGameObject, true);
			}
			
			if ( postCardTimeManager.CheckProcessNotEnd() == false && changeIllustStarted == false )
			{
				changeIllustStarted = true;
			}

			if( PrevCardCurve != null )
			{
				// Both curves are evaluated at the elapsed time of the whole effect, not of the
				// card timers.
				float alphaValue = Mathf.Clamp01(PrevCardCurve.Evaluate(timeManager.GetDeltaTime(true)));
				SetAlpha(PrevCardPosition, alphaValue);
			}
			
			if( NewCardCurve != null )
			{
				// Curve values are clamped to the 0 to 1 range, so a curve value of 1.4 gives
				// alpha 1.0 and -0.2 gives alpha 0.
				float alphaValue = Mathf.Clamp01(NewCardCurve.Evaluate(timeManager.GetDeltaTime(true)));
				SetAlpha(NewCardPosition, alphaValue);
				
				if(targetCardTemplate != null)
				{
					// The rare effect is hidden while the new card is nearly transparent, below an
					// alpha of 0.05.
					bool showFx = alphaValue >= 0.05f;
					UIHelper.EnableGameObject(targetCardTemplate.QRareFx, showFx);
				}
			}

			yield return null;
		}

		// The card image is hidden before the wait for Pause and again after it.
		UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.0f);
		while ( this.BattleResultComponent.Pause )
		{
			yield return null;
		}
		
		// Both card objects are only disabled here; OnEnd does not touch them.
		UIHelper.EnableGameObject(prevCardGameObject, false);
		UIHelper.EnableGameObject(postCardGameObject, false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardImageObject, false);

		cardGetEffect.SetActive(false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, false);

		if ( dressRoomCameraComponent != null )
		{
			dressRoomCameraComponent.ResetCamera();
		}

		// This covers a timed loop of zero frames, so FirstFrameFunc is still called once per run.
		if ( started == false && this.BattleResultComponent.FirstFrameFunc != null )
		{
			this.BattleResultComponent.FirstFrameFunc.Invoke();
		}

		foreach(UIAnchor uiAnchor in this.BattleResultComponent.DisabledUiAnchorList)
		{
			UIHelper.EnableGameObject(uiAnchor, true);
		}
	}

	protected override void OnEnd()
	{
		// The camera and UI lock are reset here as well, which also covers runs that left Process
		// early.
		FXLoader.UnloadFX(EffectName);
		UIHelper.EnableGameObject(this.BattleResultComponent.Camera, false);
		
		PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
		// A zero-length fade puts the music straight back to its original volume.
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0);
	}
}
