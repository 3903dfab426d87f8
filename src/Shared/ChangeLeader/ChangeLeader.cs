/*
 * Message pair for the "changeleader" service: the request sends a deck number and an Active flag,
 * and the response returns the leader card slot and a LeaderCardBitMap string.
 */
using System;
using Shared.DataClass;

namespace Shared.ChangeLeader
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "changeleader";
		public int DeckNo { get; set; }
		public bool Active { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int LeaderCardSlot { get; set; }
		public string LeaderCardBitMap { get; set; }
	}
}
