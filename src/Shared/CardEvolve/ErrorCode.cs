/*
 * Result codes for card evolution, numbered zero to six in declaration order; EvolvePoint is
 * three.
 */
namespace Shared.CardEvolve
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NotFusionableCard,
        MaxEvolveCount,

        EvolvePoint,

        LeaderCardUnable,
        InvalidKey,
        Refresh
    }
}
