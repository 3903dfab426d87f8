/*
 * Message pair for the "registeruser" service: the request chooses a deck and names an existing
 * battle by hash and id, and the response returns transfer data, battle data, host information, an
 * int Fp and a TimeStatInfo Bp.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleRegisterUser
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "registeruser";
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
		public int Fp { get; set; }
		public TimeStatInfo Bp { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}
}
