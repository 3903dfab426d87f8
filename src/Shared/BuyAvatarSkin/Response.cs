/*
 * Reply to a skin purchase: error code, SkinIndex and AvatarSkins arrays, token item data, and
 * Cash and FreeCash as long values.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.BuyAvatarSkin
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int[] SkinIndex { get; set; }
		public int[] AvatarSkins { get; set; }

		public UserItemData TokenItemData { get; set; }
		public long Cash { get; set; }
		public long FreeCash { get; set; }
	}
}
