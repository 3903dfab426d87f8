/*
 * Storage reply: error code, UserCardStorageInfo entries, CardStorageAddedCount, and a
 * CardStorageExtendUsingMoneyComplete flag.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.Storage
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserCardStorageInfo[] UserCardStorageInfos { get; set; }
		public int CardStorageAddedCount { get; set; }
		public bool CardStorageExtendUsingMoneyComplete { get; set; }
	}
}
