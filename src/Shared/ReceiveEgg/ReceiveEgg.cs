/*
 * Messages for the "receiveegg" service. The request names an EggSlot, and the response returns
 * the reward card and its egg type.
 */
using Shared.DataClass;

namespace Shared.ReceiveEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "receiveegg";
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public UserCardInfo RewardCard { get; set; }
        /// <summary>
        /// EggType is a type nested inside EggData, so it is named through EggData.
        /// </summary>
        public EggData.EggType EggType { get; set; }
	}
}
