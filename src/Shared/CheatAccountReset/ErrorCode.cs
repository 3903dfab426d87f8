/*
 * Result codes for the account reset cheat; the sole member None is zero.
 */
namespace Shared.CheatAccountReset
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None
    }
}
