/*
 * Keys for server-side message texts, grouped by name prefix into event rewards, base rewards,
 * push keys, popup keys and single keys. NONE is 0, and every later key takes its value from its
 * position, 71 members in all. Inserting a key anywhere but at the end shifts the number of each
 * key below it.
 */
namespace Shared.ServerTextKey
{
	/// <summary>
	/// メッセージIDの文字列一覧.
	/// </summary>
	[Jsonizer.JsonSerializable]
	public enum MessageKey
	{
		NONE,

		/// <summary>
		/// The eighteen event reward keys run from 1, for SERVER_EVENT_REWARD_JOIN, to 18, for
		/// SERVER_EVENT_REWARD_MONTHLY_CASH.
		/// </summary>
		SERVER_EVENT_REWARD_JOIN,
		SERVER_EVENT_REWARD_POINT,
		SERVER_EVENT_REWARD_ACCUMULATED_POINT,
		SERVER_EVENT_REWARD_RANK,
		SERVER_EVENT_REWARD_ATTENDANCE,
		SERVER_EVENT_REWARD_MISSION,
		SERVER_EVENT_REWARD_BATTLE,
		SERVER_EVENT_REWARD_COMPLETE_CUBE,
		SERVER_EVENT_REWARD_MILEAGE_LIMITED_CUBE,
		SERVER_EVENT_REWARD_LIMITED_CUBE,
		SERVER_EVENT_REWARD_INVITE,
		SERVER_EVENT_REWARD_RECOMMENDER,
		SERVER_EVENT_REWARD_NEWBIE,
		SERVER_EVENT_REWARD_COMEBACK_BONUS,
		SERVER_EVENT_REWARD_COMEBACK_BONUS_NAME,
		SERVER_EVENT_REWARD_NEWUSER_BONUS,
		SERVER_EVENT_REWARD_CARD_SELL_LIMIT,
		SERVER_EVENT_REWARD_MONTHLY_CASH,

		/// <summary>
		/// The zone and piece completion keys take 19 and 20.
		/// </summary>
		SERVER_BASE_REWARD_ZONE_COMPLETE,
		SERVER_BASE_REWARD_PIECE_COMPLETE,

		/// <summary>
		/// The sixteen push keys take 21 through 36, ending with SERVER_PUSH_TRIGGER_SUMMON_START.
		/// </summary>
		SERVER_PUSH_ENEMY,
		SERVER_PUSH_ELITE,
		SERVER_PUSH_BEGIN_11GACHA,
		SERVER_PUSH_MESSAGE,
		SERVER_PUSH_ANNOUNCE,
		SERVER_PUSH_BEGIN_AUTION_GACHA,     // オークション開始
		SERVER_PUSH_END_AUCTION_GACHA,      // オークションが１分間中断
		SERVER_PUSH_WB_EVENT_BEGIN,			//ワールドイベント開催
		SERVER_PUSH_WB_EVENT_BEGIN_PREV,
		SERVER_PUSH_WB_EVENT_BEGIN_POST,
		SERVER_PUSH_WB_RANK_REWARD,
		SERVER_PUSH_WB_POINT_REWARD,
		SERVER_PUSH_MISSION_COMPLETE,
		SERVER_PUSH_DAILY_REWARD,
		SERVER_PUSH_EVENT_POINT_REWARD,
		SERVER_PUSH_TRIGGER_SUMMON_START,

		/// <summary>
		/// The seventeen popup keys take 37 through 53, ending with SERVER_PUSH_POPUP_MESSAGE.
		/// </summary>
		SERVER_PUSH_POPUP_BATTLE_ENTER,
		SERVER_PUSH_POPUP_ELITE_ENTER,
		SERVER_PUSH_POPUP_GACHAROOM,
		SERVER_PUSH_POPUP_AUCTION_GACHA_BEGIN,     // オークション開始
		SERVER_PUSH_POPUP_AUCTION_GACHA_ROUND_END,      // オークションが１分間中断
		SERVER_PUSH_POPUP_WORLD_BOSS_START,
		SERVER_PUSH_POPUP_WORLD_BOSS_START_PREV,
		SERVER_PUSH_POPUP_WORLD_BOSS_START_POST,
		SERVER_PUSH_POPUP_WORLD_BOSS_RANK_REWARD,
		SERVER_PUSH_POPUP_WORLD_BOSS_EVENT_REWARD,
		SERVER_PUSH_POPUP_EVENT_POINT_REWARD,
		SERVER_PUSH_POPUP_WORLD_BOSS_POINT_REWARD,
		SERVER_PUSH_POPUP_TRIGGER_ZONE_OPENED,
		SERVER_PUSH_POPUP_MISSION_COMPLETE,
		SERVER_PUSH_POPUP_DAILY_REWARD,
		SERVER_PUSH_POPUP_RECOVERY_COMPLETE,
		SERVER_PUSH_POPUP_MESSAGE,

		/// <summary>
		/// This key is 54, apart from the other base reward keys at 19 and 20.
		/// </summary>
		SERVER_BASE_REWARD_TRIGGER_ZONE_COMPLETE,

		SERVER_REVIEW_REWARD_MESSAGE,

		SERVER_PUSH_RECOVERY_COMPLETED,

		SERVER_ZONECLEAR_CASH,

		SERVER_GREET_MESSAGES,

		SERVER_OPEN_BATTLE_NICKNAME_PREFIX,

		SERVER_OPEN_BATTLE_USER_NICKNAME_PREFIX,

		SERVER_SEASON_EVENT_RANK_REWARD,
		SERVER_SEASON_EVENT_POINT_REWARD,

		SERVER_RECOVERY_BONUS_REWARD_MESSAGE,	//シーズンイベントで追加

		SERVER_SHOP_PURCHASE_MESSAGE,

		SERVER_WORLD_BOSS_SEASON_EVENT_RANK_REWARD,
		SERVER_WORLD_BOSS_SEASON_EVENT_RANK_REWARD_RATE,

		SERVER_WORLD_BOSS_POINT_REWARD,
		SERVER_WORLD_BOSS_POINT_RANK_REWARD,
		SERVER_WORLD_BOSS_POINT_RANK_REWARD_RATE,

		/// <summary>
		/// This is the last member, at 70.
		/// </summary>
		SERVER_MESSAGE_ALL_PREFIX
	}
}
