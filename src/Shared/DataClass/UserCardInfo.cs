/*
 * Holds one card's serializable state: slot, number, level, experience, enhance and evolve
 * progress, and view and lock flags. Each constructor fills only the fields its source carries and
 * leaves the rest at their defaults. GetClone and CopyData copy every field. The three check
 * methods read this state against CardData.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserCardInfo
    {
        public UserCardInfo()
        {
        }

        /// <summary>
        /// A level 1 card of that number, for showing master data as a card.
        /// </summary>
        public UserCardInfo(CardData cardData)
        {
            CardNumber = cardData.Number;
            // Only the number and level are set, so the slot, experience and evolve fields stay at
            // zero.
            Level = 1;
        }

        /// <summary>
        /// A monster shown as a card uses its image card, as ShowCardInfo does for monsters.
        /// </summary>
        public UserCardInfo(MonsterData monsterData)
        {
            CardNumber = monsterData.ImageIndex;
            EvolveCount = monsterData.ImageGrade;
            Level = 1;
        }

        public UserCardInfo(ShowCardInfo showCardInfo)
        {
            CardNumber = showCardInfo.Number;
            Level = showCardInfo.Level;
            EvolveCount = showCardInfo.Evolve;
            SelectedEvolveOffset = showCardInfo.EvolveOffset;
        }

        public UserCardInfo(CardSlotInfo cardSlotInfo)
        {
            // Only the slot, number and creation time come across, so Level stays 0, unlike the
            // master-data constructors.
            SlotIndex = cardSlotInfo.SlotIndex;
            CardNumber = cardSlotInfo.CardNumber;
            CreatedTimeMs = cardSlotInfo.CreatedTimeMs;
        }

        /// <summary>
        /// The reverse of RewardBoxDataCard(UserCardInfo).
        /// </summary>
        public UserCardInfo(RewardBoxDataCard rewardBoxDataCard)
        {
            CardNumber = rewardBoxDataCard.CardNumber;
            Level = rewardBoxDataCard.CardLevel;
            EnhanceCount = rewardBoxDataCard.CardEnhance;
            EvolveCount = rewardBoxDataCard.CardEvolve;
            SpeicialView = rewardBoxDataCard.CardSpeicialView;
        }

        public UserCardInfo(GachaRoomCardInfo gachaRoomCardInfo)
        {
            CardNumber = gachaRoomCardInfo.Number;
            Level = gachaRoomCardInfo.Level;
            // EvolveCount stays 0, so GetSelectedEvolveCount yields stage 0 for a gacha card.
            SpeicialView = gachaRoomCardInfo.SpeicialView;
        }

        public int SlotIndex { get; set; }
        public int CardNumber { get; set; }
        public int Level { get; set; }
        public long Exp { get; set; }
        public int EnhanceCount { get; set; }
        public int EvolveCount { get; set; }
        public long EvolveExp { get; set; }
        public bool SpeicialView { get; set; }
        public long CreatedTimeMs { get; set; }
        public bool Locked { get; set; }
        public int EnhanceOverCount { get; set; }
        public int SelectedEvolveOffset { get; set; }

        /// <summary>
        /// A shallow copy is enough because every property is a value type, so the clone shares no
        /// state with this card.
        /// </summary>
        public UserCardInfo GetClone()
        {
            return (UserCardInfo)MemberwiseClone();
        }

        /// <summary>
        /// Overwrites all twelve properties in place, so existing references to this object see the
        /// new values; data must not be null.
        /// </summary>
        public void CopyData(UserCardInfo data)
        {
            SlotIndex = data.SlotIndex;
            CardNumber = data.CardNumber;
            Level = data.Level;
            Exp = data.Exp;
            EnhanceCount = data.EnhanceCount;
            EvolveCount = data.EvolveCount;
            EvolveExp = data.EvolveExp;
            SpeicialView = data.SpeicialView;
            CreatedTimeMs = data.CreatedTimeMs;
            Locked = data.Locked;
            EnhanceOverCount = data.EnhanceOverCount;
            SelectedEvolveOffset = data.SelectedEvolveOffset;
        }

        /// <summary>
        /// The evolve stage whose illustration is shown: SelectedEvolveOffset (0 or less) counts back
        /// from EvolveCount. Unique cards have one illustration, stage 0.
        /// </summary>
        public int GetSelectedEvolveCount(CardData cardData)
        {
            // A null cardData skips the unique check and falls through to the offset calculation.
            if (cardData != null && cardData.IsUnique())
            {
                return 0;
            }

            // Example: EvolveCount 3 with offset -1 gives stage 2; offset -5 would give -2, which
            // is clamped to 0.
            return Math.Max(EvolveCount + SelectedEvolveOffset, 0);
        }

        /// <summary>
        /// Over-enhancing starts once the normal enhance cap is reached.
        /// </summary>
        public bool IsEnhanceOverable(CardData cardData)
        {
            // Example: with a cap of 5 this returns true at 5 or more and false at 4; cardData
            // must not be null here.
            return EnhanceCount >= cardData.EnhanceCount;
        }

        public bool CheckSpeicialViewAllowed(CardData cardData)
        {
            // Both the card's own flag and the master data's permission must be set; cardData is
            // read only when the flag is true.
            return SpeicialView && cardData.AllowSpecialView;
        }
    }
}
