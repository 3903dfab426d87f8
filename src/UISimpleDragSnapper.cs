using System;
using UnityEngine;

/// <summary>
/// Snaps a dragged page panel to whole pages SnapSize apart (page n at x = -n * SnapSize), between
/// the pages given to Init. When a drag ends (UIDraggablePanel.onDragFinished on this object) the
/// panel snaps to the page nearest to it.
/// </summary>
public class UISimpleDragSnapper : MonoBehaviour
{
    public float SnapSize = 960.0f;
    public float SpringStrength = 13.0f;

    private int _minPage = 0;
    private int _maxPage = int.MaxValue;

    public Action<int> OnPageChangeStart { get; set; }
    public Action<int> OnPageChangeEnd { get; set; }
    public int CurrentPage { get; private set; }

    public void Init(int minPage, int maxPage)
    {
        _minPage = minPage;
        _maxPage = Math.Max(minPage, maxPage);

        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        if (draggablePanel != null)
        {
            draggablePanel.onDragFinished = OnDragFinished;
        }
        SnapToPage(CurrentPage, false);
    }

    /// <summary>
    /// Without animate the panel is placed on the page at once; with it, it springs there.
    /// </summary>
    public void SnapToPage(int page, bool animate)
    {
        page = Mathf.Clamp(page, _minPage, _maxPage);
        if (OnPageChangeStart != null)
        {
            OnPageChangeStart(page);
        }

        CurrentPage = page;
        Vector3 target = new Vector3(-page * SnapSize, transform.localPosition.y, transform.localPosition.z);
        if (animate)
        {
            SpringPanel.Begin(gameObject, target, SpringStrength);
        }
        else
        {
            transform.localPosition = target;
        }

        if (OnPageChangeEnd != null)
        {
            OnPageChangeEnd(page);
        }
    }

    private void OnDragFinished()
    {
        if (SnapSize > 0)
        {
            SnapToPage(Mathf.RoundToInt(-transform.localPosition.x / SnapSize), true);
        }
    }
}
