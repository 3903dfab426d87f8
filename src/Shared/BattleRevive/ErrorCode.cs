/*
 * Result codes for revive; reordering the members would change their implicit numbers.
 */
namespace Shared.BattleRevive
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        BattleNonExist,
        UserNonExist,
        UserNotDefeted,
        BattleEnded
    }
}
