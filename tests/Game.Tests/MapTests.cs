using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MapTests
    {
        // Three cells ahead of a start cell, and one branch cell left of the middle one.
        const string Area = "{\"Tiles\":[{\"CellX\":0,\"CellY\":0},{\"CellX\":0,\"CellY\":1},{\"CellX\":0,\"CellY\":2},{\"CellX\":-1,\"CellY\":1}]," +
            "\"Events\":[{\"MapEventType\":\"Start\",\"TileList\":[0,0]},{\"EventId\":3,\"MapEventType\":\"GetMoney\",\"TileList\":[0,2]}]}";
        const string Prop = "{\"Map\":{\"CameraFov\":25},\"Props\":[],\"Paths\":[{\"FromTileCellX\":0,\"FromTileCellY\":0,\"ToTileCellX\":0,\"ToTileCellY\":1,\"PointList\":[0,0,0,0,500,1000]}]}";

        [Fact]
        public void LoadsTilesEventsAndPathsOfAnArea()
        {
            var area = TileHelper.LoadArea(Area, Prop);

            Assert.Equal(4, area.TileList.Count);
            Assert.Equal(new Vector3(-1, 0, 1), area.GetTile(-1, 1).transform.position);
            Assert.Equal(MapEventType.GetMoney, area.GetTileEventList(0, 2).Single().MapEventType);
            Assert.Same(area.GetTile(0, 0), area.GetEventByType(MapEventType.Start).Single().TileList.Single());
            Assert.Equal(new Vector3(0, 0.5f, 1), area.PathList.Single().PointList[1]);
            Assert.Equal(25f, area.MapComponent.CameraFov);
        }

        [Fact]
        public void WalksPathsForwardAndLeftFromTheStart()
        {
            TileHelper.LoadArea(Area, Prop);

            var paths = TileHelper.RecalculatePathList()
                .Select(p => (p.FromTileCellX, p.FromTileCellY, p.ToTileCellX, p.ToTileCellY)).ToList();

            // The entry from one cell behind the start, then every step toward +Y or -X that has a tile.
            Assert.Equal(new[] { (0, -1, 0, 0), (0, 0, 0, 1), (0, 1, 0, 2), (0, 1, -1, 1) }, paths);
            // With no ground under them a step's points are its two ends.
            var step = TileHelper.RecalculatePathList()[3];
            Assert.Equal(new[] { new Vector3(0, 0, 1), new Vector3(-1, 0, 1) }, step.PointList);
        }
    }
}
