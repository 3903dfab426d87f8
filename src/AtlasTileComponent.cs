/*
 * A TileComponent subtype with no members of its own, also run in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AtlasTileComponent : TileComponent
{
}
