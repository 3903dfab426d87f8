/*
 * Messages for the "endlessarea" service. The request sends a Next flag. The response returns
 * level info, user info, an array of area messages and a RecoverCost.
 */
using Shared.DataClass;

namespace Shared.EndlessArea
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "endlessarea";
		public bool Next { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public EndlessAreaLevelInfo LevelInfo { get; set; }
        public EndlessAreaUserInfo UserInfo { get; set; }
        public EndlessAreaMessage[] Message { get; set; }
        /// <summary>
        /// This is the same long RecoverCost field that the endless/recover response returns.
        /// </summary>
        public long RecoverCost { get; set; }
	}
}
