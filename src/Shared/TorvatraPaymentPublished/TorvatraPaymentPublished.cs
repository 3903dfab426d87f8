/*
 * Messages for the "torvatra_payment_published" service. The request sends a PaymentId and a shop
 * cash index, and the response returns an ErrorCode and a PaymentId.
 */
using Shared.DataClass;

namespace Shared.TorvatraPaymentPublished
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "torvatra_payment_published";
        public string PaymentId { get; set; }
        public int ShopCashIndex { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public string PaymentId { get; set; }
	}
}
