/*
 * Message pair for the "recoversp" service, laid out like RecoverBp: a request with no fields of
 * its own and a response with ResultCash, ResultFreeCash and a TimeStatInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.RecoverSp
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "recoversp";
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
		public TimeStatInfo TimeStatInfo { get; set; }
	}
}
