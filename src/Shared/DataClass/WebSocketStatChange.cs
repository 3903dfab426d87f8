/*
 * A member's stats after a change: current, maximum and shield HP, attack, and four integer rates.
 * The rates match those in UserBattleDataTransfer.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketStatChange : BattleWebSocketLogSub
    {
        public long Hp { get; set; }
        public long MaxHp { get; set; }
        public long ShieldHp { get; set; }
        public long Atk { get; set; }
        public int AtkRate { get; set; }
        public int HpRate { get; set; }
        public int HealRate { get; set; }
        public int DamageRate { get; set; }
    }
}
