/*
 * Message pair for the "cheatmonthlyreceive" service: the request carries no fields of its own,
 * and the response returns the error code and a UserMonthlyInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatMonthlyReceive
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatmonthlyreceive";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
        public UserMonthlyInfo UserMonthlyInfo { get; set; }
    }
}
