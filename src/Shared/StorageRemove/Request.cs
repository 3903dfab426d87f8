/*
 * Request for the "storageremove" service, listing card slots in CardSlotIndexList.
 */
using Shared.BaseSocketItem;

namespace Shared.StorageRemove
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"storageremove";

		public Request()
		{
		}

		public int[] CardSlotIndexList { get; set; }
	}
}
