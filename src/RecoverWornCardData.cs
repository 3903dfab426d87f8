/*
 * Starts an item-type egg recovery timer for the item in the speak data and hands it to whichever
 * recovery screen is loaded. It tries the single recovery scene before the list scene and logs an
 * error when neither is found.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;

public class RecoverWornCardData : CustomSpeakData
{
    public int ItemId
    {
        get;
        set;
    }

    public int RemainTime
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        // RemainTime is multiplied by 1000 to reach milliseconds, so RemainTime 60 sets the end
        // 60000 ms after the begin time.
        EggData eggData = new EggData()
        {
            BeginHatchTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            EndHatchTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now) + RemainTime * 1000,
            Type = EggData.EggType.Item,
            ItemNumber = this.ItemId
        };

        RecoveryScene recoveryScene = UnityEngine.Object.FindObjectOfType(typeof(RecoveryScene)) as RecoveryScene;
        if (recoveryScene != null)
        {
            recoveryScene.InitEggData(eggData);
            yield break;
        }

        RecoveryListScene recoveryListScene = UnityEngine.Object.FindObjectOfType(typeof(RecoveryListScene)) as RecoveryListScene;
        if (recoveryListScene != null)
        {
            recoveryListScene.InitSlotList(new EggData[] { eggData });
            yield break;
        }

        DebugWrapper.LogError("No RecoveryScene found");
    }
}
