/*
 * Request and response message pair for the "battlechangeopen" service: the request names a battle
 * by both a hash string and a numeric id, and the response carries an error code and a
 * TimeStatInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleChangeOpenBattle
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		/// <summary>
		/// Static, so it is held once on the type rather than in each message instance.
		/// </summary>
		public static string ServiceName = "battlechangeopen";
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
        public TimeStatInfo Bp { get; set; }
    }
}
