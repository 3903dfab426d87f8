/*
 * Shows an item image with an optional background object. The background flag is stored, then
 * applied to the Background object in Awake and whenever BackgroundEnabled is set. SetAlpha fades
 * every UIWidget under this object together.
 */
using UnityEngine;


public class ItemImageComponent : MonoBehaviour
{
    private bool _backgroundEnabled = true;

    public UITexture ImageTexture = null;
    public GameObject Background = null;

    public bool BackgroundEnabled
    {
        get { return _backgroundEnabled; }
        set { EnableBackground(value); }
    }

    public ItemImageComponent()
    {
        _backgroundEnabled = true;
    }

    public ItemImageComponent(bool useBackground)
    {
        _backgroundEnabled = useBackground;
    }


    void Awake()
    {
        EnableBackground(_backgroundEnabled);
    }

    public void EnableBackground(bool enable)
    {
        UIHelper.EnableGameObject(Background, enable);
        _backgroundEnabled = enable;
    }

    public void SetAlpha(float alpha)
    {
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        if (widgets == null)
        {
            return;
        }

        // Out-of-range values are clamped before use, so 1.5 becomes 1 and -0.2 becomes 0.
        alpha = Mathf.Clamp01(alpha);
        foreach (UIWidget widget in widgets)
        {
            widget.alpha = alpha;
        }
    }
}
