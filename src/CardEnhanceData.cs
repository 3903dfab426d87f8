/*
 * Stages a card enhancement: when the action runs, it empties the card deck and card list and puts
 * one card with enhance count 1 in slot 0. It then hands a success response built in place to the
 * loaded enhance scene. The card number comes from the factory.
 */
using UnityEngine;
using System.Collections;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;

public class CardEnhanceData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        CardEnhanceScene scene = UnityEngine.Object.FindObjectOfType(typeof(CardEnhanceScene)) as CardEnhanceScene;
        if (scene == null)
        {
            DebugWrapper.LogError("No CardEnhanceScene found");
            yield break;
        }

        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        UserCardInfo enhancedCardInfo = new UserCardInfo()
        {
            CardNumber = this.CardNumber,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            EnhanceCount = 1,
            Level = 1,
            SlotIndex = 0
        };

        PersistentScene.Static.UserCardInfoList.RemoveInfo(enhancedCardInfo.SlotIndex);
        PersistentScene.Static.UserCardInfoList.AddInfo(enhancedCardInfo);

        CardEnhance.Response response = new CardEnhance.Response();
        response.BurnCardSlot = new int[] { };
        // Previous values of 0 and 1 against the new enhance count 1 and level 1 describe a single
        // enhancement step with the level unchanged.
        response.ResultInfo = new CardEnhanceInfo()
        {
            CardInfo = enhancedCardInfo,
            PrevEnhanceCount = 0,
            PrevLevel = 1,
        };

        scene.HandleEnhanceSucessResponse(response);
    }
}
