/*
 * Plays the stage-clear result sequence as a coroutine. It first blocks auto progress and the back
 * button, lowers the BGM, and starts the level-up and clear animation without waiting for it. It
 * then pops in the experience, point and reward panels one after another, showing each only if
 * PrepareCompletePanel reported it. Finally it fades in the complete button, enables it and brings
 * the BGM back.
 */
using System.Collections;
using UnityEngine;

public class DimensionClearSpeakEndProcessor : CoroutineProcessor
{
    private const int TimeToAlphaMs = 500;
    private const float StartScale = 1.5f;
    private const int PanelShowTimeMs = 500;

    public DimensionScene Scene;
    public int ZoneNumber;
    public bool LevelUpExist;

    public DimensionClearSpeakEndProcessor(DimensionScene scene)
    {
        Scene = scene;
    }

    public override IEnumerator Process()
    {
        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
        UIHelper.EnableGameObject(Scene.UiObjects.AutoButton, false);
        // BGM 볼륨 감소
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);

        // PrepareCompletePanel decides which of the three result panels have content, and these
        // flags gate the pop-ins below.
        bool rewardExists, expExists, pointExists;
        Scene.PrepareCompletePanel(out rewardExists, out expExists, out pointExists);

        Scene.CompleteObjects.CompleteButton.SetButtonEnable(false);
        Scene.CompleteObjects.NextZoneButton.SetButtonEnable(false);

        SoundHelper.SetVolume(Scene.CompleteObjects.Panel, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(Scene.CompleteObjects.Panel);
        // This is started without a yield, so the animation runs alongside the panel pop-ins
        // instead of delaying them.
        MonoBehaviour.StartCoroutine(Scene.PlayLevelUpAndClearAnimation());
        Scene.BaseMenuTemplateComponent.SetUseBackButton(false);

        yield return Wait(0.5f);
        if (expExists)
        {
            // Each pop-in is yielded, so the panels appear strictly in exp, point, reward order.
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.ExpObject.RootPanel));
        }
        if (pointExists)
        {
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.PointObject.RootPanel));
        }
        if (rewardExists)
        {
            yield return MonoBehaviour.StartCoroutine(ShowPanelCoroutine(Scene.CompleteObjects.RewardPanel));
        }
        UIHelper.EnableGameObject(Scene.CompleteObjects.CompleteButton.ButtonEnable, true);
        UIHelper.EnableGameObject(Scene.CompleteObjects.NextZoneButton.ButtonEnable, false);
        UIHelper.EnableGameObject(Scene.CompleteObjects.PlayAgainButton.ButtonEnable, false);

        ClientNormalTimeManager buttonAlphaTimer = new ClientNormalTimeManager(TimeToAlphaMs);
        while (buttonAlphaTimer.CheckProcessNotEnd())
        {
            // Alpha rises linearly with elapsed time, so 250 ms in gives 250 / 500 = 0.5.
            float alpha = buttonAlphaTimer.GetDeltaTimeMs(true) / (float)TimeToAlphaMs;
            UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.CompleteButton.ButtonEnable, alpha);
            yield return null;
        }
        // The loop can end one frame short of full alpha, so alpha is set to exactly 1 before the
        // button accepts input.
        UIHelper.SetUiWidgetAlpha(Scene.CompleteObjects.CompleteButton.ButtonEnable, 1);
        Scene.CompleteObjects.CompleteButton.SetButtonEnable(true);

        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1);
    }

    IEnumerator ShowPanelCoroutine(GameObject panelObject)
    {
        // The panel's current scale is the target, and the panel starts 1.5 times larger and
        // shrinks to it.
        Vector3 startScale = panelObject.transform.localScale * StartScale;
        Vector3 endScale = panelObject.transform.localScale;
        panelObject.transform.localScale = startScale;
        UIHelper.EnableGameObject(panelObject, true);

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(PanelShowTimeMs);
        while (timeManager.CheckProcessNotEnd())
        {
            float ratio = timeManager.GetDeltaTimeRatio();
            // -r*r + 2r is an ease-out curve: at r = 0.5 the lerp is 0.75 of the way, so the scale
            // is 1.125 times the target.
            panelObject.transform.localScale = Vector3.Lerp(startScale, endScale, -ratio * ratio + 2 * ratio);
            yield return null;
        }
        panelObject.transform.localScale = endScale;
    }
}
