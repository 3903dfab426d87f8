/*
 * Waits for the player before the script moves on. With auto-process on, it waits for the text to
 * finish or for a tap, completes the text, then waits briefly for another tap. Otherwise it waits
 * for taps, and a long hold can trigger the context's hold callback. Afterwards it can hide the
 * speak panel.
 */
using System.Collections;
using UnityEngine;

public class NextSpeakData : CustomSpeakData {
    public bool ClearSpeakPanel {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        if(PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled()) {
            bool clicked = false;
            // A tap ends the wait early while text is still speaking.
            SpeakProcessorManager.RegisterWholeScreenTouchHandler(() => {
                clicked = true;
            }, true);

            while(SpeakProcessorManager.IsTextSpeaking() && !clicked) {
                yield return null;
            }

            //未クリックでテキスト表示終了している場合
            if(SpeakProcessorManager.IsTextSpeaking()) {
                SpeakProcessorManager.SkipSpeakText();
            }

            //再度クリック待ち
            clicked = false;
            // A fresh handler for the short pause lets an extra tap skip it.
            SpeakProcessorManager.RegisterWholeScreenTouchHandler(() => {
                clicked = true;
            }, true);

            ClientNormalTimeManager timeManager = new ClientNormalTimeManager(500);
            while(timeManager.CheckProcessNotEnd() && !clicked) {
                yield return null;
            }
        }
        else {
            // In manual mode, a first tap while text prints only completes the text. A second tap
            // is needed unless auto-process was switched on in the meantime.
            yield return SpeakProcessorManager.StartCoroutine(WaitForTouch(context));

            //未クリックでテキスト表示終了している場合
            if(SpeakProcessorManager.IsTextSpeaking()) {
                SpeakProcessorManager.SkipSpeakText();

                //再度クリック待ち
                if(!PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled()) {
                    yield return SpeakProcessorManager.StartCoroutine(WaitForTouch(context));
                }
            }
        }

        // Runs after either branch, so both modes can clear the panel.
        if(ClearSpeakPanel) {
            //会話クリア
            SpeakProcessorManager.Hide(true);
        }
    }

    /// <summary>
    /// Polls every frame until a tap. A hold, registered with 0.7, calls OnHoldSpeak when the
    /// context is a SpeakContext, and a true result stops the wait. Resetting holded makes each
    /// hold trigger only once.
    /// </summary>
    private IEnumerator WaitForTouch(object context) {
        bool clicked = false;
        bool holded = false;
        SpeakProcessorManager.RegisterWholeScreenTouchHandler(() => {
            clicked = true;
        }, true);

        SpeakProcessorManager.RegisterWholeScreenHoldHandler(() => {
            holded = true;
        }, 0.7f);

        while(!clicked) {
            if(holded) {
                SpeakContext speakContext = context as SpeakContext;
                if(speakContext != null && speakContext.OnHoldSpeak != null) {
                    bool needStop = speakContext.OnHoldSpeak();
                    if(needStop) {
                        break;
                    }
                }
                holded = false;
            }

            yield return null;
        }

        SpeakProcessorManager.UnregisterWholeScreenTouchHandler();
    }
}
