/*
 * Reply to a storage extension: error code, ResultCash, ResultFreeCash and ResultMoney as long,
 * storage entries, CardStorageAddedCount and the CardStorageExtendUsingMoneyComplete flag.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.StorageExtend
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public long ResultCash { get; set; }
		public long ResultFreeCash { get; set; }
		public long ResultMoney { get; set; }

		public UserCardStorageInfo[] UserCardStorageInfos { get; set; }
		public int CardStorageAddedCount { get; set; }
		public bool CardStorageExtendUsingMoneyComplete { get; set; }
	}
}
