/*
 * Fills the loaded recovery list scene with SlotCount empty, unlocked egg slots; with no such
 * scene it does nothing.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;

public class InitRecoverListData : CustomSpeakData
{
    public int SlotCount
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        RecoveryListScene recoveryListScene = UnityEngine.Object.FindObjectOfType(typeof(RecoveryListScene)) as RecoveryListScene;
        if (recoveryListScene != null)
        {
            List<EggData> eggDataList = new List<EggData>();

            for (int i = 0; i < SlotCount; ++i)
            {
                // Slots are numbered from 1, so SlotCount 3 gives slots 1, 2 and 3; a count of 0
                // or less passes an empty array.
                eggDataList.Add(new EggData()
                {
                    EggSlot = i + 1,
                    Locked = false,
                });
            }

            recoveryListScene.InitSlotList(eggDataList.ToArray());
        }

        yield break;
    }
}
