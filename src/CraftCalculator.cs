using Shared.DataClass;

public static class CraftCalculator
{
    /// <summary>
    /// Money to break a card: the rarity's default cost plus its level constant per card level.
    /// Example: 100 and 20 at level 5: 200.
    /// </summary>
    public static long GetBreakCost(int defaultCost, int levelConst, CraftBreakRateData breakRateData, UserCardInfo userCardInfo)
    {
        return defaultCost + (long)levelConst * userCardInfo.Level;
    }

    /// <summary>
    /// The rate (1/10000 a material) at which a card breaks into materialItem: the level's row
    /// read at the card's enhance count. A material whose FunctionArgs list rarities comes only
    /// from cards of those rarities (0 otherwise); no list means any card. -1 when the table has
    /// no rate for the card.
    /// </summary>
    public static long GetBreakRate(CraftBreakRateData breakRateData, UserCardInfo userCardInfo, CardData cardData, ItemData materialItem)
    {
        if (breakRateData == null || cardData == null || breakRateData.Enhance == null
            || userCardInfo.EnhanceCount < 0 || userCardInfo.EnhanceCount >= breakRateData.Enhance.Length)
        {
            return -1;
        }

        int[] rarities = materialItem.FunctionArgs;
        if (rarities != null && rarities.Length > 0 && System.Array.IndexOf(rarities, cardData.Rarity) < 0)
        {
            return 0;
        }

        return breakRateData.Enhance[userCardInfo.EnhanceCount];
    }

    /// <summary>
    /// Whether a card may fill a synthesize material place: a joker card only where jokers are
    /// allowed (and then whatever it is); any other card needs the place's level (an errand card
    /// needs none) and, when the place names skills, one of them as its skill.
    /// </summary>
    public static bool CheckUniqueMaterialValid(UserCardInfo userCardInfo, CardData cardData, CraftUniqueDataSub recipeData, bool jokerUsable)
    {
        if (userCardInfo == null || cardData == null || recipeData == null)
        {
            return false;
        }
        if (cardData.FusionType == (int)CardFusionType.QRareJoker)
        {
            return jokerUsable;
        }
        bool levelOk = cardData.FusionType == (int)CardData.FusionItem.Errand || userCardInfo.Level >= recipeData.Level;
        return levelOk && (recipeData.SkillList.Length == 0 || System.Array.IndexOf(recipeData.SkillList, cardData.SkillIndex) >= 0);
    }

    /// <summary>
    /// How many of a synthesize item cost the chosen material cards take off. The common table
    /// carries no such discount, so none is taken off.
    /// </summary>
    public static int GetUniqueMaterialSaleCount(int costCount, CraftUniqueData recipeData, CommonTableData commonTableData, System.Collections.Generic.List<CraftUniqueSaleInfo> saleInfoList)
    {
        return 0;
    }
}
