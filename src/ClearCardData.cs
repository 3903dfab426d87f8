using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class ClearCardData : CustomSpeakData
{
    /// <summary>
    /// 현재 보유 카드정보를 모두 제거
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Leader slot -1 stands for no leader once all cards are gone.
        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();
        PersistentScene.Static.AccountInfo.LeaderCardSlotIndex = -1;

        yield break;
    }
}
