namespace Shared.Helper
{
    public static class MoneyCalculator
    {
        /// <summary>
        /// Money for selling a card: its base cost times its level.
        /// </summary>
        public static int GetSellingValue(int baseCost, int level)
        {
            return baseCost * level;
        }

        /// <summary>
        /// Money for putting a card into storage, by rarity: CardStorage_Money_Cost[rarity - 1].
        /// </summary>
        public static int GetStorageValue(int rarity, CommonTableData commonTableData)
        {
            return CalculateHelper.GetArrayValue(commonTableData.CardStorage_Money_Cost, rarity - 1);
        }

        /// <summary>
        /// Money for an enhance: CardEnhance_Money_Cost for each step the result gains over the
        /// steps both cards bring. Steps lost to the gauge's end are paid back, so the cost can be
        /// negative. Example: cost 100, base 3 and burn 2 giving 6: 100; giving 5 (capped): 0.
        /// </summary>
        public static int GetEnhanceCost(int resultEnhanceCount, int baseEnhanceCount, int burnEnhanceCount, CommonTableData commonTableData)
        {
            return commonTableData.CardEnhance_Money_Cost * (resultEnhanceCount - baseEnhanceCount - burnEnhanceCount);
        }

        /// <summary>
        /// Money for burning one card into an evolve: the burned card's level times the per-level
        /// cost at the base's evolve count, CardEvolve_Money_Cost[evolveCount] (the last entry
        /// beyond the end).
        /// </summary>
        public static int GetEvolveExpCost(int burnCardLevel, int baseEvolveCount, CommonTableData commonTableData)
        {
            return burnCardLevel * CalculateHelper.GetArrayValue(commonTableData.CardEvolve_Money_Cost, baseEvolveCount, arrangeOverIndex: true);
        }
    }
}
