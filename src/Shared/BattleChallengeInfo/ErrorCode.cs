/*
 * Result codes for challenge info requests; the only member is None, valued zero.
 */
namespace Shared.BattleChallengeInfo
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None
    }
}
