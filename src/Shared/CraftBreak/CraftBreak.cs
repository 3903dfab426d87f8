/*
 * Messages for the "craft/break" service. The request lists card slot indices. The response
 * returns an ErrorCode, a UserRewardInfo and the resulting Money as a long.
 */
using Shared.DataClass;

namespace Shared.CraftBreak
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "craft/break";
        public int[] CardSlotIndice { get; set; }
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
        public long ResultMoney { get; set; }
    }

}
