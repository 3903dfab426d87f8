/*
 * The serializable definition of one auction gacha, extending EventBaseData: its start time in ms,
 * its round count and round and pause lengths in seconds, the cubes per round and their price, and
 * the reward list.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AuctionGachaData : EventBaseData
    {
        public int Id { get; set; }
        public long StartsMs { get; set; }
        public int RoundCount { get; set; }
        public int RoundTimeSecond { get; set; }
        public int PauseTimeSecond { get; set; }
        public int RoundCubeCount { get; set; }
        public int RoundCubePrice { get; set; }
        public AuctionGachaReward[] Rewards { get; set; }
    }
}
