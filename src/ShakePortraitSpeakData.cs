/*
 * Shakes the portrait at the stored position with the given amplitude, passing a fixed 0.5 as the
 * third argument.
 */
using System.Collections;

public class ShakePortraitSpeakData : CustomSpeakData {
    public Shared.DataClass.SpeakPositionFlag Position {
        get; set;
    }

    public int Amplitude {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        SpeakProcessorManager.ShakePortrait(Position, Amplitude, 0.5f);
        yield break;
    }
}
