/*
 * Message pair for the "cardevolve" service, with request fields laid out the same as CardEnhance;
 * the response differs in returning CardEvolveInfo, and CardUniqueEmpower reuses this Response
 * class through inheritance.
 */
using System;
using Shared.DataClass;

namespace Shared.CardEvolve
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardevolve";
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
		public CardEvolveInfo ResultInfo { get; set; }
		public long ResultMoney { get; set; }
		public int[] BurnCardSlot { get; set; }
	}
}
