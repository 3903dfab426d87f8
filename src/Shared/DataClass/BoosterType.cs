/*
 * Booster kinds are numbered 1 to 4, with None as zero.
 */
namespace Shared.DataClass
{
    public enum BoosterType
    {
        None = 0,
        ExpAccount = 1,
        ExpCard = 2,
        Money = 3,
        Cost = 4,
    }
}
