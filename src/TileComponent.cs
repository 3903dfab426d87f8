using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of an area map. The cell is the tile's saved state; TileHelper places the tile at
/// world (CellX, 0, CellY).
/// </summary>
[ExecuteInEditMode]
public class TileComponent : MonoBehaviour, IComparable<TileComponent>
{
    [SerializeField]
    public int CellX;
    [SerializeField]
    public int CellY;

    /// <summary>
    /// Row by row: CellY first, then CellX, so saved files list the tiles in walking order.
    /// </summary>
    public int CompareTo(TileComponent other)
    {
        if (CellY != other.CellY) return CellY.CompareTo(other.CellY);
        return CellX.CompareTo(other.CellX);
    }

    public void GetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.GetAttribute(this, attrDictionary);
    }

    public void SetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.SetAttribute(this, attrDictionary);
    }

    /// <summary>
    /// Names the tile after its cell once the cell is set, e.g. "Tile(3,5)".
    /// </summary>
    public void Refresh()
    {
        gameObject.name = "Tile(" + CellX + "," + CellY + ")";
    }
}
