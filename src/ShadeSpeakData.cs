/*
 * Shades the portrait at the stored position, and skips the call when that slot is empty.
 */
using System.Collections;

public class ShadeSpeakData : CustomSpeakData {
    public Shared.DataClass.SpeakPositionFlag Position {
        get; set;
    }

    public int ShadeValue { get; set; }

    public int AlphaValue { get; set; }

    public override IEnumerator OnCustomAction(object context) {
        SpeakPortraitData portraitData = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Position);
        if(portraitData == null) {
            yield break;
        }

        // Percent values become amounts from 0 to 1: 50 gives 0.5 and 250 clamps to 1. An alpha of
        // 0 or less leaves the alpha amount at 1.
        float colorAmount = UnityEngine.Mathf.Clamp01(ShadeValue / 100.0f);
        float alphaAmount = 1;
        if(AlphaValue > 0) {
            alphaAmount = UnityEngine.Mathf.Clamp01(AlphaValue / 100.0f);
        }

        portraitData.Shade(colorAmount, alphaAmount);
    }
}
