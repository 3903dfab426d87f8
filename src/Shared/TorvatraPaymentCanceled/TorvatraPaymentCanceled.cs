/*
 * Messages for the "torvatra_payment_canceled" service. The request sends a PaymentId, and the
 * response returns an ErrorCode and the PaymentId as a string.
 */
using Shared.DataClass;

namespace Shared.TorvatraPaymentCanceled
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "torvatra_payment_canceled";
        public string PaymentId { get; set; }
        public Request() : base() { }   
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public string PaymentId { get; set; }
	}
}
