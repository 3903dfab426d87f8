/*
 * Builds a hide command by reusing ShowSpeakData with Show set to false, so showing and hiding
 * share one action class.
 */
using Shared.DataClass;
using Shared.DataManager;


public class HideSpeakDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {

        // Position defaults to Left. The tokens l, r, m and all match ignoring case, and all makes
        // the action clear every portrait slot instead of one.
        SpeakPositionFlag position = SpeakPositionFlag.Left;

        string positionText = context.GetToken(1, true);
        if (string.IsNullOrEmpty(positionText) == false)
        {
            switch (positionText.ToLower())
            {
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
                    position = SpeakPositionFlag.All; //全立ち絵消去のために追加
                    break;
            }
        }

        return new ShowSpeakData()
        {
            Position = position,
            Show = false //ここがfalseにかえるとSpeakDataを変更する方法に必要
        };
    }
}
