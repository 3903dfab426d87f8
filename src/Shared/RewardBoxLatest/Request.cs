/*
 * Request for the "maillatest" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.RewardBoxLatest
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"maillatest";
		
		public Request()
		{
		}
	}
}
