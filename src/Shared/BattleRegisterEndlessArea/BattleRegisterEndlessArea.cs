/*
 * Message pair for the "registerendlessarea" service: the request sends a deck number and an
 * EndlessAreaBattleStartType, and the response returns battle transfer and host data, the user's
 * endless-area info, item data and two long amounts, Cash and FreeCash.
 */
using System;
using Shared.DataClass;

namespace Shared.BattleRegisterEndlessArea
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "registerendlessarea";
		public int DeckNo { get; set; }
        public EndlessAreaBattleStartType Type { get; set; }
    }

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public BattleDataTransfer BattleDataTransfer { get; set; }
		public BattleHostInfo BattleHostInfo { get; set; }
        public EndlessAreaUserInfo UserInfo { get; set; }
        /// <summary>
        /// Same enum type and name as the request's Type field.
        /// </summary>
        public EndlessAreaBattleStartType Type { get; set; }
        public UserItemData ItemData { get; set; }
        public long Cash { get; set; }
        public long FreeCash { get; set; }
    }
}
