using System;
using Shared.DataClass;

namespace Shared.GetEventMonsterList
{
	/// <summary>
	/// The event monsters that can be summoned, with the summon items held.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "geteventmonsterlist";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public EventMonsterData[] MonsterData { get; set; }
		public long ElitePoint { get; set; }
		public UserItemData[] SummonItemDataInfos { get; set; }
	}
}
