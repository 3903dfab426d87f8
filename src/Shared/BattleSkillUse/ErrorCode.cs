/*
 * Result codes for skill use, implicitly numbered zero to four in declaration order.
 */
namespace Shared.BattleSkillUse
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        BattleNonExist,
        UserNonExist,
        UserDefeated,
        BattleEnded
    }
}
