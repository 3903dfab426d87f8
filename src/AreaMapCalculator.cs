public static class AreaMapCalculator
{
    /// <summary>
    /// A tile index is CellX * 10000 + CellY, as AdventureScene.PositionClass hashes a cell:
    /// 20005 is cell (2, 5).
    /// </summary>
    public static void GetTileCell(int tileIndex, out int cellX, out int cellY)
    {
        cellX = tileIndex / 10000;
        cellY = tileIndex % 10000;
    }
}
