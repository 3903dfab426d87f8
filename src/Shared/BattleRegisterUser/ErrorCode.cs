/*
 * Result codes for user registration, numbered zero through six in declaration order.
 */
namespace Shared.BattleRegisterUser
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NoBattle,
        Full,
        Already,
        Current,
        LevelLimit,
        Elite
    }
}
