/*
 * Stores cards kept in storage, each wrapping a UserCardInfo, and finds them by CardSlotIndex or
 * by the wrapped card number. Adding an entry marks the card collection bitmap as the owned-card
 * list does. Two static comparers order entries by save time or by rarity for sorting.
 */
using System;
using System.Linq;
using Shared.DataClass;

/// <summary>
/// UserCardStorageInfoList
/// </summary>
public class UserCardStorageInfoList : BaseInfoList<int, UserCardStorageInfo>
{
    #region System methods

    public UserCardStorageInfoList()
        : base()
    {

    }

    #endregion

    #region Custom methods
    public UserCardStorageInfo GetInfo(int infoId)
    {
        // Matches on CardSlotIndex and returns the first hit or null.
        return this.InfoList.FirstOrDefault(infoData => infoData.CardSlotIndex == infoId);
    }

    public UserCardStorageInfo GetInfoByCardNumber(int cardNumber)
    {
        UserCardStorageInfo returnData = this.InfoList.FirstOrDefault(userCardStorageInfo => userCardStorageInfo.UserCardInfo.CardNumber == cardNumber);

        return returnData;
    }

    public CardData GetCardData(int cardSlotIndex)
    {
        UserCardStorageInfo info = this.GetInfo(cardSlotIndex);
        if (info != null)
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(info.UserCardInfo.CardNumber);
            if (cardData != null)
                return cardData;
        }
        return null;
    }

    public override void AddInfo(UserCardStorageInfo data)
    {
        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(data.UserCardInfo.CardNumber);

        base.AddInfo(data);

        PersistentScene.Static.CardCollectionBitmap.Set(data.UserCardInfo, cardData);
    }

    public override bool RemoveInfo(int infoId)
    {
        // Matches on the wrapped UserCardInfo.SlotIndex and removes every match; no stat refresh
        // follows.
        bool result = this.InfoList.RemoveAll(infoData => infoData.UserCardInfo.SlotIndex == infoId) > 0;
        return result;
    }

    public bool RemoveInfo(int infoId, bool refreshStatViewer)
    {
        bool result = this.RemoveInfo(infoId);

        return result;
    }

    public override bool CheckInfoExist(int infoId)
    {
        return this.InfoList.Any(infoData => infoData.CardSlotIndex == infoId);
    }

    public bool CheckInfoExistByCardNumber(int cardNumber)
    {
        UserCardStorageInfo result = this.InfoList.Find(userCardStorageInfo => userCardStorageInfo.UserCardInfo.CardNumber == cardNumber);
        return result != null;
    }

    /// <summary>
    /// Ascending by SavedTimeMs, so the oldest comes first; a null on either side counts as equal.
    /// </summary>
    public static int ComparerByCardStorageTimeOrder(UserCardStorageInfo userCardStorageInfoA, UserCardStorageInfo userCardStorageInfoB)
    {
        if (userCardStorageInfoA == null || userCardStorageInfoB == null)
            return 0;
        return userCardStorageInfoA.SavedTimeMs.CompareTo(userCardStorageInfoB.SavedTimeMs);
    }

    /// <summary>
    /// Descending order built by swapping the operands of CompareTo: higher Rarity first, then
    /// higher SortOrder, then higher card Number. Rarity 4 sorts before 3, and two rarity-4 cards
    /// with sort orders 2 and 7 put the 7 first. Nulls or missing CardData compare as equal.
    /// </summary>
    public static int ComparerByCardStorageRarity(UserCardStorageInfo userCardStorageInfoA, UserCardStorageInfo userCardStorageInfoB)
    {
        if (userCardStorageInfoA == null || userCardStorageInfoB == null)
            return 0;

        CardData cardA = PersistentScene.Static.CardDataManager.GetCardData(userCardStorageInfoA.UserCardInfo.CardNumber);
        CardData cardB = PersistentScene.Static.CardDataManager.GetCardData(userCardStorageInfoB.UserCardInfo.CardNumber);
        if (cardA == null || cardB == null)
            return 0;

        int compareResult = cardB.Rarity.CompareTo(cardA.Rarity);
        if (compareResult == 0)
            compareResult = cardB.SortOrder.CompareTo(cardA.SortOrder);
        if (compareResult == 0)
            compareResult = cardB.Number.CompareTo(cardA.Number);
        return compareResult;
    }

    #endregion
}
