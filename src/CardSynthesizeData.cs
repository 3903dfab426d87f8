/*
 * Stages a card synthesis from speak data: it finds the loaded synthesize scene and rebuilds the
 * card list with one material card and one target card. It sends the scene a response whose reward
 * lists carry the material as an added card and the target as a box card. A by-product item is
 * attached only when both its number and count are set. Slot indexes come from
 * AddCardData.GetEmptyCardSlotIndex, so the order of the clear and add calls decides which slot
 * each card lands in.
 */
using UnityEngine;
using System.Collections;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;

public class CardSynthesizeData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public int MaterialCard
    {
        get;
        set;
    }

    public int MaterialLevel
    {
        get;
        set;
    }

    public int MaterialEvolve
    {
        get;
        set;
    }

    public int ByProductItem
    {
        get;
        set;
    }

    public int ByProductCount
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        CardSynthesizeScene scene = UnityEngine.Object.FindObjectOfType(typeof(CardSynthesizeScene)) as CardSynthesizeScene;
        if (scene == null)
        {
            DebugWrapper.LogError("No CardSynthesizeScene found");
            yield break;
        }

        RewardItemData byProductItemData = null;
        // Both values must be positive. For example, item 5 with count 0 gives no by-product, and
        // this code then leaves the reward's added item array unset.
        if (ByProductItem > 0 && ByProductCount > 0)
        {
            byProductItemData = new RewardItemData()
                {
                    Number = ByProductItem,
                    Stack = ByProductCount,
                    Count = ByProductCount,
                };
        }

        // The material's slot index is taken before the list is cleared; the target's once the
        // material is in the list, so the two differ.
        int fromCardSlotIndex = AddCardData.GetEmptyCardSlotIndex();

        PersistentScene.Static.UserCardDeckManager.Clear();
        PersistentScene.Static.UserCardInfoList.ClearInfoList();

        // The material card keeps the level and evolve count from the speak data, while the target
        // below is always created at level 1.
        UserCardInfo fromCardInfo = new UserCardInfo()
        {
            CardNumber = this.MaterialCard,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            Level = this.MaterialLevel,
            EvolveCount = this.MaterialEvolve,
            SlotIndex = fromCardSlotIndex
        };

        PersistentScene.Static.UserCardInfoList.AddInfo(fromCardInfo);
        int targetCardSlotIndex = AddCardData.GetEmptyCardSlotIndex();

        UserCardInfo targetCardInfo = new UserCardInfo()
        {
            CardNumber = this.CardNumber,
            CreatedTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now),
            Level = 1,
            SlotIndex = targetCardSlotIndex,
        };

        PersistentScene.Static.UserCardInfoList.AddInfo(targetCardInfo);

        UserRewardInfo rewardInfo = new UserRewardInfo();

        if (byProductItemData != null)
        {
            rewardInfo.AddedItemDatas = new RewardItemData[] { byProductItemData };
        }

        rewardInfo.AddedCardInfos = new UserCardInfo[] { fromCardInfo };
        rewardInfo.BoxCardInfos = new UserCardInfo[] { targetCardInfo };

        CraftQRare.Response response = new CraftQRare.Response()
        {
            RemoveCardSlot = new int[] { },
            UserRewardInfo = rewardInfo
        };

        scene.HandleSuccessResponse(response);
    }
}
