/*
 * Keeps a user's card decks, each as an active list and a passive list of card slot indices, and
 * resolves those slots through PersistentScene's card lists to get role, cost, attack, hp and best
 * rarity. UserCardDeckManager maps deck numbers to decks and creates a deck the first time slot
 * arrays are set for it. An empty position holds -1, and removal writes -1 instead of shrinking a
 * list, so other positions stay put. Each deck locks its own lists, while the manager's dictionary
 * takes no lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;

/// <summary>
/// List positions are deck positions and the values are user card slot indices; the counting and
/// listing methods treat values of 0 or less as empty.
/// </summary>
public class UserCardDeck
{
    public UserCardDeck(int deckNo)
    {
        DeckNo = deckNo;
        ActiveSlotIndexList = new List<int>();
        PassiveSlotIndexList = new List<int>();
    }

    public int DeckNo { get; set; }
    public List<int> ActiveSlotIndexList { get; private set; }
    public List<int> PassiveSlotIndexList { get; private set; }

    /// <summary>
    /// Copies the other deck's values into this deck's own lists, so later edits to one deck leave
    /// the other alone; DeckNo is not changed.
    /// </summary>
    public void CopyFrom(UserCardDeck other)
    {
        lock (ActiveSlotIndexList)
        {
            ActiveSlotIndexList.Clear();
            ActiveSlotIndexList.AddRange(other.ActiveSlotIndexList);
        }
        lock (PassiveSlotIndexList)
        {
            PassiveSlotIndexList.Clear();
            PassiveSlotIndexList.AddRange(other.PassiveSlotIndexList);
        }
    }

    public int GetSlotCount()
    {
        // Example: active [5, -1, 9] and passive [0, 12] count 3, because -1 and 0 are skipped.
        return this.ActiveSlotIndexList.Count(slotIndex => slotIndex > 0) + this.PassiveSlotIndexList.Count(slotIndex => slotIndex > 0);
    }

    /// <summary>
    /// Builds a new list with the positive active entries first, so active [5, -1] and passive [7]
    /// give [5, 7].
    /// </summary>
    public List<int> GetAllSlotIndice()
    {
        List<int> allSlotIndexList = new List<int>();
        allSlotIndexList.AddRange(this.ActiveSlotIndexList.Where(slotIndex => slotIndex > 0));
        allSlotIndexList.AddRange(this.PassiveSlotIndexList.Where(slotIndex => slotIndex > 0));
        return allSlotIndexList;
    }

    /// <summary>
    /// Both locks are taken active then passive, the same nesting as RemoveEquipedCardSlotIndex and
    /// ClearEquipedCardSlotIndex. Asking about -1 matches any empty placeholder.
    /// </summary>
    public bool IsEquipedCardSlotIndex(int index)
    {
        lock (ActiveSlotIndexList)
        {
            lock (PassiveSlotIndexList)
            {
                if (ActiveSlotIndexList.Contains(index))
                    return true;
                if (PassiveSlotIndexList.Contains(index))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the first match is cleared, searching active before passive. It is overwritten with -1,
    /// so the list length and the other positions are kept.
    /// </summary>
    public bool RemoveEquipedCardSlotIndex(int cardSlotIndex)
    {
        lock (ActiveSlotIndexList)
        {
            lock (PassiveSlotIndexList)
            {
                for (int listIndex = 0; listIndex < ActiveSlotIndexList.Count; listIndex++)
                {
                    if (ActiveSlotIndexList[listIndex] == cardSlotIndex)
                    {
                        ActiveSlotIndexList[listIndex] = -1;
                        return true;
                    }
                }
                for (int listIndex = 0; listIndex < PassiveSlotIndexList.Count; listIndex++)
                {
                    if (PassiveSlotIndexList[listIndex] == cardSlotIndex)
                    {
                        PassiveSlotIndexList[listIndex] = -1;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rejects negative slots and cards already anywhere in this deck, so one card cannot hold two
    /// positions; a card already at listIndex is overwritten.
    /// </summary>
    public void SetActiveCardSlotIndex(int cardSlotIndex, int listIndex)
    {
        if (cardSlotIndex < 0 || IsEquipedCardSlotIndex(cardSlotIndex))
            return;

        lock (ActiveSlotIndexList)
        {
            // Past the end, the gap is padded with -1 first: with Count 2 and listIndex 4,
            // blankIndex is 2, two -1 entries are added and the card lands at index 4.
            if (ActiveSlotIndexList.Count <= listIndex)
            {
                for (int blankIndex = listIndex - ActiveSlotIndexList.Count, myIndex = 0;
                     myIndex < blankIndex;
                     myIndex++)
                {
                    ActiveSlotIndexList.Add(-1);
                }
                ActiveSlotIndexList.Add(cardSlotIndex);
            }
            else
            {
                ActiveSlotIndexList[listIndex] = cardSlotIndex;
            }
        }
    }

    /// <summary>
    /// Bulk replace: the values are copied unchanged, placeholders included, without the checks
    /// done by the single-slot overload.
    /// </summary>
    public void SetActiveCardSlotIndex(ICollection<int> indices)
    {
        lock (ActiveSlotIndexList)
        {
            ActiveSlotIndexList.Clear();
            ActiveSlotIndexList.AddRange(indices);
        }
    }

    /// <summary>
    /// Passive twin of the single-slot active setter, with the same checks and the same -1 padding.
    /// </summary>
    public void SetPassiveCardSlotIndex(int cardSlotIndex, int listIndex)
    {
        if (cardSlotIndex < 0 || IsEquipedCardSlotIndex(cardSlotIndex))
            return;

        lock (PassiveSlotIndexList)
        {
            if (PassiveSlotIndexList.Count <= listIndex)
            {
                for (int blankIndex = listIndex - PassiveSlotIndexList.Count, myIndex = 0;
                     myIndex < blankIndex;
                     myIndex++)
                {
                    PassiveSlotIndexList.Add(-1);
                }
                PassiveSlotIndexList.Add(cardSlotIndex);
            }
            else
            {
                PassiveSlotIndexList[listIndex] = cardSlotIndex;
            }
        }
    }

    public void SetPassiveCardSlotIndex(ICollection<int> indices)
    {
        lock (PassiveSlotIndexList)
        {
            PassiveSlotIndexList.Clear();
            PassiveSlotIndexList.AddRange(indices);
        }
    }

    public void ClearEquipedCardSlotIndex()
    {
        lock (ActiveSlotIndexList)
        {
            lock (PassiveSlotIndexList)
            {
                ActiveSlotIndexList.Clear();
                PassiveSlotIndexList.Clear();
            }
        }
    }

    /// <summary>
    /// Returns the first active entry, which can be -1; an empty active list makes the indexer
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public int GetLeaderCardSlotIndex()
    {
        lock (ActiveSlotIndexList)
        {
            return this.ActiveSlotIndexList[0];
        }
    }

    /// <summary>
    /// The deck's role is the role of its first resolvable card. The LeaderCardBitMap bit for
    /// DeckNo picks the list: unset scans the active list, set scans the passive one. Slots with no
    /// user card, such as -1, or with no card data are skipped, and if none resolve the result is
    /// Wild.
    /// </summary>
    public CardRoleType GetDeckRoleType()
    {
        //기존에 리더카드인덱스 번호를 ActiveSlotIndexList에 맨 앞에 붙였는데
        // 이제는 유저값으로 리더카드를 구분해서 passive도 확인해보도록 한다.
        bool isActiveCard = !PersistentScene.Static.LeaderCardBitMap.IsSet(this.DeckNo);

        if (isActiveCard == true)
        {
            lock (ActiveSlotIndexList)
            {
                foreach (int slotIndex in ActiveSlotIndexList)
                {
                    UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
                    if (userCardInfo == null)
                        continue;
                    CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                    if (cardData == null)
                        continue;
                    return cardData.Role;
                }
            }
        }
        else
        {
            lock (PassiveSlotIndexList)
            {
                foreach (int slotIndex in PassiveSlotIndexList)
                {
                    UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
                    if (userCardInfo == null)
                        continue;
                    CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                    if (cardData == null)
                        continue;
                    return cardData.Role;
                }
            }
        }

        return CardRoleType.Wild;
    }

    /// <summary>
    /// Adds the MixCardData Cost of each resolvable card in both lists, built with CheckPersistent;
    /// unresolvable entries such as -1 add nothing.
    /// </summary>
    public int GetDeckCost(bool applyBoost = false)
    {
        int totalCost = 0;

        lock (ActiveSlotIndexList)
        {
            foreach (int slotIndex in ActiveSlotIndexList)
            {
                UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
                if (userCardInfo == null)
                    continue;

                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if (cardData == null)
                    continue;

                MixCardData mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);

                totalCost += mixCardData.Cost;
            }
        }

        lock (PassiveSlotIndexList)
        {
            foreach (int slotIndex in PassiveSlotIndexList)
            {
                UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
                if (userCardInfo == null)
                    continue;

                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if (cardData == null)
                    continue;

                MixCardData mixCardData = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);

                totalCost += mixCardData.Cost;
            }
        }

        return totalCost;
    }

    /// <summary>
    /// Deck 0 gives 'A' and deck 2 gives 'C'.
    /// </summary>
    public char GetDeckName()
    {
        return (char)('A' + this.DeckNo);
    }
}

/// <summary>
/// Decks keyed by deck number; enumeration yields the dictionary's values.
/// </summary>
public class UserCardDeckManager : System.Collections.IEnumerable, IEnumerable<UserCardDeck>
{
    private Dictionary<int, UserCardDeck> _deckDictionary = new Dictionary<int, UserCardDeck>();

    /// <summary>
    /// Read from the shared account info on every access, so it may name a deck that is not yet in
    /// the dictionary.
    /// </summary>
    public int CurrentDeckNo
    {
        get
        {
            return PersistentScene.Static.AccountInfo.CurrentDeckNo;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, UserCardDeck> GetDeckDictionary()
    {
        return this._deckDictionary;
    }
    /// <summary>
    /// Rebuilds this manager as a deep copy: each deck is recreated and its lists are copied, so
    /// the two managers share no deck objects.
    /// </summary>
    public void CopyFrom(UserCardDeckManager other)
    {
        this._deckDictionary.Clear();
        foreach (KeyValuePair<int, UserCardDeck> otherData in other._deckDictionary)
        {
            UserCardDeck newDeck = new UserCardDeck(otherData.Value.DeckNo);
            newDeck.CopyFrom(otherData.Value);
            this._deckDictionary.Add(otherData.Key, newDeck);
        }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if deckNo is already present.
    /// </summary>
    public void AddUserCardDeck(int deckNo, UserCardDeck userCardDeck)
    {
        this._deckDictionary.Add(deckNo, userCardDeck);
    }

    public UserCardDeck GetUserCardDeck(int deckNo)
    {
        UserCardDeck userCardDeck = null;
        this._deckDictionary.TryGetValue(deckNo, out userCardDeck);
        return userCardDeck;
    }

    public UserCardDeck GetCurrentUserCardDeck()
    {
        return this.GetUserCardDeck(this.CurrentDeckNo);
    }

    /// <summary>
    /// Creates and registers an empty deck when none exists, so the slot setters below work for a
    /// deck number seen for the first time.
    /// </summary>
    private UserCardDeck GetOrAddUserCardDeck(int deckNo)
    {
        UserCardDeck userCardDeck = this.GetUserCardDeck(deckNo);

        if (userCardDeck == null)
        {
            userCardDeck = new UserCardDeck(deckNo);

            this.AddUserCardDeck(deckNo, userCardDeck);
        }

        return userCardDeck;
    }

    public IEnumerator<UserCardDeck> GetEnumerator()
    {
        return this._deckDictionary.Values.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    /// <summary>
    /// A null array returns early, so no deck is created; otherwise the whole active list is
    /// replaced.
    /// </summary>
    public void SetActiveCardSlotIndex(int deckNo, int[] indices)
    {
        if (indices == null)
            return;

        UserCardDeck userCardDeck = this.GetOrAddUserCardDeck(deckNo);
        userCardDeck.SetActiveCardSlotIndex(indices);
    }

    public void SetPassiveCardSlotIndex(int deckNo, int[] indices)
    {
        if (indices == null)
            return;

        UserCardDeck userCardDeck = this.GetOrAddUserCardDeck(deckNo);
        userCardDeck.SetPassiveCardSlotIndex(indices);
    }

    /// <summary>
    /// Records the highest CardRarity among cards in any deck for Dealer, Healer and Tanker only,
    /// starting each from None. Other roles fail TryGetValue and are ignored. Rarity is compared by
    /// its numeric enum value, so a Dealer at 3 and another at 5 leave Dealer at 5, and a role with
    /// no cards stays None.
    /// </summary>
    public Dictionary<CardRoleType, CardRarity> GetBestRarityEachRole()
    {
        Dictionary<CardRoleType, CardRarity> bestRarityMap = new Dictionary<CardRoleType, CardRarity>()
        {
            { CardRoleType.Dealer, CardRarity.None},
            { CardRoleType.Healer, CardRarity.None},
            { CardRoleType.Tanker, CardRarity.None}
        };

        foreach (KeyValuePair<int, UserCardDeck> data in this._deckDictionary)
        {
            if (data.Value == null)
                continue;

            List<int> allDeckSlotIndice = data.Value.GetAllSlotIndice();
            foreach (int slotIndex in allDeckSlotIndice)
            {
                CardData cardData = PersistentScene.Static.UserCardInfoList.GetCardData(slotIndex);
                CardRarity rarityResult;

                if (cardData != null && bestRarityMap.TryGetValue(cardData.Role, out rarityResult))
                {
                    CardRarity thisRarity = (CardRarity)cardData.Rarity;

                    if (rarityResult < thisRarity)
                    {
                        bestRarityMap[cardData.Role] = thisRarity;
                    }
                }
            }
        }

        return bestRarityMap;
    }

    public void Clear()
    {
        this._deckDictionary.Clear();
    }

    public void Clear(int deckNo)
    {
        this._deckDictionary.Remove(deckNo);
    }

    public bool IsEquipedCardSlotIndex(int deckNo, int index)
    {
        UserCardDeck userCardDeck = this.GetUserCardDeck(deckNo);
        if (userCardDeck == null)
            return false;
        return userCardDeck.IsEquipedCardSlotIndex(index);
    }

    /// <summary>
    /// True if the slot is in any deck; IsBurnAbleCard relies on this.
    /// </summary>
    public bool IsEquipedCardSlotIndex(int slotIndex)
    {
        foreach (UserCardDeck userCardDeck in this._deckDictionary.Values)
        {
            if (userCardDeck.IsEquipedCardSlotIndex(slotIndex))
                return true;
        }
        return false;
    }

    /// <summary>
    /// In each deck, only the first position holding the card becomes -1.
    /// </summary>
    public void UnequipFromAllDeck(int cardSlotIndex)
    {
        foreach (UserCardDeck userCardDeck in this)
        {
            userCardDeck.RemoveEquipedCardSlotIndex(cardSlotIndex);
        }
    }

    /// <summary>
    /// Sums Attack and Hp into longs over the deck's positive slots. applyBoost picks
    /// CheckPersistent, otherwise Unapply is used. Unresolvable slots add nothing, so an empty deck
    /// yields 0 and 0.
    /// </summary>
    public static void CalculateDeckStat(UserCardDeck userCardDeck, out long atkValue, out long hpValue, bool applyBoost)
    {
        atkValue = 0;
        hpValue = 0;

        foreach (int slotIndex in userCardDeck.GetAllSlotIndice())
        {
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex);
            if (userCardInfo == null)
                continue;

            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
                continue;

            BoostCheckType boostCheckType = applyBoost ? BoostCheckType.CheckPersistent : BoostCheckType.Unapply;

            MixCardData mixCardData = new MixCardData(userCardInfo, cardData, boostCheckType);
            atkValue += mixCardData.Attack;
            hpValue += mixCardData.Hp;
        }
    }

    /// <summary>
    /// The leader is read from deck 0's first active position, whatever CurrentDeckNo is. A missing
    /// deck 0 or an empty active list gives -1, and otherwise the stored entry is returned as it
    /// is.
    /// </summary>
    public int GetLeaderCardSlotIndex()
    {
        UserCardDeck userCardDeck = GetUserCardDeck(0);
        if (userCardDeck == null)
            return -1;

        if (!userCardDeck.ActiveSlotIndexList.Any())
            return -1;

        int leaderCardSlotIndex = userCardDeck.ActiveSlotIndexList[0];

        return leaderCardSlotIndex;
    }

    /// <summary>
    /// Null when no user card has that slot index.
    /// </summary>
    public UserCardInfo GetLeaderCardInfo()
    {
        int leaderCardSlotIndex = GetLeaderCardSlotIndex();
        UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(leaderCardSlotIndex);
        return userCardInfo;
    }
}
