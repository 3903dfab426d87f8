/*
 * Message pair for the "cardselectevolve" service: the request sends a card index and a
 * SelectedEvolveOffset, and the response returns the error code with one UserCardInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.CardSelectEvolve
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardselectevolve";
		public int CardIndex { get; set; }
		public int SelectedEvolveOffset { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserCardInfo UserCardInfo { get; set; }
	}
}
