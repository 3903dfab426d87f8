/*
 * A serializable record of a warp, given as its start and end tile indexes.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureWarpData
    {
        public int WarpStartTileIndex { get; set; }
        public int WarpEndTileIndex { get; set; }
    }
}
