/*
 * Shows the opening banner with the map name. The panel fades in over one second with its sound
 * and holds for 1.5 seconds. A 100 ms alpha step then runs, and OnEnd hides the panel. A stop
 * request cuts the fade-in and the hold short, but not the last step.
 */
using System.Collections;
using UnityEngine;
using Shared;

public class AdventureOpeningProcessor : AdventureProcessor
{
    public string MapName = string.Empty;

    private const int TimeToStartAlphaMs = 1000;
    private const int TimeToWaitMs = 1500;
    private const int TimeToEndAlphaMs = 100;
    private const int DurationMs = 2600;

    public override IEnumerator Process()
    {
        if (Scene.AdventureGameObjects.OpeningSeqPanel == null)
            yield break;

        var audioSource = Scene.AdventureGameObjects.OpeningSeqPanel.GetComponent<AudioSource>();

        // One timer is created with zero length and reused for all three phases, each reset
        // through SetEndTimeMs.
        var timeManager = new ClientNormalTimeManager(0);
        // An empty map name falls back to the localized unknown text.
        if (string.IsNullOrEmpty(MapName))
            MapName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);

        UIHelper.SetUiLabelText(Scene.AdventureGameObjects.OpeningSeqLabel, MapName);

        UIHelper.EnableGameObject(Scene.AdventureGameObjects.OpeningSeqPanel, true);
        if (Scene.AdventureGameObjects.OpeningSeqPanel != null)
        {
            var gameObject = Scene.AdventureGameObjects.OpeningSeqPanel.gameObject;
            SoundHelper.SetVolume(gameObject, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(gameObject, 0f);
        }

        timeManager.SetEndTimeMs(TimeToStartAlphaMs);
        while (timeManager.CheckProcessNotEnd() && (StopRequest == false))
        {
            SetAlpha(Scene.AdventureGameObjects.OpeningSeqPanel.gameObject, timeManager.GetDeltaTimeMs(true), TimeToStartAlphaMs);
            yield return null;
        }
        // Full alpha is set after the fade-in, including when a stop request cut it short.
        UIHelper.SetUiWidgetAlpha(Scene.AdventureGameObjects.OpeningSeqPanel, 1f);

        timeManager.SetEndTimeMs(TimeToWaitMs);
        while (timeManager.CheckProcessNotEnd() && (StopRequest == false))
            yield return null;

        timeManager.SetEndTimeMs(TimeToEndAlphaMs);
        while (timeManager.CheckProcessNotEnd())
        {
            SetAlpha(Scene.AdventureGameObjects.OpeningSeqPanel.gameObject, timeManager.GetDeltaTimeMs(false), TimeToEndAlphaMs);
            yield return null;
        }
    }

    /// <summary>
    /// Hides the banner whenever the processor ends.
    /// </summary>
    protected override void OnEnd()
    {
        UIHelper.EnableGameObject(Scene.AdventureGameObjects.OpeningSeqPanel, false);
    }

}
