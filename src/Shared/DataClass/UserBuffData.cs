/*
 * One buff on a battle member: the BuffIndex that WebSocketBuffExpire also carries, its id,
 * duration and end time in milliseconds, passive flag, two values, interval, stack, and source
 * skill and level.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserBuffData
    {
        public int BuffIndex { get; set; }
        public int BuffId { get; set; }
        public int DurationMs { get; set; }
        public long EndTimeMs { get; set; }
        public bool IsPassive { get; set; }
        public int ValueA { get; set; }
        public int ValueB { get; set; }
        public int IntervalMs { get; set; }
        public int BuffStack { get; set; }
        public int SkillId { get; set; }
        public int Level { get; set; }
    }
}
