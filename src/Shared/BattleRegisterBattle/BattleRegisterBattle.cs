/*
 * Message pair for the "registerbattle" service: the request sends deck, monster, item and level
 * numbers plus the DisableOpen and DoubleCost flags, and names no battle; the response returns
 * transfer data, a UserItemData named ItemData, and host information.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleRegisterBattle
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "registerbattle";
		public int DeckNo { get; set; }
		public int MonsterNumber { get; set; }
		public int ItemNumber { get; set; }
		public int Level { get; set; }
		public bool DisableOpen { get; set; }
		public bool DoubleCost { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleDataTransfer BattleDataTransfer { get; set; }
		public UserItemData ItemData { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
	}
}
