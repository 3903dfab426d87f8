/*
 * Holds SkillId, Level and CardInfo; CardInfo stays null unless a value is assigned.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketPassiveSkill : BattleWebSocketLogSub
    {
        public int SkillId { get; set; }
        public int Level { get; set; }
        public ShowCardInfo CardInfo { get; set; }
    }
}
