/*
 * Emblem list reply: error code, current emblem index, the MyEmblemIndices array, user rank data,
 * EmblemData entries and the season id.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.EmblemList
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public int CurrentEmblemIndex { get; set; }
		public int[] MyEmblemIndices { get; set; }
		public UserEmblemRankData[] RankDatas { get; set; }
		public EmblemData[] EmblemDatas { get; set; }
		public int SeasonId { get; set; }
	}
}
