using System;
using Shared.DataClass;

namespace Shared.AnnounceUpdate
{
	/// <summary>
	/// Tells the server to reread the announcements.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "announceupdate";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

	}
}
