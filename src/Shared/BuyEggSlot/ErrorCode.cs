/*
 * Result codes for egg slot purchases; NotEnoughCash is one, after None at zero.
 */
namespace Shared.BuyEggSlot
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        NotEnoughCash
    }
}
