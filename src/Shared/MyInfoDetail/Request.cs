/*
 * Request for the "myinfodetail" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.MyInfoDetail
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"myinfodetail";

		public Request()
		{
		}
	}

}
