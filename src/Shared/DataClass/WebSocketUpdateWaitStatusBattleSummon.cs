/*
 * Summon battle wait status: the changed open battle BP cost and the count of friends who entered.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketUpdateWaitStatusBattleSummon : BattleWebSocketLogSub
    {
        public int ChangeOpenBattleBpCost { get; set; }
        public int EnterFriendCount { get; set; }
    }
}
