/*
 * A serializable pair of a reward Index and its Count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AuctionGachaRewardProgressData
    {
        public int Index { get; set; }
        public int Count { get; set; }
    }
}
