using System;
using UnityEngine;

/// <summary>
/// One page of a BaseDragMenuComponent: its root and its width (0 or less: the screen width).
/// </summary>
[Serializable]
public class DragPanelInfo
{
    public GameObject Root;
    public float SizeX;
}
