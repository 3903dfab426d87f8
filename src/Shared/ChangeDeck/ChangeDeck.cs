/*
 * Message pair for the "changedeck" service: the request sends a deck number with battle hash and
 * id, and the response returns CurrentDeckNo.
 */
using System;
using Shared.DataClass;

namespace Shared.ChangeDeck
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "changedeck";
		public int DeckNo { get; set; }
        /// <summary>
        /// Marked optional for CheckParameter, unlike BattleId.
        /// </summary>
        [CheckParameter(Optional = true)] public string BattleHashId { get; set; }
        public long BattleId { get; set; }
    }

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public int CurrentDeckNo { get; set; }
	}
}
