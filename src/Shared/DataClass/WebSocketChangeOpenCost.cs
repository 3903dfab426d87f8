/*
 * Battle log message with an open battle's BP cost, two discount values and whether the party is
 * full.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketChangeOpenCost : BattleWebSocketLogSub
    {
        public int CostBp { get; set; }
        public int DiscountValue { get; set; }
        public int ThisTimeDiscountValue { get; set; }
        public bool FullParty { get; set; }
    }
}
