/*
 * Messages for the "torvatra_payment_complete" service. The request sends a PaymentId and a shop
 * cash index. The response returns the resulting Cash, FreeCash, Money and Fp plus a
 * UserRewardInfo.
 */
using Shared.DataClass;

namespace Shared.TorvatraPaymentComplete
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "torvatra_payment_complete";
        public string PaymentId { get; set; }
        /// <summary>
        /// This is the same PaymentId and ShopCashIndex pair that the torvatra_payment_published
        /// request carries.
        /// </summary>
        public int ShopCashIndex { get; set; }
        public Request() : base() { }   
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public long ResultCash { get; set; }
        public long ResultFreeCash { get; set; }
        public long ResultMoney { get; set; }
        public int ResultFp { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
	}
}
