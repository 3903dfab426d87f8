/*
 * Messages for the "usecoupon" service. The request sends a coupon code. The response returns an
 * ErrorCode, the coupon code, and a title and message string.
 */
using Shared.DataClass;

namespace Shared.UseCoupon
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "usecoupon";
        public string CouponCode { get; set; }
        public Request() : base() { }
    }
    
    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
        public string CouponCode { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public Response() : base() { }
    }
}
