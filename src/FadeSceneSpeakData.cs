/*
 * Fades the screen to or from black as a coroutine. Script progress is held until the fade
 * callback fires or a timeout of twice the fade length passes.
 */
using System.Collections;
using UnityEngine;

public class FadeSceneSpeakData : CustomSpeakData {
    public bool FadeIn {
        get; set;
    }

    public int Duration {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        // Converts the millisecond token to seconds, so 1500 gives 1.5.
        float duration = Duration / 1000.0f;
        bool complete = false;
        // An empty whole-screen touch handler stays registered for the fade and is unregistered
        // after the wait.
        SpeakProcessorManager.RegisterWholeScreenTouchHandler(null, false);

        if(FadeIn) {
            PersistentScene.Static.ScreenCapturePanelComponent.StartFadeInScreen(duration, Color.black, () => {
                complete = true;
            });
        }
        else {
            PersistentScene.Static.ScreenCapturePanelComponent.StartFadeOutScreen(duration, Color.black, () => {
                complete = true;
            });
        }

        //Processに戻る。
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(duration * 2);
        // The timeout ends the wait even if the completion callback never runs.
        while(timeManager.CheckProcessNotEnd() && !complete) {
            yield return null;
        }

        SpeakProcessorManager.UnregisterWholeScreenTouchHandler();
    }
}
