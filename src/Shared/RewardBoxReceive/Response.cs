/*
 * Reply to receiving mail: error code, the MailIds involved, an InvalidExist flag, Money,
 * FreeCash, Cash and Fp as long values, reward info and MessageData entries. Fp is long here,
 * while BuyItem and PurchaseEmblem use int.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.RewardBoxReceive
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public long[] MailIds { get; set; }
		public bool InvalidExist { get; set; }

		public long Money { get; set; }
		public long FreeCash { get; set; }
		public long Cash { get; set; }
		public long Fp { get; set; }

		public UserRewardInfo UserRewardInfo { get; set; }
		public MessageData[] Message { get; set; }
	}
}
