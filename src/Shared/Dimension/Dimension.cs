/*
 * Request and response of the dimension socket service. The request carries an auto-move flag. The
 * response returns an error code, the area map state, the SP stat, a battle host and the dimension
 * rewards.
 */
using System;
using Shared.DataClass;

namespace Shared.Dimension
{
	/// <summary>
	/// Moves through a dimension area.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "dimension";
		public bool AutoMove { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserAreaMapData UserAreaMapData { get; set; }
		public TimeStatInfo Sp { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
		public DimensionRewardData[] DimensionRewardDatas { get; set; }
	}
}
