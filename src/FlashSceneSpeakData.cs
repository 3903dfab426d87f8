/*
 * Flashes the screen white by chaining a fade-out into a fade-in, each half the total duration. It
 * waits for the chain to finish or for a timeout.
 */
using System.Collections;
using UnityEngine;

public class FlashSceneSpeakData : CustomSpeakData {
    public int Duration {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        float duration = Duration / 1000.0f;
        // Each fade takes half the time: a 1000 token gives 1 second in total and 0.5 per fade.
        float fadeDuration = duration / 2.0f;
        bool complete = false;
        SpeakProcessorManager.RegisterWholeScreenTouchHandler(null, false);

        PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(fadeDuration, Color.white, () => {
            PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(fadeDuration, Color.white, () => {
                complete = true;
            });
        });

        // Only the inner fade-in callback sets complete, so the wait covers both halves.
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(duration * 2.0f);
        while(timeManager.CheckProcessNotEnd() && !complete) {
            yield return null;
        }

        SpeakProcessorManager.UnregisterWholeScreenTouchHandler();
    }
}
