/*
 * Stages a gacha draw in the loaded gacha scene: it empties the deck and card list and builds one
 * level-1 card from the speak data. It then sets the cash stat to the premium gacha cost and shows
 * the result with that card and no items.
 */
using UnityEngine;
using System.Collections;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;

public class PlayGachaData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        GachaScene scene = UnityEngine.Object.FindObjectOfType(typeof(GachaScene)) as GachaScene;
        if (scene == null)
        {
            DebugWrapper.LogError("No GachaScene found");
            yield break;
        }

        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        // The new card is only handed to the result display; it is not added to UserCardInfoList,
        // which stays empty.
        UserCardInfo gachaCardInfo = new UserCardInfo()
        {
            CardNumber = this.CardNumber,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            Level = 1,
            SlotIndex = 0
        };

        List<UserCardInfo> cardInfoList = new List<UserCardInfo>();
        List<UserItemData> itemInfoList = new List<UserItemData>();

        cardInfoList.Add(gachaCardInfo);

        PersistentScene.Static.SetStat(StatType.Cash, GachaScene.GetPremiumGachaCashCost());

        scene.BuildBattleResultComponent(cardInfoList, itemInfoList);
    }
}
