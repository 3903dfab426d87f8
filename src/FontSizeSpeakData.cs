/*
 * Passes the stored size to the speak processor to change text size, finishing immediately.
 */
using System.Collections;

public class FontSizeSpeakData : CustomSpeakData {
    public int Size {
        get; set;
    }

	public override IEnumerator OnCustomAction( object context ) {
		SpeakProcessorManager.ChangeTextSize( Size );
		yield break;
	}
}
