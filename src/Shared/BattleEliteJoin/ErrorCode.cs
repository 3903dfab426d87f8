/*
 * Result codes for joining an elite battle; implicit values run from zero to five in declaration
 * order.
 */
namespace Shared.BattleEliteJoin
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NoBattle,
        Full,
        Already,
        Current,
        LevelLimit
    }
}
