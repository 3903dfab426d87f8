/*
 * Runs the area-clear sequence. It halts auto-progress, lowers the music, works out whether a next
 * zone can be offered and prepares the complete panel. The clear animation runs as a separate
 * coroutine alongside the panel sequence: either the level-up effect or the content popup, then
 * the clear voice, the face and the camera zoom. The experience, points and optional reward panels
 * then pop in one after another. The buttons fade in after that and become clickable only when the
 * fade ends. Scene.IsComplete is held false during the sequence and set true once the buttons are
 * shown, and again in OnEnd.
 */
using System.Collections;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class AdventureClearSpeakEndProcessor : AdventureProcessor
{
    public int ZoneNumber;
    public LevelUpInfo LevelUpInfo;

    private const int TimeToAlphaMs = 500;
    private const float StartScale = 1.5f;
    private const int PanelShowTimeMs = 500;
    public AdventureClearSpeakEndProcessor()
    {
        CanBeSkipped = false;
    }

    public override IEnumerator Process()
    {
        // A level-up counts only when the info exists and its level is above zero. A level of 0
        // skips the level-up effect and opens the content popup directly.
        var levelUpExist = LevelUpInfo != null && LevelUpInfo.Level > 0;

        Scene.IsComplete = false;

        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
        UIHelper.EnableGameObject(Scene.AdventureGameObjects.AutoMoveButton, false);
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);

        // 다음 지역 체크
        var nextZoneExist = false;

        // A next zone is offered only when this area is found, its parent middle zone is found,
        // and this area is not that middle zone's last zone.
        var areaInfo = PersistentScene.Static.SmallZoneDataManager.GetAreaData(ZoneNumber);
        if (areaInfo != null)
        {
            var middleZoneInfo = PersistentScene.Static.MiddleZoneDataManager.GetAreaData(areaInfo.ParentZoneNumber);
            if (middleZoneInfo != null && !middleZoneInfo.IsLastZone(ZoneNumber))
            {
                nextZoneExist = true;
            }
        }

        if (nextZoneExist)
        {
            // The next zone is taken to be the following number. For example, clearing zone 305
            // checks 306. The offer is withdrawn if 306 is missing or its limit level is above the
            // account level. A limit level of 0 or below means no limit.
            var smallZoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(ZoneNumber + 1);
            if (smallZoneData == null)
            {
                nextZoneExist = false;
            }
            else
            {
                if (smallZoneData.LimitLevel > 0)
                {
                    if (smallZoneData.LimitLevel > PersistentScene.Static.AccountInfo.Level)
                    {
                        nextZoneExist = false;
                    }
                }
            }
        }

        bool rewardPanelExist;
        bool showReviewPanel;
        // The scene reports back through the out flags. The reward flag decides the third panel
        // pop below, and the review flag opens the review popup at once.
        Scene.PrepareCompletePanel(nextZoneExist, out rewardPanelExist, out showReviewPanel);
        
        if (showReviewPanel)
        {
            Scene.ShowReviewRewardPopup(true);
        }

        // Both buttons stay unclickable until their fade-in below has finished.
        Scene.CompleteObjects.CompleteButton.SetButtonEnable(false);
        Scene.CompleteObjects.NextZoneButton.SetButtonEnable(false);

        SoundHelper.SetVolume(Scene.CompleteObjects.Panel, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(Scene.CompleteObjects.Panel, 0f);

        // This coroutine is not awaited, so the clear animation plays in parallel with the panel
        // pops that follow.
        StartCoroutine(ShowCompleteAnimCoroutine(levelUpExist, LevelUpInfo));
            
        Scene.PropContainer.RemoveInvisibleProp();
        Scene.BaseMenuTemplateComponent.SetUseBackButton(false);
        
        // A PanelShowTimeMs of 500 gives a 0.5-second pause before the first panel pops.
        yield return Wait(PanelShowTimeMs/1000f);

        // 패널 순차 팝
        yield return StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.ExpObject.RootPanel));
        yield return StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.PointObject.RootPanel));
        if (rewardPanelExist)
            yield return StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.RewardPanel));

        UIHelper.EnableGameObject(Scene.CompleteObjects.CompleteButton.ButtonEnable, true);
        UIHelper.EnableGameObject(Scene.CompleteObjects.NextZoneButton.ButtonEnable, true);
        // As in the next-zone check above, areaInfo may be null here.
        UIHelper.EnableGameObject(Scene.CompleteObjects.PlayAgainButton.ButtonEnable, areaInfo != null && areaInfo.IsPlayAgain());
        // Completion is flagged before the button fade starts, so the scene sees it while the
        // buttons are still fading.
        Scene.IsComplete = true;

        var buttonAlphaTimer = new ClientNormalTimeManager(TimeToAlphaMs);
        while (buttonAlphaTimer.CheckProcessNotEnd())
        {
            // The alpha is the elapsed share of TimeToAlphaMs. For example, 250 of 500 ms gives
            // 0.5.
            float alpha = buttonAlphaTimer.GetDeltaTimeMs(true) / (float)TimeToAlphaMs;
            UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.CompleteButton.ButtonEnable, alpha);
            UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.NextZoneButton.ButtonEnable, alpha);
            if (areaInfo != null && areaInfo.IsPlayAgain())
            {
                UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.PlayAgainButton.ButtonEnable, alpha);
            }

            yield return null;
        }

        // Full opacity is forced before the buttons are enabled, because the loop can end on a
        // frame whose alpha is below 1.
        UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.CompleteButton.ButtonEnable, 1f);
        UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.NextZoneButton.ButtonEnable, 1f);
        Scene.CompleteObjects.CompleteButton.SetButtonEnable(true);
        Scene.CompleteObjects.NextZoneButton.SetButtonEnable(true);
        if (areaInfo != null && areaInfo.IsPlayAgain())
        {
            UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.PlayAgainButton.ButtonEnable, 1f);
            Scene.CompleteObjects.PlayAgainButton.SetButtonEnable(true);
        }

        // Restores the background music that was lowered at the start of the sequence.
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1f);
    }

    /// <summary>
    /// Pops a panel in: it starts at 1.5 times the panel's current scale and shrinks back to that
    /// scale over TimeToAlphaMs.
    /// </summary>
    IEnumerator ShowPanelCoroutine(GameObject panelObject)
    {
        var startScale = panelObject.transform.localScale * StartScale;
        var endScale = panelObject.transform.localScale;

        panelObject.transform.localScale = startScale;

        UIHelper.EnableGameObject(panelObject, true);

        var timeManager = new ClientNormalTimeManager(TimeToAlphaMs);
        while (timeManager.CheckProcessNotEnd())
        {
            var ratio = timeManager.GetDeltaTimeRatio();
            // -r*r + 2r is an ease-out curve, so a ratio of 0.5 is already 0.75 of the way and the
            // shrink slows near the end. The assignment after the loop snaps to the exact scale.
            panelObject.transform.localScale = Vector3.Lerp(startScale, endScale, -ratio * ratio + 2 * ratio);
            yield return null;
        }

        panelObject.transform.localScale = endScale;
    }

    /// <summary>
    /// With a level-up and a player present, this waits for the level-up effect, whose popup click
    /// is routed to the content popup. Otherwise it opens the content popup directly. Either way it
    /// then plays a random clear voice, sets the portrait face to match that voice, starts the
    /// clear animation and zooms the camera in.
    /// </summary>
    IEnumerator ShowCompleteAnimCoroutine(bool levelUpExist, LevelUpInfo levelUpInfo)
    {
        if (levelUpExist && Scene.PlayerComponent != null)
        {
            // 레벨 증가시 연출 적용 체크!
            yield return StartCoroutine(new AdventureLevelUpEffectProcessor
            {
                Scene = Scene,
                PlayerComponent = Scene.PlayerComponent,
                CanBeSkipped = false,
                LevelUpInfo = levelUpInfo,
                OnClickLevelUpPopup = PersistentScene.Static.AdventureContext.ShowContentPopup
            }.Process());
        }
        else
        {
            PersistentScene.Static.AdventureContext.ShowContentPopup(true);
        }

        var voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.StageClear);
        Scene.SetSpinePortraitFace(AvatarAdventureEventType.Clear, voiceIndex);
        Scene.ResetFaceRandomIndexContext();

        DebugWrapper.Log("FACE CALL BY [Complete Voice]");
        if (Scene.PlayerComponent != null)
        {
            Scene.PlayerComponent.IsAdventureEnd = true;
            Scene.PlayerComponent.PlayAnimation("Clear", 0.2f);
        }
        Scene.ZoomInCamera(true);
    }

    /// <summary>
    /// Keeps the flag that Process clears at its start from staying false once the processor ends.
    /// </summary>
    protected override void OnEnd()
    {
        Scene.IsComplete = true;
    }
}
