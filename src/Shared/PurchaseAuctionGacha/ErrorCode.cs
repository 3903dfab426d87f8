/*
 * PurchaseAuctionGacha error codes: None is 0, and the other seven members follow by position, up
 * to MileageNotEnough at 7.
 */
namespace Shared.PurchaseAuctionGacha
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        NotExist,
        SoldOut,
        RoundTimeout,
        ExceedMaximum,
        InavlidRequest,
        UnavalablePause,
        MileageNotEnough,
    }
}
