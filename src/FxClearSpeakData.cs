/*
 * Clears effects through the speak processor and finishes at once.
 */
using System.Collections;

public class FxClearSpeakData : CustomSpeakData {
    public string Tag {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        // Cleanup is requested only when the tag is "free", ignoring case.
        bool cleanup = Tag != null && Tag.ToLower() == "free";
        SpeakProcessorManager.ClearFx(cleanup);
        yield break;
    }
}
