/*
 * Checks that UICenterGrid lays its child cells out in rows centred on its own origin, including a
 * shorter last row.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NguiTests
    {
        [Fact]
        public void CenterGridCentersRowsAndTheShortLastRow()
        {
            var go = new GameObject("Grid");
            var grid = go.AddComponent<UICenterGrid>();
            grid.cellWidth = 100f;
            grid.cellHeight = 50f;
            grid.maxPerLine = 3;
            var cells = new Transform[4];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = new GameObject("Cell" + i).transform;
                cells[i].parent = go.transform;
            }

            go.SendMessage("Start");

            // Four cells at three per line give two 50-high rows at y 25 and −25; the full row
            // spans x −100 to 100 and the lone fourth cell sits at x 0.
            Assert.Equal(new Vector3(-100f, 25f, 0f), cells[0].localPosition);
            Assert.Equal(new Vector3(100f, 25f, 0f), cells[2].localPosition);
            Assert.Equal(new Vector3(0f, -25f, 0f), cells[3].localPosition);
            Object.DestroyImmediate(go);
        }
    }
}
