/*
 * Message pair for the "getreportlist" service: the request sends an Offset and a Reward flag, and
 * the response returns ReportDataWithLeader entries with an Offset and a LimitOffset.
 */
using System;
using Shared.DataClass;

namespace Shared.GetReportList
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "getreportlist";
		public int Offset { get; set; }
		public bool Reward { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public ReportDataWithLeader[] ReportDatas { get; set; }
		public int Offset { get; set; }
		public int LimitOffset { get; set; }
	}
}
