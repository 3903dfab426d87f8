/*
 * Creates a popup command naming the image in token 1; an empty token makes the command remove the
 * popup.
 */
using Shared.DataClass;
using Shared.DataManager;

public class SenarioPopupSpeakDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {

        string senarioPopup = context.GetToken(1, true);//ノード内のデータを探ってくる

        return new SenarioPopupSpeakData()
        {
            SenarioPopup = senarioPopup
        };
    }
}
