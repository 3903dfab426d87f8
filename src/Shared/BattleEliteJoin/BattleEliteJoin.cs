/*
 * Message pair for the "elitejoin" service: the request chooses a deck number and names the battle
 * by hash and id, and the response returns the error code with transfer data, battle data and host
 * information.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleEliteJoin
{
    [Serializable, JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public Request() : base()
        {
        }

        public static string ServiceName = "elitejoin";
        public int DeckNo { get; set; }
        public string BattleHashId { get; set; }
        public long BattleId { get; set; }
    }

    [Serializable, JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public Response() : base()
        {
        }

        public ErrorCode ErrorCode { get; set; }
        public BattleDataTransfer BattleDataTransfer { get; set; }
        public BattleData BattleData { get; set; }
        public BattleHostInfo BattleHostInfo { get; set; }
    }
}
