/*
 * Plays the level-up effect on the player. It loads the effect prefab, attaches an instance to the
 * player, and plays the level-up animation, its sound and a level-up voice with a matching
 * portrait face. The coroutine waits for the load callback, then waits until the show time elapses
 * or the animation stops, then fades the effect out and destroys it. When the level-up carries
 * reward cards or items, it pauses auto-progress and opens the account level reward popup, whose
 * close action opens the level-up content announce popup. OnEnd restores the music volume.
 */
using System;
using System.Collections;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class AdventureLevelUpEffectProcessor : AdventureProcessor
{
    public AdventurePlayerComponent PlayerComponent;
    public LevelUpInfo LevelUpInfo;
    public Action<bool> OnClickLevelUpPopup;

    private const string EffectName = "FX/Rz_LVup";
    private const string AnimationName = "LevelUp";
    private const int FadeOutTimeMs = 200;

    /// <summary>
    /// The minimum show time in ms. It is raised to the animation clip length when the clip is
    /// longer.
    /// </summary>
    private int _showTimeMs = 3000;

    public override IEnumerator Process()
    {
        if (PlayerComponent == null)
            yield break;

        GameObject effectPrefabObject = null;
        bool bLoadComplete = false;

        FXLoader.LoadFX(EffectName,
                        (fxResource, e) =>
        {
            if (string.IsNullOrEmpty(e) == false)
                DebugWrapper.LogError(e);

            effectPrefabObject = fxResource;
            bLoadComplete = true;
        });

        // Polls each frame until the loader's callback has run. A load error is only logged.
        while (bLoadComplete == false)
            yield return null;

        // A failed load or instantiation ends the coroutine before any camera, sound or voice
        // change.
        var effectObject = Instantiate(effectPrefabObject) as GameObject;
        if (effectObject == null)
            yield break;

        Scene.ZoomInCamera(true);

        var effScale = effectObject.transform.localScale;
        effectObject.transform.parent = PlayerComponent.transform;
        effectObject.transform.position = PlayerComponent.transform.position;
        effectObject.transform.position += (Vector3.up * 0.24f * 0.5f);
        // Dividing by the player's x scale keeps the effect's own size after parenting. For
        // example, a player at scale 2 halves the effect's local scale.
        effectObject.transform.localScale = effScale / PlayerComponent.transform.localScale.x;
        UIHelper.ChangeLayerRecursive(effectObject, PersistentScene.Static.CharacterUILayer);

        var animationLength = 0;
        PlayerComponent.PlayAnimation(AnimationName, 0.2f);
        if (PlayerComponent.animation != null &&
            PlayerComponent.animation.clip != null)
        {
            animationLength = (int)(PlayerComponent.animation.clip.length * 1000);
        }
        // For example, a 3.5 s clip gives 3500 ms and extends the wait, while a 2 s clip leaves
        // 3000 ms.
        _showTimeMs = Math.Max(_showTimeMs, animationLength);

        // set sfx
        var sfx = effectObject.GetComponent<AudioSource>();
        SoundHelper.SetVolume(sfx, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(sfx, 0f);

        // 음성 설정
        var voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.LevelUp);
        Scene.SetSpinePortraitFace(AvatarAdventureEventType.LevelUp, voiceIndex);
        DebugWrapper.Log("FACE CALL BY [Level up voice]");

        var timer = new ClientNormalTimeManager(_showTimeMs);
        // Stops at whichever comes first: the show time elapsing or the level-up animation no
        // longer playing.
        while (timer.CheckProcessNotEnd() && PlayerComponent.IsPlaying(AnimationName))
        {
            yield return null;
        }
        
        var fadeTimer = new ClientNormalTimeManager(FadeOutTimeMs);
        while (fadeTimer.CheckProcessNotEnd())
        {
            // The alpha counts down from FadeOutTimeMs. For example, 50 ms in gives 150 of 200.
            SetAlpha(effectObject, FadeOutTimeMs - fadeTimer.GetDeltaTimeMs(true), FadeOutTimeMs);
            yield return null;
        }

        Destroy(effectObject);
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1f);
        Scene.ZoomOutCamera(true);

        if (LevelUpInfo != null )
        {
            if (LevelUpInfo.UserRewardInfo != null )
            {
                // The reward popup opens only with at least one card or item; a null array counts
                // as empty.
                if ((LevelUpInfo.UserRewardInfo.AddedCardInfos != null && LevelUpInfo.UserRewardInfo.AddedCardInfos.Length > 0) ||
                    (LevelUpInfo.UserRewardInfo.AddedItemDatas != null && LevelUpInfo.UserRewardInfo.AddedItemDatas.Length > 0))
                {
                    // Auto-progress is paused before the reward popup opens.
                    PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
                    PersistentScene.Static.ShowAccountLevelRewardPopup(LevelUpInfo.Level, LevelUpInfo.UserRewardInfo,
                        () => PersistentScene.Static.AdventureContext.ShowLevelUpContentAnnouncePopup(true));
                }
            }
        }
    }

    /// <summary>
    /// Restores the music volume when the processor ends, then runs the base end handling.
    /// </summary>
    protected override void OnEnd()
    {
        PersistentScene.Static.AudioManager.FadeRestoreBgmVolumeToOriginal(0.5f);
        base.OnEnd();
    }
}
