using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class AddItemData : CustomSpeakData
{
    /// <summary>
    /// 아이템 카드 넘버
    /// </summary>
    public int ItemId { get; set; }

    /// <summary>
    /// 추가할 아이템 개수
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// Count에 설정된 수만큼 아이템을 추가
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Count is stored as the stack unchanged, with no lower bound.
        PersistentScene.Static.UserItemInfoList.AddInfo(new UserItemData
        {
            Number = ItemId,
            Stack = Count,
        });

        yield break;
    }
}
