/*
 * Main menu state reply. It holds an error code; nicknames, existence flags and counts for the
 * gacha room, auction gacha, world boss, battles, rewards, messages, dimension and friend
 * requests; the auction end time in milliseconds; EggData recovery entries; and the season and
 * mission event ids.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.MainMenuState
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }

		public string GachaRoomNickName { get; set; }
		public bool GachaRoomExist { get; set; }
		public long AuctionGachaEndTimeMs { get; set; }
		public bool AuctionGachaExist { get; set; }
		public bool WorldBossExist { get; set; }
		public string BattleNickName { get; set; }
		public int BattleCount { get; set; }
		public int RewardCount { get; set; }
		public int MessageCount { get; set; }
		public bool DimensionExist { get; set; }
		public int FriendRequestCount { get; set; }
		public EggData[] RecoveryData { get; set; }

		public int SeasonId { get; set; }
		public int MissionEventId { get; set; }
	}
}
