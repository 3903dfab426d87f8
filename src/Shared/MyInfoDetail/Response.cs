/*
 * Reply to the myinfodetail request: an ErrorCode and an array of BoosterInfo entries.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.MyInfoDetail
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BoosterInfo[] BoosterInfos { get; set; }
	}
}
