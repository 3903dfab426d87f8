using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class SetCashData : CustomSpeakData
{
    /// <summary>
    /// 설정한 값만큼 현재 Cash 수정
    /// </summary>
    public long Cash { get; set; }

    /// <summary>
    /// 현재 Cash에 Cash로 설정된 값을 증감하여 설정
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Adds the signed amount to the current value; a negative value lowers it.
        PersistentScene.Static.SetStat(StatType.Cash, PersistentScene.Static.AccountInfo.Cash + Cash);
        yield return null;
    }
}
