/*
 * A serializable position record: an area number plus the previous and current cell coordinates.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleDataSub
    {
        public int AreaNumber { get; set; }
        public int PrevCellX { get; set; }
        public int PrevCellY { get; set; }
        public int CellX { get; set; }
        public int CellY { get; set; }
    }
}
