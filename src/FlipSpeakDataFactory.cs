/*
 * Parses token 1 as a portrait position for a flip command.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FlipSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        // Left is the default, used when the token is empty or is not l, r or m. Matching ignores
        // case, so "R" selects Right and "x" stays Left.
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
            }
        }

        return new FlipSpeakData() {
            Position = position
        };
    }
}
