/*
 * Battle log message carrying the new list of skill target ids.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketSkillTargetChange : BattleWebSocketLogSub
    {
        public string[] TargetIds { get; set; }
    }
}
