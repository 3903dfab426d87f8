/*
 * Converts a path between two tile cells to and from a flat attribute dictionary. TileHelper
 * handles the cell fields, while the Vector3 points travel as one integer list, three values per
 * point, each scaled by 1000 to keep three decimals.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class TilePathInfo
{

    [SerializeField]
    public int FromTileCellX;
    [SerializeField]
    public int FromTileCellY;
    [SerializeField]
    public int ToTileCellX;
    [SerializeField]
    public int ToTileCellY;
    public List<UnityEngine.Vector3> PointList { get; set; }

    public void GetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.GetAttribute<TilePathInfo>(this, attrDictionary);

        List<int> pointList = new List<int>();
        // PointList must be assigned before this is called.
        foreach (var p in PointList)
        {
            // The cast truncates toward zero, so 1.2345 becomes 1234 and -0.0005 becomes 0.
            int x = (int)(p.x * 1000f);
            int y = (int)(p.y * 1000f);
            int z = (int)(p.z * 1000f);
            pointList.Add(x);
            pointList.Add(y);
            pointList.Add(z);
        }
        // Add throws if the dictionary already holds a PointList key.
        attrDictionary.Add("PointList", pointList);
    }

    public void SetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.SetAttribute<TilePathInfo>(this, attrDictionary);

        if (attrDictionary.ContainsKey("PointList"))
        {
            PointList = new List<Vector3>();
            // A value that isn't a List<object> leaves PointList empty rather than null.
            List<object> pointList = attrDictionary["PointList"] as List<object>;

            if (pointList != null)
            {
                // Trailing values short of a full triple are dropped: seven values give two
                // points.
                int numPath = pointList.Count / 3;
                for (int i = 0; i < numPath; ++i)
                {
                    // Each element must be a boxed long; a boxed int would throw
                    // InvalidCastException on unboxing.
                    int x = (int)(long)pointList[i * 3];
                    int y = (int)(long)pointList[i * 3 + 1];
                    int z = (int)(long)pointList[i * 3 + 2];
                    // Undoes the scaling, so 1234 becomes 1.234.
                    float fX = (float)x / 1000f;
                    float fY = (float)y / 1000f;
                    float fZ = (float)z / 1000f;
                    Vector3 point = new Vector3(fX, fY, fZ);
                    PointList.Add(point);
                }
            }
        }
    }
}
