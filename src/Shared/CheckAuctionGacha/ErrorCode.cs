/*
 * Result codes for checking an auction gacha; NotExist is one, after None at zero.
 */
namespace Shared.CheckAuctionGacha
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,
        NotExist
    }
}
