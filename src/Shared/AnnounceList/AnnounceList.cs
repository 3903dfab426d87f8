/*
 * Request and response pair for paging through announcement titles: the request gives PageIndex,
 * and the response returns that page's AnnounceTitle entries with TotalPageCount.
 */
using System;
using Shared.DataClass;

namespace Shared.AnnounceList
{
	/// <summary>
	/// One page of announcement titles.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "announcelist";
		public int PageIndex { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public AnnounceTitle[] Title { get; set; }
		/// <summary>
		/// Lets a caller tell whether another page follows PageIndex.
		/// </summary>
		public int TotalPageCount { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
	}
}
