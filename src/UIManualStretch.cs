using UnityEngine;

/// <summary>
/// NGUI's UIStretch, run by hand: ProcessStretch scales the object to the UI root's screen size
/// (PersistentScene.UiRootScreenWidth/Height, times relativeSize) on the chosen axes. Initialize
/// keeps the scale the object was made with, for the axes left alone.
/// </summary>
public class UIManualStretch : MonoBehaviour
{
    public enum Style
    {
        Horizontal,
        Vertical,
        Both,
    }

    public Style style = Style.Both;
    public Vector2 relativeSize = Vector2.one;

    private Vector3 _initialScale;
    private bool _initialized = false;
    private bool _reprocess = false;

    /// <summary>
    /// With reprocessFlag the stretch is applied again every frame, as UIStretch does, so it
    /// follows a later change of the screen size.
    /// </summary>
    public void Initialize(bool reprocessFlag = true)
    {
        if (!_initialized)
        {
            _initialScale = transform.localScale;
            _initialized = true;
        }
        _reprocess = reprocessFlag;
    }

    public void ProcessStretch()
    {
        if (!_initialized)
        {
            Initialize(false);
        }

        Vector3 scale = _initialScale;
        if (style != Style.Vertical)
        {
            scale.x = PersistentScene.Static.UiRootScreenWidth * relativeSize.x;
        }
        if (style != Style.Horizontal)
        {
            scale.y = PersistentScene.Static.UiRootScreenHeight * relativeSize.y;
        }
        transform.localScale = scale;
    }

    void Update()
    {
        if (_reprocess)
        {
            ProcessStretch();
        }
    }
}
