/*
 * Starts a one-off background shake, passing amplitude, duration and decay duration straight to
 * the speak processor and finishing at once.
 */
using System.Collections;

public class ShakeBackgroundSpeakData : CustomSpeakData {
    public int Amplitude {
        get; set;
    }

    public int Duration {
        get; set;
    }

    public int DecayDuration {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context) {
        SpeakProcessorManager.ShakeBackground(Amplitude, Duration, DecayDuration);
        yield break;
    }
}
