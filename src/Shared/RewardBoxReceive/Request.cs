/*
 * Request for the "mailreceive" service listing MailIds. BuildRewardData is marked optional
 * through CheckParameter.
 */
using Shared.BaseSocketItem;

namespace Shared.RewardBoxReceive
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"mailreceive";

		public Request()
		{
		}

		public long[] MailIds { get; set; }
		[CheckParameter(Optional = true)]
		public bool BuildRewardData { get; set; }
	}
}
