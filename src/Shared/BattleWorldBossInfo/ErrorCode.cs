/*
 * Result codes for world boss info; NoBattle takes value one after None.
 */
namespace Shared.BattleWorldBossInfo
{
    [JsonSerializable] public enum ErrorCode
    {
        None,

        NoBattle
    }
}
