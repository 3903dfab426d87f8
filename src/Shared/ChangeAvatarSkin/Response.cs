/*
 * Reply to a skin change: an ErrorCode and a SkinIndex array rather than a single index.
 */
using Shared.BaseSocketItem;

namespace Shared.ChangeAvatarSkin
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int[] SkinIndex { get; set; }
	}
}
