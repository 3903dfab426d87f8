/*
 * Builds a background-image speak command from script tokens. Token 1 is a group id whose random
 * entry becomes the image name. Token 2 above zero shows the image immediately, and token 3 equal
 * to zero shows tips.
 */
using UnityEngine;

public class BackgroundGroupImageSpeakDataFactory : CustomSpeakDataFactory {
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
          //引数1：backgroundgroupid backgroundgroupにあるbackground列を排出する
          //引数2：showimmediately(1以上でtrue)
          //引数3：0でtipsを表示

        int groupid = context.GetTokenInt(1);

        string backgroundImageName = PersistentScene.Static.BackgroundCustomDataManager.GetRandomData(groupid);

        string backgroundImage = backgroundImageName;

        bool showImmediately = context.GetTokenInt(2) > 0;
        bool showTips = context.GetTokenInt(3) == 0;

        return new BackgroundImageSpeakData() {
            BackgroundImage = backgroundImage,
            ShowImmediately = showImmediately,
            ShowTips = showTips
        };
    }
}
