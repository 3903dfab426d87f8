/*
 * Message pair for the "cheatnewuser" service: the request sends one Type value and the response
 * holds only an error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatNewUser
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatnewuser";
		public Type Type { get; set; }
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
