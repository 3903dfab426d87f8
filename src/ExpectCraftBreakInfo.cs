using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// What a craft break of the chosen cards is expected to give of one material: at least
/// ExpectMin, at most ExpectMax, and each card's leftover rate (per ten thousand) that may add
/// one more. IsExpect is false when a card has no break rate.
/// </summary>
public class ExpectCraftBreakInfo
{
    public ExpectCraftBreakInfo(bool isExpect, int expectMin, int expectMax, Dictionary<UserCardInfo, int> userCardInfo2RemainRate)
    {
        IsExpect = isExpect;
        ExpectMin = expectMin;
        ExpectMax = expectMax;
        UserCardInfo2RemainRate = userCardInfo2RemainRate;
    }

    public bool IsExpect { get; private set; }
    public int ExpectMin { get; private set; }
    public int ExpectMax { get; private set; }
    public Dictionary<UserCardInfo, int> UserCardInfo2RemainRate { get; private set; }
}
