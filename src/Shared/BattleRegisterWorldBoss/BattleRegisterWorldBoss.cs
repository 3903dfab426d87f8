/*
 * Message pair for the "registerworldboss" service: the request sends a deck number and an int
 * array BuffNumber, and the response returns transfer and host data, a UseTicket flag, Cash,
 * FreeCash and Money amounts, and the Ticket item data.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleRegisterWorldBoss
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "registerworldboss";
		public int DeckNo { get; set; }
		public int[] BuffNumber { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleDataTransfer BattleDataTransfer { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
        public bool UseTicket { get; set; }
        public long Cash { get; set; }
        public long FreeCash { get; set; }
        public UserItemData Ticket { get; set; }
        public long Money { get; set; }
    }
}
