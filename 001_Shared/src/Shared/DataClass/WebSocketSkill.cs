namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkill : BattleWebSocketLogSub
    {
        public int SkillId { get; set; }
        public int Level { get; set; }
        public long EndTimeMs { get; set; }
        public long GcTimeMs { get; set; }
        public ShowCardInfo CardInfo { get; set; }
    }
}
