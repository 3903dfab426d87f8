/*
 * Reply to removing cards from storage: error code, remaining storage entries, the
 * AddedUserCardInfos array and CardStorageAddedCount.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.StorageRemove
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public UserCardStorageInfo[] UserCardStorageInfos { get; set; }
		public UserCardInfo[] AddedUserCardInfos { get; set; }
		public int CardStorageAddedCount { get; set; }
	}
}
