using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class SetGoldData : CustomSpeakData
{
    /// <summary>
    /// 설정한 값만큼 현재 Gold 수정
    /// </summary>
    public int Gold { get; set; }

    /// <summary>
    /// 현재 Gold 에 Gold로 설정된 값을 증감하여 설정
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Adds the signed amount to current money.
        PersistentScene.Static.SetStat(StatType.Money, PersistentScene.Static.AccountInfo.Money + Gold);
        yield return null;
    }
}
