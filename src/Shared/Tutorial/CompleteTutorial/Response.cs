/*
 * Reply to tutorial completion with an ErrorCode and a RewardItemData.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.Tutorial.CompleteTutorial
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public RewardItemData RewardItemData { get; set; }
	}
}
