/*
 * Request and response pair that makes the server reload its tables; apart from the base fields,
 * only the response's ErrorCode travels.
 */
using System;
using Shared.DataClass;

namespace Shared.Admin.TableReload
{
	/// <summary>
	/// Makes the server reload its tables.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "admin/tablereload";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
