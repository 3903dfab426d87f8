/*
 * Messages for the "craft/data" service. Neither message adds data to its base except the
 * response's ErrorCode.
 */
using Shared.DataClass;

namespace Shared.CraftData
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "craft/data";
    }
    
    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
    }

}
