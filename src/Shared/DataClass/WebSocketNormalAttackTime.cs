/*
 * Carries CoolTimeMs and EndTimeMs alone, without the HP fields WebSocketNormalAttackDamage
 * inherits.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketNormalAttackTime : BattleWebSocketLogSub
    {
        public int CoolTimeMs { get; set; }
        public long EndTimeMs { get; set; }
    }
}
