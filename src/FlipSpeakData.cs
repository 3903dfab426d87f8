/*
 * Mirrors the portrait at the stored position, and does nothing when no portrait occupies that
 * slot.
 */
using System.Collections;

public class FlipSpeakData : CustomSpeakData {
    public Shared.DataClass.SpeakPositionFlag Position {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        SpeakPortraitData portraitData = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Position);
        if(portraitData == null) {
            yield break;
        }

        portraitData.Flip();
    }
}
