/*
 * Request for the "storageextend" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.StorageExtend
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"storageextend";

		public Request()
		{
		}
	}
}
