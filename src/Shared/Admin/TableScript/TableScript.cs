/*
 * Request and response pair for fetching one table script: the request names ScriptName, and the
 * response returns the script's text as Data with an ErrorCode.
 */
using System;
using Shared.DataClass;

namespace Shared.Admin.TableScript
{
	/// <summary>
	/// The text of one table script.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "admin/tablescript";
		public string ScriptName { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public string Data { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
