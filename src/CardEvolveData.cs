/*
 * Stages a card evolution the same way: it finds the loaded evolve scene, empties the deck and
 * card list, and adds one card in slot 0 with evolve count 1. It then passes a success response
 * with no burned slots to the scene's handler.
 */
using UnityEngine;
using System.Collections;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;

public class CardEvolveData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        // If no CardEvolveScene is loaded, the action logs an error and stops before any list is
        // changed.
        CardEvolveScene scene = UnityEngine.Object.FindObjectOfType(typeof(CardEvolveScene)) as CardEvolveScene;
        if (scene == null)
        {
            DebugWrapper.LogError("No CardEvolveScene found");
            yield break;
        }

        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        UserCardInfo evolvedCardInfo = new UserCardInfo()
        {
            CardNumber = this.CardNumber,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            Level = 1,
            SlotIndex = 0,
            EvolveCount = 1,
        };

        PersistentScene.Static.UserCardInfoList.AddInfo(evolvedCardInfo);

        CardEvolve.Response response = new CardEvolve.Response();
        response.BurnCardSlot = new int[] { };
        // A previous evolve count of 0 against the new count of 1 makes the result read as one
        // evolution step at level 1.
        response.ResultInfo = new CardEvolveInfo()
        {
            CardInfo = evolvedCardInfo,
            PrevEvolveCount = 0,
            PrevLevel = 1,
        };

        scene.HandleEvolveSuccessResponse(response);
    }
}
