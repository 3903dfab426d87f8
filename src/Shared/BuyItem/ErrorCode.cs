/*
 * Result codes for item purchases; ShopDisabled holds value one and None holds zero.
 */
namespace Shared.BuyItem
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        ShopDisabled
    }
}
