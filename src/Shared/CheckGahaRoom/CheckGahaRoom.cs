/*
 * Messages for the "checkgacharoom" service. The request carries nothing beyond its base. The
 * response returns gacha room data, auction gacha progress, three premium price values and a
 * GachaSubInfo.
 */
using Shared.DataClass;

namespace Shared.CheckGahaRoom
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "checkgacharoom";
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public GachaRoomData[] GachaRoomDatas { get; set; }
        public AuctionGachaProgressData AuctionGachaData{ get; set; }

        /// <summary>
        /// These three price fields and GachaSubInfo also appear, with the same types, on
        /// Gacha.Response.
        /// </summary>
        public int PremiumGachaPrice { get; set; }
        public int Premium11GachaPrice { get; set; }
        public int PremiumRole11GachaPrice { get; set; }
        public GachaSubInfo GachaSubInfo { get; set; }
	}
}
