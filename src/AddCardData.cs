using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class AddCardData : CustomSpeakData
{
    /// <summary>
    /// 카드 카드 넘버
    /// </summary>
    public int CardId { get; set; }

    /// <summary>
    /// 추가할 카드 개수
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// 추한한 카드 아이템의 레벨
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// 진화 회수
    /// </summary>
    public int Evolve { get; set; }

    /// <summary>
    /// Count에 설정된 수만큼 카드를 추가
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Zero or negative count still adds one card; level is raised to at least 1 and evolve
        // count to at least 0.
        var count = Mathf.Max(this.Count, 1);
        for (var i = 0; i < count; ++i)
        {
            // Looked up each time so every added card takes the next free slot.
            var slotIndex = GetEmptyCardSlotIndex();
            PersistentScene.Static.UserCardInfoList.AddInfo(new UserCardInfo { CardNumber = CardId, CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now), Level = Mathf.Max(this.Level, 1), SlotIndex = slotIndex, EvolveCount = Mathf.Max(this.Evolve, 0) });
        }

        yield break;
    }

    /// <summary>
    /// 카드 아이템을 보관할 빈 슬롯의 인덱스를 리턴
    /// </summary>
    /// <returns></returns>
    public static int GetEmptyCardSlotIndex()
    {
        for (int slotIndex = 0; slotIndex < PersistentScene.Static.CommonDataManager.CommonTableData.Card_Count_Max; ++slotIndex)
        {
            var info = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
            if (info == null)
            {
                return slotIndex;
            }
        }

        // When every slot is full this returns 0, an occupied slot.
        return 0;
    }
}
