/*
 * Reply to emblem selection, returning an ErrorCode and the resulting EmblemIndex.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.SelectEmblem
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int EmblemIndex { get; set; }
	}
}
