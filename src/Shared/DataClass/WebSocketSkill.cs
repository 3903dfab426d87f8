namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkill : BattleWebSocketLogSub
    {
        public WebSocketSkill()
        {
        }

        /// <summary>
        /// Another member's passive is shown as a skill use; a passive has no cool times.
        /// </summary>
        public WebSocketSkill(WebSocketPassiveSkill passiveSkill)
        {
            SkillId = passiveSkill.SkillId;
            Level = passiveSkill.Level;
            CardInfo = passiveSkill.CardInfo;
            LoginId = passiveSkill.LoginId;
            TargetLoginId = passiveSkill.TargetLoginId;
        }

        public int SkillId { get; set; }
        public int Level { get; set; }
        public long EndTimeMs { get; set; }
        public long GcTimeMs { get; set; }
        public ShowCardInfo CardInfo { get; set; }
    }
}
