/*
 * Adds a Durational flag, false by default, to the inherited HP change fields.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkillDamage : WebSocketHpChange
    {
        public bool Durational { get; set; }
    }
}
