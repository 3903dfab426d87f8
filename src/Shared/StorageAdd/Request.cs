/*
 * Request for the "storageadd" service, listing card slots in CardSlotIndexList.
 */
using Shared.BaseSocketItem;

namespace Shared.StorageAdd
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"storageadd";

		public Request()
		{
		}

		public int[] CardSlotIndexList { get; set; }
	}
}
