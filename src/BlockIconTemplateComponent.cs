using System;
using UnityEngine;

/// <summary>
/// One buff icon of a battle block-icon row. A tap reports the icon and its buff to the row.
/// </summary>
public class BlockIconTemplateComponent : MonoBehaviour
{
    public UITexture UITexture;

    public int BuffId { get; set; }

    public Action<BlockIconTemplateComponent, int> OnClickFunc { get; set; }

    private void OnClick()
    {
        if (OnClickFunc != null)
        {
            OnClickFunc(this, BuffId);
        }
    }
}
