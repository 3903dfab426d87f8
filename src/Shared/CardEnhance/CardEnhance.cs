/*
 * Message pair for the "cardenhance" service: the request names a base card by slot and key and
 * the cards to burn as separate slot and key arrays, and the response returns CardEnhanceInfo, a
 * ResultMoney amount and a BurnCardSlot array.
 */
using System;
using Shared.DataClass;

namespace Shared.CardEnhance
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardenhance";
		public int BaseCardSlot { get; set; }
		public string BaseCardKey { get; set; }
		public int[] BurnCardSlot { get; set; }
		public string[] BurnCardKey { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public CardEnhanceInfo ResultInfo { get; set; }
		public long ResultMoney { get; set; }
		public int[] BurnCardSlot { get; set; }
	}
}
