/*
 * Message pair for the "recoverealife" service: the response returns ResultCash and
 * EndlessAreaUserInfo but, unlike the other recover responses here, no ResultFreeCash.
 */
using System;
using Shared.DataClass;

namespace Shared.RecoverEALife
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "recoverealife";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public long ResultCash { get; set; }
        public EndlessAreaUserInfo EndlessAreaUserInfo { get; set; }
	}
}
