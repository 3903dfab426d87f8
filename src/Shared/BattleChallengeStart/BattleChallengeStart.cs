/*
 * Request and response pair that starts a challenge mission's battle: the request gives the
 * mission Index, and the response returns the BattleDataTransfer together with the BattleHostInfo
 * that names the battle's host.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleChallengeStart
{
	/// <summary>
	/// Starts the battle of one challenge mission.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "battlechallengestart";
		public int Index { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleDataTransfer BattleDataTransfer { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}
}
