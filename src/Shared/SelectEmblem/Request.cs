/*
 * Request for the "selectemblem" service, sending the chosen EmblemIndex.
 */
using Shared.BaseSocketItem;

namespace Shared.SelectEmblem
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"selectemblem";

		public Request()
		{
		}

		public int EmblemIndex { get; set; }
	}
}
