/*
 * Request and response pair for entering an area, which spends Sp. The request names the area by
 * AreaId and AreaType, and also carries a daily-count flag, an EventKey and a trigger Type. The
 * response returns the updated Sp, both cash balances, the area map, event point data, battle host
 * and daily zone information. Failures such as NotEnoughSp or CheckDailyCount come back as an
 * ErrorCode.
 */
using System;
using Shared.DataClass;

namespace Shared.AreaEnter
{
	/// <summary>
	/// Enters an area (a zone of the world map or a trigger event area), spending Sp.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "areaenter";
		public int AreaId { get; set; }
		public AdventureAreaType AreaType { get; set; }
		public bool DailyCountChecked { get; set; }
		public string EventKey { get; set; }
		public EventTriggerByType Type { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public TimeStatInfo Sp { get; set; }
		public long Cash { get; set; }
		public long FreeCash { get; set; }
		public UserAreaMapData UserAreaMapData { get; set; }
		public bool IsNewMap { get; set; }
		public long EventPoint { get; set; }
		public bool EventExist { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
		public DailyZoneEnterCountInfo DailyZoneInfo { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		None,
		Already,
		Reload,
		NotEnoughSp,
		CheckDailyCount,
	}

	[JsonSerializable]
	public enum AdventureAreaType
	{
		/// <summary>
		/// Default is 0, so a request that never sets AreaType enters as Default.
		/// </summary>
		Default,
		Trigger,
	}
}
