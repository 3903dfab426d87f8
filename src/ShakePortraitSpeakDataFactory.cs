/*
 * Creates portrait shake commands from token 1 as position and token 2 as amplitude.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShakePortraitSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        // Left is the default, and l, r, m and all match ignoring case. So "ALL" selects All,
        // while an unknown word such as "x" stays Left.
        SpeakPositionFlag position = SpeakPositionFlag.Left;
        string positionText = context.GetToken(1, true);
        if(string.IsNullOrEmpty(positionText) == false) {
            switch(positionText.ToLower()) {
                case "l":
                    position = SpeakPositionFlag.Left;
                    break;
                case "r":
                    position = SpeakPositionFlag.Right;
                    break;
                case "m":
                    position = SpeakPositionFlag.Middle;
                    break;
                case "all":
                    position = SpeakPositionFlag.All;
                    break;
            }
        }

        int amaplitude = context.GetTokenInt(2);

        return new ShakePortraitSpeakData() {
            Position = position,
            Amplitude = amaplitude
        };
    }
}
