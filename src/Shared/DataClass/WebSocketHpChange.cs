/*
 * Holds three long values, Value, TargetHp and ShieldHp, that the damage classes inherit.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketHpChange : BattleWebSocketLogSub
    {
        public long Value { get; set; }
        public long TargetHp { get; set; }
        public long ShieldHp { get; set; }
    }
}
