/*
 * Result codes for monthly purchases; InvalidItemId is one, after None at zero.
 */
namespace Shared.BuyMonthly
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        InvalidItemId,
    }
}
