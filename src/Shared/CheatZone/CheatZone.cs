/*
 * Message pair for the "cheatzone" service: the request sends a SmallZoneNumber and the response
 * returns a SmallZoneNumber with the error code.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatZone
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatzone";
		public int SmallZoneNumber { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int SmallZoneNumber { get; set; }
	}
}
