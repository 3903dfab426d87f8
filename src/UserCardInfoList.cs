/*
 * Holds the user's owned cards and finds them by slot index or by card number, joining each one to
 * its static CardData through PersistentScene's CardDataManager. Adding or updating a card also
 * marks it in the card collection bitmap. Adding or removing a card refreshes the CardCount stat
 * with a value of 0. IsBurnAbleCard combines this list with the deck manager, the egg list and the
 * account's leader slot to decide whether a card may be used as a sacrifice.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Shared.DataClass;
/// <summary>
/// UserCardInfoList
/// </summary>
public class UserCardInfoList : BaseInfoList<int, UserCardInfo>
{
    #region System methods

    public UserCardInfoList()
        : base()
    {

    }

    #endregion

    #region Custom methods
    /// <summary>
    /// Linear search on SlotIndex that returns null when nothing matches; if two cards share a slot
    /// index, the first in list order wins.
    /// </summary>
    public UserCardInfo GetInfo(int infoId)
    {
        return this.InfoList.FirstOrDefault(infoData => infoData.SlotIndex == infoId);
    }

    /// <summary>
    /// When several owned cards share a card number, only the first in list order is returned.
    /// </summary>
    public UserCardInfo GetInfoByCardNumber(int cardNumber)
    {
        UserCardInfo returnData = this.InfoList.FirstOrDefault(userCardInfo => userCardInfo.CardNumber == cardNumber);

        return returnData;
    }
    /// <summary>
    /// The leader comes from AccountInfo.LeaderCardSlotIndex, not from deck 0.
    /// </summary>
    public UserCardInfo GetLeaderCardInfo()
    {
        return GetInfo(PersistentScene.Static.AccountInfo.LeaderCardSlotIndex);
    }
    public CardData GetCardData(int cardSlotIndex)
    {
        UserCardInfo userCardInfo = this.GetInfo(cardSlotIndex);
        if (userCardInfo != null)
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData != null)
                return cardData;
        }
        return null;
    }

    /// <summary>
    /// Sorts every owned card into four lists by whether its CardData is active and whether its
    /// Role equals the requested role. Cards without CardData are left out of all four lists. Each
    /// card is wrapped once in MixCardData using the given boost type, and the lists keep InfoList
    /// order.
    /// </summary>
    public void GetCardListByRole(
            CardRoleType role
        , BoostCheckType boostCheckType
        , out List<MixCardData> activeRoleCardList
        , out List<MixCardData> passiveRoleCardList
        , out List<MixCardData> activeNonRoleCardList
        , out List<MixCardData> passiveNonRoleCardList)
    {
            activeRoleCardList = new List<MixCardData>();
            passiveRoleCardList = new List<MixCardData>();
            activeNonRoleCardList = new List<MixCardData>();
            passiveNonRoleCardList = new List<MixCardData>();

            foreach (UserCardInfo userCardInfo in this.InfoList)
            {
                CardData userCardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if (userCardData == null)
                    continue;

                MixCardData mixCardData = new MixCardData(userCardInfo, userCardData, boostCheckType);
                if (userCardData.IsActive())
                {
                    // 1. active role
                    if (userCardData.Role == role)
                        activeRoleCardList.Add(mixCardData);

                    // 3. active nonRole
                    else
                        activeNonRoleCardList.Add(mixCardData);
                }
                else
                {
                    // 2. passive role
                    if (userCardData.Role == role)
                        passiveRoleCardList.Add(mixCardData);

                    // 4. passive nonRole
                    else
                        passiveNonRoleCardList.Add(mixCardData);
                }
            }
        }

    /// <summary>
    /// CardData is looked up first so the collection bitmap can be marked right after the card
    /// joins the list.
    /// </summary>
    public override void AddInfo(UserCardInfo data)
    {
        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(data.CardNumber);

        base.AddInfo(data);

        PersistentScene.Static.CardCollectionBitmap.Set(data, cardData);

        // Refresh but not show notification
        PersistentScene.Static.SetStat(StatType.CardCount, 0);
    }

    public override bool RemoveInfo(int infoId)
    {
        // Removes every entry with that slot index, and refreshes the card count only when
        // something was removed.
        bool result = this.InfoList.RemoveAll(infoData => infoData.SlotIndex == infoId) > 0;
        if (result == true)
        {
            // Refresh but not show notification
            PersistentScene.Static.SetStat(StatType.CardCount, 0);
        }
        return result;
    }

    public bool RemoveInfo(int infoId, bool refreshStatViewer)
    {
        bool result = this.RemoveInfo(infoId);

        return result;
    }

    /// <summary>
    /// An existing entry is updated in place through CopyData rather than replaced, then marked in
    /// the bitmap. An unknown slot goes to AddInfo, which also refreshes the card count.
    /// </summary>
    public void UpdateInfo(UserCardInfo data)
    {
        UserCardInfo info = GetInfo(data.SlotIndex);
        if (info != null)
        {
            info.CopyData(data);

            var cardData = PersistentScene.Static.CardDataManager.GetCardData(data.CardNumber);
            PersistentScene.Static.CardCollectionBitmap.Set(data, cardData);
        }
        else
        {
            AddInfo(data);
        }
    }

    public override bool CheckInfoExist(int infoId)
    {
        return this.InfoList.Any(infoData => infoData.SlotIndex == infoId);
    }
    
    public bool CheckInfoExistByCardNumber(int cardNumber)
    {
        UserCardInfo result = this.InfoList.Find(userCardInfo => userCardInfo.CardNumber == cardNumber);
        return result != null;
    }

    /// <summary>
    /// The HashSet drops repeated card numbers, so the order of the result does not follow
    /// InfoList.
    /// </summary>
    public List<int> GetUniqueCardNumberList()
    {
        HashSet<int> cardNumberSet = new HashSet<int>();
        foreach (UserCardInfo userCardInfo in this) {
            cardNumberSet.Add(userCardInfo.CardNumber);
        }
        return cardNumberSet.ToList();
    }

    /// <summary>
    /// A card qualifies only when the shared scene exists, the card is unlocked, it sits in no
    /// deck, no card egg is hatching with it or holding a ready reward for it, and it is not the
    /// account leader. Each check returns false on its first failure.
    /// </summary>
    public static bool IsBurnAbleCard(UserCardInfo userCardInfo) 
	{
        if (PersistentScene.Static == null)
            return false;

        // 잠긴 카드는 제물로 쓸수 없다
        if (userCardInfo.Locked == true)
            return false;

        // 덱에 편성되어 있는 카드는 제물로 사용 불가
        if (PersistentScene.Static.UserCardDeckManager.IsEquipedCardSlotIndex(userCardInfo.SlotIndex))
            return false;

        // 알부화에 들어가있는 카드는 제물로 사용 불가
        if (PersistentScene.Static.UserEggDataList.IsHatchingSlotIndex(userCardInfo.SlotIndex))
            return false;

        if (userCardInfo.SlotIndex == PersistentScene.Static.AccountInfo.LeaderCardSlotIndex)
            return false;

        return true;
    }
    #endregion
}
