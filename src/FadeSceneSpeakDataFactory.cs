/*
 * Creates fade commands whose direction is fixed per factory instance and whose duration comes
 * from token 1. One class therefore serves both fade-in and fade-out scripts.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FadeSceneSpeakDataFactory : CustomSpeakDataFactory {
    public FadeSceneSpeakDataFactory(bool fadeIn) {
        FadeIn = fadeIn;
    }

    public bool FadeIn {
        get; private set;
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        int duration = context.GetTokenInt(1);

        return new FadeSceneSpeakData() {
            Duration = duration,
            FadeIn = FadeIn
        };
    }
}
