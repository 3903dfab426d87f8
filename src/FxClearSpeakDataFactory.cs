/*
 * Creates an effect-clear command whose tag is token 1, or an empty string when absent.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FxClearSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        string tag = context.GetToken(1, true);
        return new FxClearSpeakData() {
            Tag = tag
        };
    }
}
