/*
 * Starts an elite battle with its end time and the battle data. It also carries the revive cost,
 * the revives left, whether a ticket was used, the elite points and the updated item.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteBattleStart : BattleWebSocketLogSub
    {
        public long EndTimeMs { get; set; }
        public BattleData BattleData { get; set; }
        public int ReviveCost { get; set; }
        public int ReviveLeftCount { get; set; }
        public bool UseTicket { get; set; }
        public long ElitePoint { get; set; }
        public UserItemData UserItemData { get; set; }
    }
}
