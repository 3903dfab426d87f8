using System;
using Shared.DataClass;

namespace Shared.GetBattleCount
{
	/// <summary>
	/// The number of open battles.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "getbattlecount";
		public bool IgnoreCoolTime { get; set; }
	}
}
