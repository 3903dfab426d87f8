/*
 * Messages for the "equipdeck" service. The request sends a deck number with active and passive
 * slot arrays. The response echoes those three and adds the leader card slot index and a string
 * LeaderCardBitMap.
 */
using Shared.DataClass;

namespace Shared.EquipDeck
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "equipdeck";
        public int DeckNo { get; set; }
        public int[] ActiveSlot { get; set; }
        public int[] PassiveSlot { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public int DeckNo { get; set; }
        public int[] ActiveSlot { get; set; }
        public int[] PassiveSlot { get; set; }
        public int LeaderCardSlotIndex { get; set; }
        public string LeaderCardBitMap { get; set; }
	}
}
