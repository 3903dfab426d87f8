/*
 * Creates screen shake commands whose amplitude is token 1; a missing or non-numeric token gives
 * 0.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShakeScreenSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        int amplitude = context.GetTokenInt(1);

        return new ShakeScreenSpeakData() {
            Amplitude = amplitude
        };
    }
}
