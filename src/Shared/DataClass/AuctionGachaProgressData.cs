/*
 * The serializable live state of an auction gacha round, with a check on whether more cubes fit
 * under MaxCubeCount.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AuctionGachaProgressData
    {
        public int Id { get; set; }
        public int Round { get; set; }
        public long EndTimeMs { get; set; }
        public bool Pause { get; set; }
        public int CubeCount { get; set; }
        public int MaxCubeCount { get; set; }
        public string RewardData { get; set; }

        public bool IsBuyable(int cubeCount)
        {
            // Example: with CubeCount 8 and MaxCubeCount 10, buying 2 passes (10 <= 10) and buying
            // 3 fails.
            return CubeCount + cubeCount <= MaxCubeCount;
        }
    }
}
