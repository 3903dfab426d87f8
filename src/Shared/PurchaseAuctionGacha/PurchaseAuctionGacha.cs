/*
 * Messages for the "purchase_auction_gacha" service. The request names an auction gacha id, a
 * round count, a cube count and whether mileage is used. The response returns the updated auction
 * state, balances and ticket.
 */
using Shared.DataClass;

namespace Shared.PurchaseAuctionGacha
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "purchase_auction_gacha";

        public int AuctionGachaId { get; set; }
        public int RoundCount { get; set; }
        public int CubeCount { get; set; }
        public bool IsMileageUsing { get; set; }

        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public AuctionGachaData AuctionGachaData { get; set; }
        public AuctionGachaProgressData AuctionGachaProgressData { get; set; }
        /// <summary>
        /// UseTicket is sent alongside the resulting Ticket item, so the client gets both the flag
        /// and the ticket's state in one reply.
        /// </summary>
        public bool UseTicket { get; set; }
        public long ResultCash { get; set; }
        public long ResultFreeCash { get; set; }
        public int ResultAuctionVp { get; set; }
        public UserItemData Ticket { get; set; }
        public int Cost1Price { get; set; }
	}
}
