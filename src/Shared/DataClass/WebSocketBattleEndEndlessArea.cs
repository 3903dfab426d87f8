/*
 * Battle-end message for an endless area: result type, battle reward and a separate level reward.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndEndlessArea : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public BattleReward BattleReward { get; set; }
        public UserRewardInfo LevelReward { get; set; }
    }
}
