/*
 * Request for the "MailCheckCount" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.MailCheckCount
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"MailCheckCount";

		public Request()
		{
		}
	}
}
