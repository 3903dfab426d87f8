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
    /// Whether a card may fill a synthesize material place: a joker fits any place where jokers
    /// are allowed; any other card needs the place's level and, when the place lists skills, one
    /// of them.
    /// </summary>
    public static bool CheckUniqueMaterialValid(UserCardInfo userCardInfo, CardData cardData, CraftUniqueDataSub materialInfo, bool jokerUsable)
    {
        if (userCardInfo == null || cardData == null || materialInfo == null)
        {
            return false;
        }
        if (jokerUsable && cardData.FusionType == (int)FusionType.Joker)
        {
            return true;
        }
        return userCardInfo.Level >= materialInfo.Level
            && (materialInfo.SkillList.Length == 0 || System.Array.IndexOf(materialInfo.SkillList, cardData.SkillIndex) >= 0);
    }

    /// <summary>
    /// How many of an item's count the material cards take off. The synthesize is charged the
    /// recipe's full counts (the server asks them whole), so none.
    /// </summary>
    public static int GetUniqueMaterialSaleCount(int itemCount, CraftUniqueData recipeData, CommonTableData commonTableData, System.Collections.Generic.List<CraftUniqueSaleInfo> saleInfoList)
    {
        return 0;
    }
}
