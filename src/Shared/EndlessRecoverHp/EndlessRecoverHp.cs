/*
 * Messages for the "endless/recover" service. The response returns an ErrorCode plus the remaining
 * and maximum user HP, Money and the RecoverCost, all as long values.
 */
using Shared.DataClass;

namespace Shared.EndlessRecoverHp
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "endless/recover";
        public Request() : base() { }
	}
	
	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public long RestUserHp { get; set; }
        public long MaxUserHp { get; set; }
        public long Money { get; set; }
        public long RecoverCost { get; set; }
    }
}
