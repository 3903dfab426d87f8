/*
 * Bonus kinds FP, GOLD and SP are numbered 1 to 3, with None as zero.
 */
namespace Shared.DataClass
{
    public enum BonusType
    {
        None = 0,
        FP = 1,
        GOLD = 2,
        SP = 3,
    }
}
