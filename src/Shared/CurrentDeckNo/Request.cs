/*
 * Request for the "current_deck_no" service, sending an integer CurrentDeckNo.
 */
using Shared.BaseSocketItem;

namespace Shared.CurrentDeckNo
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"current_deck_no";

		public Request()
		{
		}

		public int CurrentDeckNo { get; set; }
	}
}
