/*
 * Message pair for the "checkserverstatus" service; unlike the other responses here its response
 * has no ErrorCode, returning three strings: ServerVersion, ServerVersionNow and ServerStatus.
 */
using System;
using Shared.DataClass;

namespace Shared.CheckServerStatus
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "checkserverstatus";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public string ServerVersion { get; set; }
		public string ServerVersionNow { get; set; }
		public string ServerStatus { get; set; }
	}
}
