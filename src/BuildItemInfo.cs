/*
 * Holds what a worn-card picture is built from: the player's item, its table data, the scale, the
 * parent transform and a draggable list panel, all set once in the constructor since every setter
 * is private.
 */
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// What PersistentScene.BuildWornSmallCard needs to build an item's (worn card's) picture.
/// </summary>
public class BuildItemInfo
{
    /// <summary>
    /// When uiDraggablePanel is left out, UIDraggablePanel stays null.
    /// </summary>
    public BuildItemInfo(UserItemData userItemData, ItemData itemData, Vector3 scale, Transform parentTransform, UIDraggablePanel uiDraggablePanel = null)
    {
        UserItemData = userItemData;
        ItemData = itemData;
        Scale = scale;
        ParentTransform = parentTransform;
        UIDraggablePanel = uiDraggablePanel;
    }

    public UserItemData UserItemData { get; private set; }
    public ItemData ItemData { get; private set; }
    public Vector3 Scale { get; private set; }
    public Transform ParentTransform { get; private set; }
    public UIDraggablePanel UIDraggablePanel { get; private set; }
}
