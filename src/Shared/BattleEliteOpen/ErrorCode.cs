/*
 * Result codes for opening an elite battle: None is zero, Already is one and Current is two.
 */
namespace Shared.BattleEliteOpen
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        Already,
        Current
    }
}
