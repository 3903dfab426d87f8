using UnityEngine;

/// <summary>
/// NGUI's UIAnchor, run by hand: ProcessAnchor puts the object on its side of the UI root's screen
/// (PersistentScene.UiRootScreenWidth/Height, centred on 0), keeping the offset it was made with
/// from that side.
/// </summary>
public class UIManualAnchor : MonoBehaviour
{
    public UIAnchor.Side side = UIAnchor.Side.Center;

    private Vector3 _offset;
    private bool _initialized = false;
    private bool _reprocess = false;

    /// <summary>
    /// With reprocessFlag the anchor is applied again every frame, as UIAnchor does.
    /// </summary>
    public void Initialize(bool reprocessFlag = true)
    {
        if (!_initialized)
        {
            _offset = transform.localPosition;
            _initialized = true;
        }
        _reprocess = reprocessFlag;
    }

    public void ProcessAnchor()
    {
        if (!_initialized)
        {
            Initialize(false);
        }

        float halfWidth = PersistentScene.Static.UiRootScreenWidth / 2.0f;
        float halfHeight = PersistentScene.Static.UiRootScreenHeight / 2.0f;
        Vector3 position = _offset;
        switch (side)
        {
            case UIAnchor.Side.Left: case UIAnchor.Side.TopLeft: case UIAnchor.Side.BottomLeft: position.x -= halfWidth; break;
            case UIAnchor.Side.Right: case UIAnchor.Side.TopRight: case UIAnchor.Side.BottomRight: position.x += halfWidth; break;
        }
        switch (side)
        {
            case UIAnchor.Side.Top: case UIAnchor.Side.TopLeft: case UIAnchor.Side.TopRight: position.y += halfHeight; break;
            case UIAnchor.Side.Bottom: case UIAnchor.Side.BottomLeft: case UIAnchor.Side.BottomRight: position.y -= halfHeight; break;
        }
        transform.localPosition = position;
    }

    void Update()
    {
        if (_reprocess)
        {
            ProcessAnchor();
        }
    }
}
