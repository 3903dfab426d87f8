/*
 * Request and response pair for reading one challenge mission before its battle: the request gives
 * the mission Index, and the response returns the mission's ChallengeMissionRefineData.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleChallengeInfo
{
	/// <summary>
	/// Reads one challenge mission before its battle.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "battlechallengeinfo";
		public int Index { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public ChallengeMissionRefineData MissionData { get; set; }
	}
}
