/*
 * Result codes for card enhancement, numbered zero to five in declaration order.
 */
namespace Shared.CardEnhance
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        NotFusionableCard,
        MaxEnhanceCount,
        LeaderCardUnable,
        InvalidKey,
        Refresh
    }
}
