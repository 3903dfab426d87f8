/*
 * A serializable record of a branch point: its cell coordinates and a PopupId.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureBranchData
    {
        public int BranchCellX { get; set; }
        public int BranchCellY { get; set; }
        public int PopupId { get; set; }
    }
}
