/*
 * Starts a skill cast with the skill and level, the cast time, the end and GC times in
 * milliseconds, a number and the target ids.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkillCasting : BattleWebSocketLogSub
    {
        public int SkillId { get; set; }
        public int Level { get; set; }
        public int CastTimeMs { get; set; }
        public long EndTimeMs { get; set; }
        public long GcTimeMs { get; set; }
        public int Number { get; set; }
        public string[] TargetIds { get; set; }
    }
}
