/*
 * Request for the "CompleteTutorial" service, sending SeqGroupIndex and an integer TutorialResult.
 */
using Shared.BaseSocketItem;

namespace Shared.Tutorial.CompleteTutorial
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"CompleteTutorial";

		public Request()
		{
		}

		public int SeqGroupIndex { get; set; }
		public int TutorialResult { get; set; }
	}
}
