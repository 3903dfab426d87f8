public static class SummonBattleCalculator
{
    /// <summary>
    /// Summon stones for a monster level: one per Summon_Level_Per_Cost levels, rounded up
    /// (10 a stone: level 30 costs 3).
    /// </summary>
    public static int GetSummonCost(int level, CommonTableData commonTableData)
    {
        int levelPerCost = commonTableData.Summon_Level_Per_Cost;
        if (levelPerCost <= 0 || level <= 0)
        {
            return 0;
        }

        return (level + levelPerCost - 1) / levelPerCost;
    }
}
