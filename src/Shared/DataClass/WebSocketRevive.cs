/*
 * Revive message: the restored HP and shield, the cost paid and the revives left.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketRevive : BattleWebSocketLogSub
    {
        public long Hp { get; set; }
        public long ShieldHp { get; set; }
        public int Cost { get; set; }
        public int LeftCount { get; set; }
    }
}
