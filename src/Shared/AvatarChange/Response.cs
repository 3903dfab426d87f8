/*
 * Reply to an avatar change: an ErrorCode and the resulting AvatarIndex.
 */
using Shared.BaseSocketItem;

namespace Shared.AvatarChange
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int AvatarIndex { get; set; }
	}
}
