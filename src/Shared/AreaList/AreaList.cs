/*
 * Defines the arealist message pair. The request adds only a static service name to the base
 * fields. The response gathers the world-map state into one reply and carries its own ErrorCode,
 * whose only member is None.
 */
using System;
using Shared.DataClass;

namespace Shared.AreaList
{
	/// <summary>
	/// The world map: the player's place in each area, the open challenges and the buffs that apply.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "arealist";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleData SoloBattleData { get; set; }
		public UserAreaMapData UserAreaMapData { get; set; }
		public UserAdventureData AreaInfo { get; set; }
		public int[] InactiveSmallzoneIds { get; set; }
		public TriggerEventAdventureData[] TriggerEvent { get; set; }
		/// <summary>
		/// The three buff rates are doubles, unlike the int and long fields elsewhere in this
		/// reply.
		/// </summary>
		public double UserExpBuffRate { get; set; }
		public double GoldBuffRate { get; set; }
		public double EventPointBuffRate { get; set; }
		public bool IsActivedEndlessArea { get; set; }
		public bool EndlessAlert { get; set; }
		public bool DailyAlert { get; set; }
		public ZoneEnterType PrevZoneEnterType { get; set; }
		public ChallengeMissionListData[] ChallengeMission { get; set; }
		/// <summary>
		/// These are plain int indexes, while ChallengeMission carries full mission records.
		/// </summary>
		public int[] CompletedChallengeIndex { get; set; }
		public DailyZoneEnterCountInfo[] DailyZoneInfo { get; set; }
		/// <summary>
		/// ZoneSubType values whose world-map buttons are blocked.
		/// </summary>
		public int[] BlockButton { get; set; }
		public ComicGroupRefineData ChallengeComicData { get; set; }
	}

	[JsonSerializable]
	public enum ErrorCode
	{
		/// <summary>
		/// As the first member, None is 0, the enum default, so an unset ErrorCode reads as None.
		/// </summary>
		None,
	}
}
