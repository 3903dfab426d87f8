/*
 * Shakes both the UI camera and the speak processor's camera for 0.5 with the same strength.
 */
using System.Collections;

public class ShakeScreenSpeakData : CustomSpeakData {
    public int Amplitude {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        //UI
        CameraShaker uiCameraShaker = CameraShaker.AttachCameraShaker(PersistentScene.Static.UiCamera.camera);
        if(uiCameraShaker) {
            // Amplitude is scaled by 0.001, so 50 gives 0.05. Each shaker is played only when
            // attaching returned one.
            uiCameraShaker.Play(0.5f, Amplitude * 0.001f);
        }

        //ゲーム
        CameraShaker gameCameraShaker = CameraShaker.AttachCameraShaker(SpeakProcessorManager.camera);
        if(gameCameraShaker) {
            gameCameraShaker.Play(0.5f, Amplitude * 0.001f);
        }

        yield break;
    }
}
