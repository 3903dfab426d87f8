/*
 * Plays a full-screen trigger effect for a fixed time over the battle result screen. Process hides
 * the reward panels, resets the camera and loads an effect prefab named by the base name plus the
 * current localization suffix, waiting for the load callback. When loading or instantiation fails,
 * an empty GameObject stands in so timing and camera setup still run. The effect's ForceDuration
 * settings may replace Duration; after the timed loop the effect is hidden and music fades back,
 * and OnEnd resets the music volume again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Shared;
using Shared.DataClass;

public class TriggerEffectProcessor : BattleResultProcessor
{
	protected string EffectName = "FX/Rz_Awaken";
	
	public int EffectScale = 300;
	/// <summary>
	/// Seconds the effect is shown unless the effect component forces its own length.
	/// </summary>
	public float Duration = 5.5f;

	public int TimeToWaitMs = 0;

	public override IEnumerator Process()
	{
		// Without a result component there is nothing to draw on: UI input is re-enabled and
		// Process stops.
		if ( this.BattleResultComponent == null )
		{
			PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;

			yield break;
		}
		
		UIHelper.EnableGameObject(this.BattleResultComponent.BattleRewardPanel, false);
		UIHelper.EnableGameObject(this.BattleResultComponent.CardRewardPanel, false);
		UIHelper.EnableGameObject(this.BattleResultComponent.ItemRewardPanel, false);

		this.BattleResultComponent.ResetCamera();
		
		// Appends the suffix to the field, so the loaded name depends on the current localization
		// setting.
		EffectName += PersistentScene.Static.LocalizeOptionManager.GetCurrentLocalizeSuffix();
		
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
		// LoadFX reports through the callback, so the coroutine polls each frame until it has run.
		while (bLoadComplete == false)
		{
			yield return null;
		}

		GameObject effectObject = null;

		if ( effectResource != null )
		{
			effectObject = Object.Instantiate(effectResource) as GameObject;
		}

		if ( effectObject == null )
		{
			//없는 이펙트인 경우..
			effectObject = new GameObject("DummyCardGetEffect");
		}
		
		EffectTemplateComponent fxComponent = effectObject.GetComponent<EffectTemplateComponent>();
		// A forced length from the effect replaces Duration for this run.
		if(fxComponent != null && fxComponent.ForceDuration)
		{
			Duration = fxComponent.ForceDurationLength;
		}

		PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.0f, 0.5f);

		effectObject.transform.parent = this.BattleResultComponent.transform;
		effectObject.transform.localPosition = new Vector3(0, 0, -10);
		effectObject.transform.localScale = Vector3.one * EffectScale;
		effectObject.SetActive(true);

		// Enables the 2D and main cameras and hides the stat UI camera while the effect plays.
		UIHelper.EnableGameObject(this.BattleResultComponent.Camera2D, true);
		UIHelper.EnableGameObject(this.BattleResultComponent.Camera, true);
		UIHelper.EnableGameObject(this.BattleResultComponent.CameraForStatUi, false);

		this.BattleResultComponent.Pause = true;

		SoundHelper.SetVolume(effectObject, OptionScene.OptionData.SfxVolume);
		SoundHelper.Play(effectObject, 0.0f, false);
		
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(Duration);
		// Holds for Duration seconds, e.g. 5.5 by default.
		while ( timeManager.CheckProcessNotEnd() )
		{
			yield return null;
		}
		
		effectObject.SetActive(false);
		
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0.5f);
	}

	protected override void OnEnd()
	{
		// Resets the background music volume when the processor ends.
		PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(0);
	}

}
