/*
 * Request and response pair for one announcement's body: the request names AnnounceIndex, and the
 * response repeats that index along with the AnnounceContent blocks the announcement is built
 * from.
 */
using System;
using Shared.DataClass;

namespace Shared.AnnounceDetail
{
	/// <summary>
	/// The contents of one announcement.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "announcedetail";
		public int AnnounceIndex { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int AnnounceIndex { get; set; }
		public AnnounceContent[] Contents { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
