using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClearItemData : CustomSpeakData
{
    /// <summary>
    /// 현재 보유아이템 정보를 모두 제거
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        PersistentScene.Static.UserItemInfoList.ClearInfoList();
        yield break;
    }
}
