/*
 * Request for the "emblemlist" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.EmblemList
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"emblemlist";

		public Request()
		{
		}
	}
}
