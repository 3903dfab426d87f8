using UnityEngine;

/// <summary>
/// One hand of the battle touch indicator, pulsed in size and alpha by its grid.
/// </summary>
public class HandTemplateComponent : MonoBehaviour
{
    public UIWidget HandWidget;

    public void SetAnimateSize(float scale)
    {
        transform.localScale = new Vector3(scale, scale, 1.0f);
    }

    public void SetAnimateAlpha(float alpha)
    {
        if (HandWidget != null)
        {
            HandWidget.alpha = alpha;
        }
    }
}
