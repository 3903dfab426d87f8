/*
 * Messages for the "craft/create" service. The request gives a recipe index. The response has the
 * same three fields as the craft/break response: ErrorCode, UserRewardInfo and ResultMoney.
 */
using Shared.DataClass;

namespace Shared.CraftCreate
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "craft/create";
        public int RecipeIndex { get; set; }
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
        public long ResultMoney { get; set; }
    }

}
