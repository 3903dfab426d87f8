/*
 * Battle-end message for a solo battle, carrying the updated area map state along with the reward.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndSolo : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public BattleReward BattleReward { get; set; }
        public UserAreaMapData UserAreaMapData { get; set; }
    }
}
