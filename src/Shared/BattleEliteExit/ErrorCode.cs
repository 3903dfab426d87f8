/*
 * Result codes for exiting an elite battle; values follow declaration order, starting with None at
 * zero.
 */
namespace Shared.BattleEliteExit
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NoBattle,
        OtherBattle
    }
}
