/*
 * Battle log message carrying the current challenge rule data for missions.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketMissionUpdate : BattleWebSocketLogSub
    {
        public UserChallengeRuleData[] Data { get; set; }
    }
}
