/*
 * Messages for the "checkauctiongacha" service. The request has no fields of its own and no
 * explicit constructor. The response returns auction gacha data, its progress data, two cube
 * counts and a Cost1Price.
 */
using Shared.DataClass;

namespace Shared.CheckAuctionGacha
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "checkauctiongacha";
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public AuctionGachaData AuctionGachaData { get; set; }
        public AuctionGachaProgressData AuctionGachaProgressData { get; set; }
        public int PurchasedCubeCount { get; set; }
        public int MileageCubeCount { get; set; }
        public int Cost1Price { get; set; }
	}
}
