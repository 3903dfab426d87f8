/*
 * Battle-end message for a summon battle: result type, reward and a trigger-exists flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleEndSummon : BattleWebSocketLogSub
    {
        public BattleResultType Type { get; set; }
        public BattleReward BattleReward { get; set; }
        public bool TriggerExist { get; set; }
    }
}
