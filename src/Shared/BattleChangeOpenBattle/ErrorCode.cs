/*
 * Result codes for changing an open battle; AlreadyOpen follows None as value one.
 */
namespace Shared.BattleChangeOpenBattle
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        AlreadyOpen
    }
}
