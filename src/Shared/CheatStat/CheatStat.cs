/*
 * Message pair for the "cheatstat" service: the request sends a CheatType with an int Value, and
 * the response returns a CheatType, a Value, a TimeStatInfo and LevelUpInfo.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatStat
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheatstat";
		public CheatType Type { get; set; }
		public int Value { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public CheatType Type { get; set; }
		/// <summary>
		/// A long, while the request's Value is an int.
		/// </summary>
		public long Value { get; set; }
		public TimeStatInfo TimeStatInfo { get; set; }
        public LevelUpInfo LevelUpInfo { get; set; }
    }
}
