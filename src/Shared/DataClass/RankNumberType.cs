/*
 * Rank figure kinds, either an absolute number or a percentage, with None as zero.
 */
namespace Shared.DataClass
{
    public enum RankNumberType
    {
        None = 0,
        Abs = 1,
        Percent = 2
    }
}
