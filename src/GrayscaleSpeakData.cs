/*
 * Toggles gray manual contents rendering. The command "on", in any case, enables gray and starts
 * manual rendering; any other value disables gray and ends it.
 */
using System.Collections;

public class GrayscaleSpeakData : CustomSpeakData {
    public string Command {
        get; set;
    }

    public int Duration {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {

        // Negative durations are clamped to zero.
        if(Duration <= 0) {
            Duration = 0;
        }

        bool addComp = Command.ToLower() == "on";
        bool enable = false;
        switch(Command.ToLower()) {
            case "on":
                enable = true;
                break;
        }

        //UIにグレーアウトを聞かせたかったらmat.shaderいじる必要有
        SpeakProcessorManager.SetManualContentsRenderingGray(enable);
        if(enable) {
            SpeakProcessorManager.StartManualContentsRendering();
        } else {
            SpeakProcessorManager.EndManualContentsRendering();
        }

        yield break;
    }
}
