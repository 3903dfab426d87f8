/*
 * Request for the "update" service, with an Initial flag.
 */
using Shared.BaseSocketItem;

namespace Shared.Update
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"update";

		public Request()
		{
		}

		public bool Initial { get; set; }
	}
}
