/*
 * Request and response pair for the server status query: the request carries only the base fields,
 * and the response returns an array of ServerStatusData with an ErrorCode.
 */
using System;
using Shared.DataClass;

namespace Shared.Admin.ServerStatus
{
	/// <summary>
	/// The status of each server.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		/// <summary>
		/// Static, so it belongs to the Request type and is not a value of each request.
		/// </summary>
		public static string ServiceName = "admin/serverstatus";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public ServerStatusData[] ServerStatus { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
