/*
 * Reply to adding cards to storage: error code, CurrentMoney as long, storage entries and
 * CardStorageAddedCount.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.StorageAdd
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public long CurrentMoney { get; set; }

		public UserCardStorageInfo[] UserCardStorageInfos { get; set; }
		public int CardStorageAddedCount { get; set; }
	}
}
