/*
 * Creates sound-effect commands from token 1 as name, token 2 as volume percent and token 3 as
 * pitch percent. Each command gets a copy of the factory's InPackage flag.
 */
using Shared.DataClass;
using Shared.DataManager;

public class SESpeakDataFactory : CustomSpeakDataFactory {
    public bool InPackage {
        get; set;
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        string seName = context.GetToken(1, true);
        int volume = context.GetTokenInt(2);
        int pitch = context.GetTokenInt(3);

        return new SESpeakData() {
            SeName = seName,
            Volume = volume,
            Pitch = pitch,
            InPackage = InPackage
        };
    }
}
