/*
 * Request for the "avatarchange" service, sending the chosen AvatarIndex.
 */
using Shared.BaseSocketItem;

namespace Shared.AvatarChange
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"avatarchange";

		public Request()
		{
		}

		public int AvatarIndex { get; set; }
	}
}
