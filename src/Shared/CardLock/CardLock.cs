/*
 * Message pair for the "cardlock" service: the request pairs a CardSlot int array with a single
 * Locked flag, and the response holds only an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CardLock
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardlock";
		public int[] CardSlot { get; set; }
		public bool Locked { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
	}
}
