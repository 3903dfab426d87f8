/*
 * Creates a grayscale command from token 1 as the on/off word and token 2 as a duration,
 * defaulting to empty and 0.
 */
using Shared.DataClass;
using Shared.DataManager;

public class GrayscaleSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        string command = context.GetToken(1, true);
        int duration = context.GetTokenInt(2);
        return new GrayscaleSpeakData() {
            Command = command,
            Duration = duration
        };
    }
}
