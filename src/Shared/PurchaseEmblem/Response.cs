/*
 * Reply to an emblem purchase: error code, the MyEmblemIndices array, reward info, and Cash,
 * FreeCash and Money as long with Fp as int.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.PurchaseEmblem
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public int[] MyEmblemIndices { get; set; }
		public UserRewardInfo UserRewardInfo { get; set; }

		public long Cash { get; set; }
		public long FreeCash { get; set; }
		public long Money { get; set; }
		public int Fp { get; set; }
	}
}
