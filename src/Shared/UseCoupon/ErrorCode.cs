/*
 * Coupon error codes: None is 0, SystemError is 1, and so on up to ExceededMaxUseCountInEvent at
 * 5.
 */
namespace Shared.UseCoupon
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        SystemError,		//システムエラー
        InvalidCouponCode,	//存在しないクーポンコード
        InvalidDate,		//有効期間外
        ExceededMaxUseCount,	//使用限度回数超え
        ExceededMaxUseCountInEvent,	//記念イベント中ユーザの使用限度回数超え
    }
}
