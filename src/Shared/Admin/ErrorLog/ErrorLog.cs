/*
 * Request and response pair for reading the server error log of one day: the request names a Date,
 * and the response returns the log as Data text with an ErrorCode.
 */
using System;
using Shared.DataClass;

namespace Shared.Admin.ErrorLog
{
	/// <summary>
	/// The server error log of one date.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "admin/errorlog";
		public string Date { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		/// <summary>
		/// None is 0, so a new Response reports None until ErrorCode is set.
		/// </summary>
		public ErrorCode ErrorCode { get; set; }
		public string Data { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
