/*
 * Request for the "avatarskin" service, sending the SkinIndex to apply.
 */
using Shared.BaseSocketItem;

namespace Shared.ChangeAvatarSkin
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"avatarskin";

		public Request()
		{
		}

		public int SkinIndex { get; set; }
	}
}
