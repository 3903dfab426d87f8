/*
 * Creates background shake commands from tokens 1 to 3 as amplitude, duration and decay duration.
 * Each missing or non-numeric token becomes 0.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShakeBackgroundSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        int amplitude = context.GetTokenInt(1);
        int duration = context.GetTokenInt(2);
        int decayDuration = context.GetTokenInt(3);

        return new ShakeBackgroundSpeakData() {
            Amplitude = amplitude,
            Duration = duration,
            DecayDuration = decayDuration,
        };
    }
}
