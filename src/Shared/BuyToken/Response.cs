/*
 * Reply to a token purchase: error code, token item data, reward info and a SkinIndex array.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.BuyToken
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserItemData TokenItemData { get; set; }
		public UserRewardInfo UserRewardInfo { get; set; }

		public int[] SkinIndex { get; set; }
	}
}
