/*
 * Result codes for token purchases; InvalidItemId is one, after None at zero.
 */
namespace Shared.BuyToken
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        InvalidItemId,
    }
}
