/*
 * Message pair for the "carduniqueempower" service; the request has the same fields as
 * CardEvolve's, and the response adds nothing, inheriting ErrorCode, the CardEvolveInfo result,
 * ResultMoney and BurnCardSlot from CardEvolve.Response.
 */
using System;
using Shared.DataClass;

namespace Shared.CardUniqueEmpower
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "carduniqueempower";
		public int BaseCardSlot { get; set; }
		public string BaseCardKey { get; set; }
		public int[] BurnCardSlot { get; set; }
		public string[] BurnCardKey { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : CardEvolve.Response
	{
		public Response() : base()
		{
		}
	}
}
