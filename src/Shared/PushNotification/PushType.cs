/*
 * Push notification kinds with None at 0 and seventeen members in all; each value comes from the
 * member's position, so inserting or reordering a member shifts the value of every member after
 * it.
 */
namespace Shared.PushNotification
{
    [Jsonizer.JsonSerializable]
    public enum PushType
    {
        None,
        BattleNormal,              /* 冒険終了 */
        BattleEliteOpen,           /* エリートモンスター出現 */
        Begin11Gacha,              /* 11連ガチャチケット追加 */
        Announce,                  /* お知らせ */
        Message,                   /* メッセージ受信 */
        BeginAuctionGacha,         /* オークション開催開始*/
        EndAuctionGachaRound,      /* オークション１分つづきあり */
        WbEventBegin,              /* ワールドボス開催開始 */
        WbRankReward,              /* ワールドボスランク報酬 */
        WbEventReward,             /* ワールドボスイベント挑戦報酬 */
		EventPointReward,		   /* 記念イベント挑戦ポイント報酬*/
		/// <summary>
		/// This member has no inline note; by position its value is 12, between EventPointReward at
		/// 11 and RecoveryCompleted at 13, and DailyReward ends the list at 16.
		/// </summary>
		WbLoopPointReward,
        RecoveryCompleted,         /* 回復完了 */
        TriggerZoneOpenSummon,     /* トリガーゾーンの解放 */
        MissionComplete,           /* ミッション完了 */
        DailyReward,               /* デイリー報酬 */
    }
}
