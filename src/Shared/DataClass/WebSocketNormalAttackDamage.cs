/*
 * Adds CoolTimeMs and EndTimeMs to the inherited HP change fields.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketNormalAttackDamage : WebSocketHpChange
    {
        public int CoolTimeMs { get; set; }
        public long EndTimeMs { get; set; }
    }
}
