/*
 * Turns continuous background shaking on or off through the speak processor. An amplitude of 0 is
 * replaced by 40 before the call, and the change is kept on the instance.
 */
using System.Collections;

public class ShakeBackgroundEndlessSpeakData : CustomSpeakData {

    public ShakeBackgroundEndlessSpeakData() {
    }

    public bool Enable {
        get; set;
    }

    public int Amplitude {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {

        if (Amplitude == 0) {//0だったら40にセット
            Amplitude = 40;
        }

        SpeakProcessorManager.ShakeBackground(Enable, Amplitude);//Processorに振動させたい値をセット
        yield break;
    }
}
