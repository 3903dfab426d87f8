/*
 * Messages for the "getauctiongachareward" service. The request adds nothing. The response returns
 * an ErrorCode plus reward info and reward token info as strings.
 */
using Shared.DataClass;

namespace Shared.GetAuctionGachaReward
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "getauctiongachareward";
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public string RewardInfo { get; set; }
        public string RewardTokenInfo { get; set; }
	}
}
