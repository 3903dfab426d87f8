/*
 * Replaces the player's cards and deck preset 0 with the card numbers given by a speak line. The
 * deck and the card list are cleared first. Each card number then becomes a level-1 card in the
 * slot equal to its list position, and is sorted into the active or passive slot list by its card
 * data's Passive flag. Both lists are written to preset 0, the cached deck is refreshed and preset
 * 0 becomes the current deck. A DeckSettingScene that is currently loaded is then re-initialized
 * to show the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class DeckSettingData : CustomSpeakData
{
    /// <summary>
    /// 덱에 추가할 카드 번호 리스트
    /// </summary>
    public List<int> CardNumberList { get; set; }

    /// <summary>
    /// 기존 덱, 보유 카드 정보를 제거하고 CardNumberList 에 설정된 카드 번호로 덱, 보유 카드정보를 설정
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // A null list ends the action before anything is cleared, so the existing deck stays
        // intact.
        if (CardNumberList == null)
            yield break;

        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        var newDeckActiveSlotIndexList = new List<int>();
        var newDeckPassiveSlotIndexList = new List<int>();

        for (int slotIndex = 0; slotIndex < this.CardNumberList.Count; ++slotIndex)
        {
            var cardNumber = this.CardNumberList[slotIndex];
            // The first zero or negative number ends the list and later entries are ignored; for
            // example, [101, 0, 205] yields only slot 0.
            if (cardNumber <= 0)
                break;

            PersistentScene.Static.UserCardInfoList.AddInfo(new UserCardInfo { SlotIndex = slotIndex, CardNumber = cardNumber, Level = 1, CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now) });

            var cardData = PersistentScene.Static.CardDataManager.GetCardData(cardNumber);
            if (cardData.Passive == 1)
            {
                newDeckPassiveSlotIndexList.Add(slotIndex);
            }
            else
            {
                newDeckActiveSlotIndexList.Add(slotIndex);
            }
        }

        // A side with no cards is stored as the single entry -1 rather than as an empty array.
        if (newDeckActiveSlotIndexList.Count == 0)
            newDeckActiveSlotIndexList.Add(-1);

        if (newDeckPassiveSlotIndexList.Count == 0)
            newDeckPassiveSlotIndexList.Add(-1);

        var _currentPreset = 0;
        PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(_currentPreset, newDeckActiveSlotIndexList.ToArray());
        PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(_currentPreset, newDeckPassiveSlotIndexList.ToArray());

        PersistentScene.Static.UpdateCachingCardFromCurrentDeck();
        PersistentScene.Static.AccountInfo.CurrentDeckNo = _currentPreset;

        // The deck screen is refreshed only when one is found in the loaded scenes; otherwise only
        // the data changes.
        var deckSettingScene = UnityEngine.Object.FindObjectOfType(typeof(DeckSettingScene)) as DeckSettingScene;
        if (deckSettingScene != null)
        {
            deckSettingScene.InitializeDeckAndCardList(_currentPreset);
        }
    }
}
