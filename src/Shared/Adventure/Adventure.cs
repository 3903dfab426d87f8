using System;
using Shared.DataClass;

namespace Shared.Adventure
{
	/// <summary>
	/// One step along the current adventure map; the response carries the event met there.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "adventure";
		public bool IsBranching { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserAdventureDataSub AdventureData { get; set; }
		public UserAreaMapData AreaMapData { get; set; }
		public MapEventType MapEvenType { get; set; }
		public string MapEvenValue { get; set; }
		public int PreEventValue { get; set; }
		public int PostEventValue { get; set; }
		public bool IsBranching { get; set; }
		public TimeStatInfo Sp { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}

	/// <summary>
	/// A stat change from a map event (Sp, money, exp), carried as the JSON text of MapEvenValue.
	/// </summary>
	[Serializable, JsonSerializable]
	public class EventStatUp
	{
		public int AddedValue { get; set; }
		public int AddedBonusValue { get; set; }
		public long FinalValue { get; set; }

		/// <summary>
		/// The whole gain, bonus included.
		/// </summary>
		public int GetEventValue()
		{
			return AddedValue + AddedBonusValue;
		}
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
		Already,
		Reload,
		Refresh,
		NotEnoughSp,
	}
}
