/*
 * Request for the "buyavatarskin" service, naming the SkinIndex to buy.
 */
using Shared.BaseSocketItem;

namespace Shared.BuyAvatarSkin
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"buyavatarskin";

		public Request()
		{
		}

		public int SkinIndex { get; set; }
	}
}
