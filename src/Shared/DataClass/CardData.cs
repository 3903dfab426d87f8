/*
 * Describes one card as a serializable table row and derives its displayed values from those
 * columns. The level cap, the enhance cap, and the attack and hp for a given level and enhance
 * count are computed from the base columns. Attack and hp share one private interpolation in
 * GetStat. The rarity, passive and fusion-type checks compare the int columns with enum values.
 * ApplyLocalizationData replaces only the name and description text from a localized row.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardData
    {
        public int Number { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public int ImageIndex { get; set; }
        public int SortOrder { get; set; }
        public int Sell { get; set; }
        public int Fusion { get; set; }
        public int Cost { get; set; }
        public int Sex { get; set; }
        public int Faction { get; set; }
        public int FusionType { get; set; }
        public int Rarity { get; set; }
        public bool AllowSpecialView { get; set; }
        public SpecialViewType SpecialViewType { get; set; }
        public int BaseCardExp { get; set; }
        public int BaseExp { get; set; }
        public int BaseCost { get; set; }
        public int BaseMaxLevel { get; set; }
        public long BaseHp { get; set; }
        public long BaseAtk { get; set; }
        public long MaxHp { get; set; }
        public long MaxAtk { get; set; }
        public int EnhanceCount { get; set; }
        public int EnhanceIncRate { get; set; }
        public int EvolveCount { get; set; }
        public int EvolveIncLevel { get; set; }
        public int[] EvolveReqPoint { get; set; }
        public int Passive { get; set; }
        public int SkillIndex { get; set; }
        public int SkillLevel { get; set; }
        public int PassiveSkillIndex { get; set; }
        public int PassiveSkillLevel { get; set; }
        public CardRoleType Role { get; set; }
        public int PortraitWidth { get; set; }
        public int PortraitHeight { get; set; }
        public int PortraitOffsetX { get; set; }
        public int PortraitOffsetY { get; set; }
        public float SpineScale { get; set; }
        public bool CraftPenaltyExist { get; set; }
        public bool EasyBindAble { get; set; }
        public string CardDesc { get; set; }
        public string Illustrator { get; set; }
        public int CollectionInvisible { get; set; }

        /// <summary>
        /// Compared with the int Fusion and FusionType columns.
        /// </summary>
        public enum FusionItem
        {
            None = 0,
            Errand = 1,
        }

        public string GetFullName()
        {
            // Without a family name, the given name stands alone with no leading space; a null
            // GivenName is then returned as null.
            if (!string.IsNullOrEmpty(FamilyName))
            {
                return FamilyName + " " + GivenName;
            }

            return GivenName;
        }

        /// <summary>
        /// Each evolve raises the level cap by EvolveIncLevel.
        /// </summary>
        public int GetMaxLevel(int evolveCount)
        {
            // With BaseMaxLevel 50, EvolveIncLevel 5 and evolveCount 2, the cap is 50 + 2 * 5 =
            // 60.
            return BaseMaxLevel + evolveCount * EvolveIncLevel;
        }

        /// <summary>
        /// A card enhanced past its cap (EnhanceOver) shows its own count as the maximum.
        /// </summary>
        public int GetEnhanceMaxCount(int enhanceCount)
        {
            // With EnhanceCount 5, a card enhanced to 7 gets 7, and one enhanced to 3 gets 5.
            return Math.Max(EnhanceCount, enhanceCount);
        }

        /// <summary>
        /// Passive 1 marks a passive card, 0 an active one.
        /// </summary>
        public bool IsActive()
        {
            return Passive == 0;
        }

        public bool IsUnique()
        {
            // Any Rarity value at or above QRare's counts, so this and IsSuperRare depend on the
            // numeric order of the CardRarity values.
            return Rarity >= (int)CardRarity.QRare;
        }

        public bool IsSuperRare()
        {
            return Rarity >= (int)CardRarity.SuperRare;
        }

        /// <summary>
        /// The enhance binders (FusionType 3 to 5) can only be burned as material.
        /// </summary>
        public bool IsBurnOnlyCard()
        {
            // FusionType is compared as an int, so a value matching none of the three enum values
            // fails the check.
            return FusionType == (int)CardFusionType.EnhanceAdd ||
                FusionType == (int)CardFusionType.EnhanceOver ||
                FusionType == (int)CardFusionType.EnhanceEasyOnly;
        }

        public bool CheckEvolveExpExist()
        {
            return FusionType == (int)CardFusionType.EvolveExp;
        }

        /// <summary>
        /// Grows linearly from BaseAtk at level 1 to MaxAtk at BaseMaxLevel, then each enhance adds
        /// EnhanceIncRate parts per ten thousand.
        /// </summary>
        public int GetAttack(int level, int enhanceCount)
        {
            return (int)GetStat(BaseAtk, MaxAtk, level, enhanceCount);
        }

        public int GetHp(int level, int enhanceCount)
        {
            return (int)GetStat(BaseHp, MaxHp, level, enhanceCount);
        }

        private long GetStat(long baseValue, long maxValue, int level, int enhanceCount)
        {
            long value = baseValue;
            // A card whose cap is 1 or less keeps its base value, which also avoids dividing by
            // zero.
            if (BaseMaxLevel > 1)
            {
                // Example: with BaseAtk 100, MaxAtk 1000, BaseMaxLevel 10 and level 4, the value
                // is 100 + 900 * 3 / 9 = 400. The product is taken before dividing, so integer
                // division truncates only once. A level above BaseMaxLevel carries the line on
                // past the max.
                value += (maxValue - baseValue) * (level - 1) / (BaseMaxLevel - 1);
            }

            // The enhance bonus is in parts per ten thousand: 400 with EnhanceIncRate 500 and 2
            // enhances gives 400 * 11000 / 10000 = 440. The count is widened to long before
            // multiplying.
            return value * (10000 + (long)enhanceCount * EnhanceIncRate) / 10000;
        }

        /// <summary>
        /// Takes over only the family name, given name and description from the localized row.
        /// </summary>
        public void ApplyLocalizationData(CardData data)
        {
            FamilyName = data.FamilyName;
            GivenName = data.GivenName;
            CardDesc = data.CardDesc;
        }
    }
}
