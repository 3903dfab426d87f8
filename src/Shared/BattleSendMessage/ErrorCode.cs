/*
 * Result codes for sending a message; None is zero and later members count up from one.
 */
namespace Shared.BattleSendMessage
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        BattleNonExist,
        BattleAlreadyStart,
        UserNotExist
    }
}
