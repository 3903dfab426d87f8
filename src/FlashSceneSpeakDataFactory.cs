/*
 * Creates a white flash command whose total duration in milliseconds is read from token 1; a
 * missing token gives 0.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FlashSceneSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        int duration = context.GetTokenInt(1);

        return new FlashSceneSpeakData() {
            Duration = duration
        };
    }
}
