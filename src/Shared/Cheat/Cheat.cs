/*
 * Message pair for the generic "cheat" service: the request sends a Code string with a string
 * array of arguments, and the response reports a CheatType and an AddedInfo string.
 */
using System;
using Shared.DataClass;

namespace Shared.Cheat
{
    [Serializable, JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public Request() : base()
        {
        }

        public static string ServiceName = "cheat";
        public string Code { get; set; }
        public string[] Arguments { get; set; }
    }

    [Serializable, JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public Response() : base()
        {
        }

        public ErrorCode ErrorCode { get; set; }
        public CheatType CheatType { get; set; }
        public string AddedInfo { get; set; }
    }
}
