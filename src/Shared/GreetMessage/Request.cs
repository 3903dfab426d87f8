/*
 * Request for the "greetmessage" service, sending a GreetMessage string.
 */
using Shared.BaseSocketItem;

namespace Shared.GreetMessage
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"greetmessage";

		public Request()
		{
		}

		public string GreetMessage { get; set; }
	}
}
