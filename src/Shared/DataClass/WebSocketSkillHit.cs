/*
 * Skill hit message with the skill id, the level and an IsAll flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkillHit : BattleWebSocketLogSub
    {
        public int SkillId { get; set; }
        public int Level { get; set; }
        public bool IsAll { get; set; }
    }
}
