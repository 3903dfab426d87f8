/*
 * Message pair for the "cardsell" service: the request lists cards to sell as separate slot and
 * key arrays, and the response returns ResultMoney with its own SellCardSlot array.
 */
using System;
using Shared.DataClass;

namespace Shared.CardSell
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardsell";
		public int[] SellCardSlot { get; set; }
		public string[] SellCardKey { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public long ResultMoney { get; set; }
		public int[] SellCardSlot { get; set; }
	}
}
