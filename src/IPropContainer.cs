using UnityEngine;

/// <summary>
/// Where TileHelper.LoadArea takes prop prefabs from instead of the editor's asset path.
/// </summary>
public interface IPropContainer
{
    GameObject GetProp(string propName);
}
