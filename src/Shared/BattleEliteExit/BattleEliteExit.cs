/*
 * Message pair for the "eliteexit" service; the request adds no fields beyond the base request,
 * and the response returns an error code plus BattleHostInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleEliteExit
{
    [Serializable, JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public Request() : base()
        {
        }

        public static string ServiceName = "eliteexit";
    }

    [Serializable, JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public Response() : base()
        {
        }

        public ErrorCode ErrorCode { get; set; }
        public BattleHostInfo BattleHostInfo { get; set; }
    }
}
