/*
 * Cancels a skill cast, naming the skill id and level.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkillCastingCancel : BattleWebSocketLogSub
    {
        public int SkillId { get; set; }
        public int Level { get; set; }
    }
}
