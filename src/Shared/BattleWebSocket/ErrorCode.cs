/*
 * Result codes for the battle websocket: None is zero, Failed is one and NonExist is two.
 */
namespace Shared.BattleWebSocket
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        Failed,
        NonExist
    }
}
