using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Snaps a dragged menu to its pages, each SnapSize[i] wide and laid out left to right. A drag
/// that ends more than SwipeDistanceToSnap[i] away from the current page moves one page that
/// way; a shorter one springs back.
/// </summary>
public class UIMenuDragSnapper : MonoBehaviour
{
    public float SpringStrength = 13.0f;

    private int _currentPage = 0;

    public List<float> SnapSize { get; set; }
    public List<float> SwipeDistanceToSnap { get; set; }
    public Action<int> OnPageChangeStart { get; set; }
    public Action<int> OnPageChangeEnd { get; set; }

    void Awake()
    {
        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        if (draggablePanel != null)
        {
            draggablePanel.onDragFinished = OnDragFinished;
        }
    }

    /// <summary>
    /// Without animate the menu is placed on the page at once; with it, it springs there.
    /// </summary>
    public void SnapToPage(int page, bool animate)
    {
        int pageCount = SnapSize != null ? SnapSize.Count : 0;
        page = Mathf.Clamp(page, 0, Math.Max(pageCount - 1, 0));
        if (OnPageChangeStart != null)
        {
            OnPageChangeStart(page);
        }

        _currentPage = page;
        Vector3 target = new Vector3(-GetPageX(page), transform.localPosition.y, transform.localPosition.z);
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

    private float GetPageX(int page)
    {
        float x = 0.0f;
        for (int i = 0; i < page && SnapSize != null && i < SnapSize.Count; ++i)
        {
            x += SnapSize[i];
        }
        return x;
    }

    private void OnDragFinished()
    {
        float moved = -transform.localPosition.x - GetPageX(_currentPage);
        float swipe = (SwipeDistanceToSnap != null && _currentPage < SwipeDistanceToSnap.Count) ? SwipeDistanceToSnap[_currentPage] : 0.0f;
        int page = _currentPage;
        if (moved > swipe)
        {
            ++page;
        }
        else if (moved < -swipe)
        {
            --page;
        }
        SnapToPage(page, true);
    }
}
