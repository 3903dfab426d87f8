/*
 * Battle-end message for a challenge: result type, mission index, reward and challenge rule data,
 * the same data that WebSocketMissionUpdate carries.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndChallenge : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public int MissionIndex { get; set; }
        public BattleReward BattleReward { get; set; }
        public UserChallengeRuleData[] Data { get; set; }
    }
}
