/*
 * Starts a named effect through the speak processor at one orientation, or at L, M and R in turn.
 */
using System.Collections;

public class FxSpeakData : CustomSpeakData {
    public string Command {
        get; set;
    }

    public string Orientation {
        get; set;
    }

    public override IEnumerator OnCustomAction( object context ) {
        // An empty command starts no effect.
        if(string.IsNullOrEmpty(Command)) {
            yield break;
        }

        // The orientation "all", in any case, expands into three calls. Other values, including
        // null, pass through unchanged.
        if (Orientation != null && Orientation.ToLower() == "all") {//allを追加
            SpeakProcessorManager.InitFx( Command ,"L");
            SpeakProcessorManager.InitFx( Command ,"M");
            SpeakProcessorManager.InitFx( Command ,"R");
        } else {
            SpeakProcessorManager.InitFx( Command, Orientation );
        }
    }
}
