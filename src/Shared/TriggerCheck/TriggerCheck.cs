/*
 * Messages for the "triggercheck" service. The response carries only an ExistTriggerArea flag and
 * no ErrorCode of its own.
 */
using Shared.DataClass;

namespace Shared.TriggerCheck
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "triggercheck";
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public bool ExistTriggerArea { get; set; }
    }

}
