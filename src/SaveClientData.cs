/*
 * Stores the results of Clone on the current account info and the user item list in the tutorial
 * processor's saved fields. Card data is not saved here.
 */
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class SaveClientData : CustomSpeakData
{
    /// <summary>
    /// 현재 클라이언트 데이터를 보관칸에 저장
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        PersistentScene.Static.TutorialProcessor.SavedAccountInfo = PersistentScene.Static.AccountInfo.Clone();
        PersistentScene.Static.TutorialProcessor.SavedUserItemInfoList = PersistentScene.Static.UserItemInfoList.Clone();

        yield break;
    }
}
