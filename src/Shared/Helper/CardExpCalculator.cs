using System;
using Shared.DataClass;

namespace Shared.Helper
{
    /// <summary>
    /// Card experience rules of enhancing (binding a card with a copy or a bind card), evolving and
    /// empowering (unique cards). A burned card hands on its base experience plus all the level
    /// experience it has gathered (CardExpData.StackedExp of its level plus its Exp).
    /// </summary>
    public static class CardExpCalculator
    {
        /// <summary>
        /// Evolve points a normal card needs to leave evolveCount: EvolveReqPoint[evolveCount], 0
        /// past its end.
        /// </summary>
        public static long GetEvolveReqExp(int evolveCount, CardData cardData)
        {
            return CalculateHelper.GetArrayValue(cardData.EvolveReqPoint, evolveCount);
        }

        /// <summary>
        /// Evolve points a burned card gives: its BaseExp times the event buff's magnification.
        /// </summary>
        public static double GetEvolveExp(UserCardInfo userCardInfo, CommonTableData commonTableData, double buffMagnification, CardData cardData, GetCardExpFunc getCardExp)
        {
            return cardData.BaseExp * buffMagnification;
        }

        /// <summary>
        /// Empower points a burned card gives to a unique card: its BaseExp.
        /// </summary>
        public static long GetEmpowerExp(UserCardInfo userCardInfo, CardData cardData, CommonTableData commonTableData)
        {
            return cardData.BaseExp;
        }

        /// <summary>
        /// Level experience a burned card gives in an evolve.
        /// </summary>
        public static long GetEvolveExpAdd(UserCardInfo userCardInfo, CardData cardData, CommonTableData commonTableData, GetCardExpFunc getCardExp)
        {
            return GetBurnExp(userCardInfo, cardData, getCardExp);
        }

        /// <summary>
        /// Level experience a burned card gives in an enhance.
        /// </summary>
        public static long GetEnhanceExpAdd(UserCardInfo userCardInfo, CardData cardData, CommonTableData commonTableData, GetCardExpFunc getCardExp)
        {
            return GetBurnExp(userCardInfo, cardData, getCardExp);
        }

        static long GetBurnExp(UserCardInfo userCardInfo, CardData cardData, GetCardExpFunc getCardExp)
        {
            CardExpData expData = getCardExp(userCardInfo.Level);
            return cardData.BaseCardExp + (expData != null ? expData.StackedExp : 0L) + userCardInfo.Exp;
        }

        /// <summary>
        /// Adds expAdd to level and exp and raises the level while the exp reaches the level's
        /// NextLevelExp. Where the table has no next level, the rest is handed back in expAdd and
        /// resultExp is 0; otherwise expAdd comes back 0.
        /// Example: level 1 exp 30, add 100, NextLevelExp 50 then 60: level 3 with exp 20.
        /// </summary>
        public static void GetExpUpResult(int level, long exp, ref long expAdd, out int resultLevel, out long resultExp, GetCardExpFunc getCardExp)
        {
            StepUp(level, exp, ref expAdd, out resultLevel, out resultExp, lv => getCardExp(lv) == null ? 0L : getCardExp(lv).NextLevelExp);
        }

        /// <summary>
        /// The same for empower points against NextEmpowerExp of each evolve count.
        /// </summary>
        public static void GetEmpowerResult(int evolveCount, long evolveExp, ref long point, out int resultEvolveCount, out long resultExp, GetCardExpFunc getCardExp)
        {
            StepUp(evolveCount, evolveExp, ref point, out resultEvolveCount, out resultExp, lv => getCardExp(lv) == null ? 0L : getCardExp(lv).NextEmpowerExp);
        }

        static void StepUp(int step, long exp, ref long add, out int resultStep, out long resultExp, Func<int, long> need)
        {
            resultStep = step;
            resultExp = exp + add;
            add = 0;

            while (true)
            {
                long next = need(resultStep);
                if (next <= 0)
                {
                    add = resultExp;
                    resultExp = 0;
                    return;
                }

                if (resultExp < next)
                {
                    return;
                }

                resultExp -= next;
                resultStep++;
            }
        }

        public static bool CheckEnhanceResult(UserCardInfo baseUserCardInfo, CardData baseCardData, UserCardInfo burnUserCardInfo, CardData burnCardData)
        {
            int evolveCount, overCount, enhanceCount;
            return CheckEnhanceResult(baseUserCardInfo, baseCardData, burnUserCardInfo, burnCardData, out evolveCount, out overCount, out enhanceCount);
        }

        /// <summary>
        /// The result of binding burn into base; false when burn can't be bound to base or the
        /// enhance gauge would not change. The burn must be a copy (same card number) or a bind
        /// card: EnhanceAdd for bases up to its rarity, EnhanceOver for those that are also overable,
        /// EnhanceEasyOnly for EasyBindAble bases. A copy or an EnhanceAdd/EasyOnly card fills 1 + its own EnhanceCount cells up to the
        /// base's gauge (EnhanceCount + over count, the larger of both cards'); EnhanceOver adds one
        /// empty over cell. The evolve count becomes the larger of both.
        /// Example: gauge 5, base 1, copy 2: 4. Base 4, copy 2: 5.
        /// </summary>
        public static bool CheckEnhanceResult(UserCardInfo baseUserCardInfo, CardData baseCardData, UserCardInfo burnUserCardInfo, CardData burnCardData, out int evolveCount, out int enhanceOverCount, out int enhanceCount)
        {
            evolveCount = Math.Max(baseUserCardInfo.EvolveCount, burnUserCardInfo.EvolveCount);
            enhanceOverCount = baseUserCardInfo.EnhanceOverCount;
            enhanceCount = baseUserCardInfo.EnhanceCount;

            int bindType = burnCardData.IsBurnOnlyCard() ? burnCardData.FusionType : 0;
            bool bindable = burnUserCardInfo.CardNumber == baseUserCardInfo.CardNumber
                || (bindType == (int)CardFusionType.EnhanceAdd && baseCardData.Rarity <= burnCardData.Rarity)
                || (bindType == (int)CardFusionType.EnhanceOver && baseCardData.Rarity <= burnCardData.Rarity && baseUserCardInfo.IsEnhanceOverable(baseCardData))
                || (bindType == (int)CardFusionType.EnhanceEasyOnly && baseCardData.EasyBindAble);
            if (!bindable)
            {
                return false;
            }

            if (bindType == (int)CardFusionType.EnhanceOver)
            {
                enhanceOverCount++;
            }
            else
            {
                enhanceOverCount = Math.Max(enhanceOverCount, burnUserCardInfo.EnhanceOverCount);
                enhanceCount = Math.Min(enhanceCount + burnUserCardInfo.EnhanceCount + 1, baseCardData.EnhanceCount + enhanceOverCount);
            }

            return enhanceCount != baseUserCardInfo.EnhanceCount || enhanceOverCount != baseUserCardInfo.EnhanceOverCount;
        }

        /// <summary>
        /// True when the burn is a copy further along (higher level, or same level and more exp):
        /// the base's experience then goes onto the burn card's level and exp.
        /// </summary>
        public static bool CheckEnhanceBaseSwapForCardExp(UserCardInfo baseUserCardInfo, CardData baseCardData, UserCardInfo burnUserCardInfo, CardData burnCardData)
        {
            return burnUserCardInfo.CardNumber == baseUserCardInfo.CardNumber
                && (burnUserCardInfo.Level > baseUserCardInfo.Level
                    || (burnUserCardInfo.Level == baseUserCardInfo.Level && burnUserCardInfo.Exp > baseUserCardInfo.Exp));
        }

        /// <summary>
        /// A burn changes a normal base if it gives evolve points while the base can still evolve,
        /// or if the base is below its level cap (every burn gives level experience).
        /// </summary>
        public static bool CheckEvolveResult(UserCardInfo baseUserCardInfo, CardData baseCardData, UserCardInfo burnUserCardInfo, CardData burnCardData)
        {
            return (baseUserCardInfo.EvolveCount < baseCardData.EvolveCount && burnCardData.CheckEvolveExpExist())
                || baseUserCardInfo.Level < baseCardData.GetMaxLevel(baseUserCardInfo.EvolveCount);
        }

        /// <summary>
        /// The same for a unique base and empower points.
        /// </summary>
        public static bool CheckEmpowerResult(UserCardInfo baseUserCardInfo, CardData baseCardData, UserCardInfo burnUserCardInfo, CardData burnCardData)
        {
            return (baseUserCardInfo.EvolveCount < baseCardData.EvolveCount && GetEmpowerExp(burnUserCardInfo, burnCardData, null) > 0)
                || baseUserCardInfo.Level < baseCardData.GetMaxLevel(baseUserCardInfo.EvolveCount);
        }

        /// <summary>
        /// Breaking a card yields material unless it is a sell-only card.
        /// </summary>
        public static bool CheckBreakResult(UserCardInfo userCardInfo, CardData cardData)
        {
            return cardData.FusionType != (int)CardFusionType.SellOnly;
        }
    }
}
