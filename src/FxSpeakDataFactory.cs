/*
 * Creates an effect command with token 1 as the effect name and token 2 as its orientation, each
 * empty when absent.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FxSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        string command = context.GetToken(1, true);
        string orientation = context.GetToken(2, true);
        return new FxSpeakData() {
            Command = command,
            Orientation = orientation,
        };
    }
}
