using System;
using Shared.DataClass;

/// <summary>
/// A boosted card's stats: the card played at its level cap for its evolve step and its enhance
/// cap. The common table carries no boost figure of its own.
/// </summary>
public class BoostCardInfo
{
    public BoostCardInfo(UserCardInfo userCardInfo, CardData cardData, CommonTableData commonTableData)
    {
        Level = Math.Max(userCardInfo.Level, cardData.GetMaxLevel(userCardInfo.EvolveCount));
        int enhanceCount = cardData.GetEnhanceMaxCount(userCardInfo.EnhanceCount);
        Attack = cardData.GetAttack(Level, enhanceCount);
        Hp = cardData.GetHp(Level, enhanceCount);
        Cost = cardData.Cost;
    }

    public int Level { get; private set; }
    public long Attack { get; private set; }
    public long Hp { get; private set; }
    public int Cost { get; private set; }
}
