/*
 * Message pair for the "recoverelitepoint" service: the request has no fields of its own, and the
 * response returns ResultCash, ResultFreeCash and the ElitePoint amount as a long.
 */
using System;
using Shared.DataClass;

namespace Shared.RecoverElitePoint
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "recoverelitepoint";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public long ResultCash { get; set; }
		public long ResultFreeCash { get; set; }
		public long ElitePoint { get; set; }
	}
}
