/*
 * Creates endless background shake commands. Token 1 enables shaking when it is on or true in any
 * case, and anything else disables it. Token 2 gives the amplitude, where 0 later means 40.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShakeBackgroundEndlessSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        string enableText = context.GetToken(1, true);
        int amplitude = context.GetTokenInt(2);
        bool endless = false;
        if (string.IsNullOrEmpty(enableText) == false) {
            switch(enableText.ToLower()) {
                case "on":
                case "true":
                    endless = true;
                    break;
            }
        }

        return new ShakeBackgroundEndlessSpeakData() {
            Enable = endless,
            Amplitude = amplitude,
        };
    }
}
