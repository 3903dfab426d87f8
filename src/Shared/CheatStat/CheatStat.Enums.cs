/*
 * Stat cheat result codes plus CheatType, numbered in order from None at zero to NortatorCash at
 * eight.
 */
namespace Shared.CheatStat
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None
    }

    [JsonSerializable]
    public enum CheatType
    {
        None,

        Level,
        Sp,
        Bp,
        Money,
        Exp,
        Fp,
        Cash,
        NortatorCash
    }
}
