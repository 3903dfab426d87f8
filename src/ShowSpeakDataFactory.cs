/*
 * Creates show commands from token 1 as the portrait position.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShowSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {

        // Left is the default for empty or unknown tokens. Only l, r and m are accepted, ignoring
        // case, so all is not parsed here and falls back to Left.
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

        return new ShowSpeakData() {
            Position = position,
            Show = true //ここが帰ったらhide
        };
    }
}
