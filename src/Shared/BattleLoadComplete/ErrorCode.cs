/*
 * Result codes for load completion; NoBattle is one, after None at zero.
 */
namespace Shared.BattleLoadComplete
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NoBattle
    }
}
