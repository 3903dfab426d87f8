/*
 * Shows a recovered card as a result screen: the deck and card list are emptied, then one level-1
 * card is built from the speak data and passed to RecoveryScene's static result builder.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;

public class ReceiveWornCardData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        UserCardInfo recoveredCardInfo = new UserCardInfo()
        {
            CardNumber = this.CardNumber,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            Level = 1,
            SlotIndex = 0
        };

        RecoveryScene.BuildBattleResultComponent(new UserCardInfo[] { recoveredCardInfo }, EggData.EggType.Item, OnClickBattleResult);

        yield break;
    }

    /// <summary>
    /// Callback given to the result screen: it destroys the common UI, points the recovery context
    /// at the player's own login id, and returns to the previous scene.
    /// </summary>
    public void OnClickBattleResult()
    {
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();

        PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }
}
