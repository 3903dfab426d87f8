/*
 * Result codes for starting a challenge: None is zero and Already is one.
 */
namespace Shared.BattleChallengeStart
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        Already,
    }
}
