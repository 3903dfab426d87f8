using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A placed background piece of an area map (one entry of the "Props" list of the .prop file).
/// Besides its serialized fields, an entry holds the transform as Position, Rotation and Scale,
/// each a list of three numbers in thousandths, as TilePathInfo stores its points.
/// </summary>
[ExecuteInEditMode]
public class PropComponent : MonoBehaviour, IComparable<PropComponent>
{
    public const string PositionAttributeKey = "Position";
    public const string RotationAttributeKey = "Rotation";
    public const string ScaleAttributeKey = "Scale";

    /// <summary>
    /// Walking paths are sampled on ground props only (TileHelper.RecalculatePathList).
    /// </summary>
    [SerializeField]
    public bool IsGround;
    [SerializeField]
    public bool AlwaysVisible;

    /// <summary>
    /// Snapping to half cells while placed in the editor; maps loaded for play turn it off.
    /// </summary>
    public bool HalfSnap = true;

    public string PropPrefabName { get; set; }

    public int CompareTo(PropComponent other)
    {
        int result = string.CompareOrdinal(PropPrefabName, other.PropPrefabName);
        if (result != 0) return result;
        Vector3 position = transform.position;
        Vector3 otherPosition = other.transform.position;
        if (position.z != otherPosition.z) return position.z.CompareTo(otherPosition.z);
        if (position.x != otherPosition.x) return position.x.CompareTo(otherPosition.x);
        return position.y.CompareTo(otherPosition.y);
    }

    public void GetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.GetAttribute(this, attrDictionary);

        attrDictionary.Add(PositionAttributeKey, WriteVector(transform.position));
        attrDictionary.Add(RotationAttributeKey, WriteVector(transform.eulerAngles));
        attrDictionary.Add(ScaleAttributeKey, WriteVector(transform.localScale));
    }

    /// <summary>
    /// A missing Position puts the prop at the origin; a missing Rotation or Scale keeps the
    /// prefab's own.
    /// </summary>
    public void SetAttribute(Dictionary<string, object> attrDictionary)
    {
        TileHelper.SetAttribute(this, attrDictionary);

        transform.position = ReadPosition(attrDictionary);
        if (attrDictionary.ContainsKey(RotationAttributeKey))
            transform.eulerAngles = ReadVector(attrDictionary[RotationAttributeKey]);
        if (attrDictionary.ContainsKey(ScaleAttributeKey))
            transform.localScale = ReadVector(attrDictionary[ScaleAttributeKey]);
    }

    public static Vector3 ReadPosition(Dictionary<string, object> attrDictionary)
    {
        if (!attrDictionary.ContainsKey(PositionAttributeKey))
            return Vector3.zero;

        return ReadVector(attrDictionary[PositionAttributeKey]);
    }

    static List<int> WriteVector(Vector3 value)
    {
        return new List<int> { (int)(value.x * 1000f), (int)(value.y * 1000f), (int)(value.z * 1000f) };
    }

    /// <summary>
    /// Reads [x, y, z] in thousandths, e.g. [1500, 0, -250] gives (1.5, 0, -0.25). Anything else
    /// gives the zero vector.
    /// </summary>
    static Vector3 ReadVector(object value)
    {
        var list = value as List<object>;
        if (list == null || list.Count < 3)
            return Vector3.zero;

        return new Vector3(
            Convert.ToSingle(list[0]) / 1000f,
            Convert.ToSingle(list[1]) / 1000f,
            Convert.ToSingle(list[2]) / 1000f);
    }
}
