/*
 * Creates a next command with no arguments, leaving ClearSpeakPanel false.
 */
using Shared.DataClass;
using Shared.DataManager;

public class NextSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {
        return new NextSpeakData();
    }
}
