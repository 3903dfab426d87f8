/*
 * Request for the "mainmenustate" service; it carries no fields of its own.
 */
using Shared.BaseSocketItem;

namespace Shared.MainMenuState
{
	[JsonSerializable]
	public class Request : BaseRequest
	{
		public static string ServiceName = @"mainmenustate";
		
		public Request()
		{
		}
	}
}
