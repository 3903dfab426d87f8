/*
 * Opens, closes and sets up a paged drag menu through the UIMenuDragSnapper on its drag root.
 * Initialize runs once: it falls back to this object as the drag root, gives the snapper one snap
 * width and one swipe threshold per panel, and routes the snapper's page-change events to the
 * public callbacks. OpenMenu reactivates the root, enables the first three panels and the option
 * panel, then snaps to the page given as mode. ToggleMenu chooses between opening and closing.
 */
using UnityEngine;
using System;

public class MainMenuComponent : BaseDragMenuComponent
{
    /// <summary>
    /// Temp 세팅
    /// </summary>
    public Action<int> OnPageChangeStart = null;
    public Action<int> OnPageChangeEnd = null;

    /// <summary>
    /// 옵션을 보여주기 위한 메인메뉴 부모 페이지
    /// </summary>
    public GameObject OptionMenuPanel;
    /// <summary>
    /// TORVATRA 버젼에서 표시하는 옵션 페이지
    /// </summary>
    public GameObject OptionMenuPanelForTorvatra;

    public override void OpenMenu(int mode)
    {
        // 스크린 크기 체크
        CheckScreenRect();

        DragRoot.SetActive(true);

        // The loop is fixed at three pages, so DragPanels must hold at least three entries or
        // indexing throws, and any panels past the third are not enabled here.
        for (int i = 0; i < 3; ++i)
        {
            DragPanelInfo dragPanelInfo = DragPanels[i];
            if (dragPanelInfo != null)
            {
                GameObject go = null;
                if (i == 0)
                {//옵션일때는 콘텐츠 
                    go = this.OptionMenuPanel;
                }
                else
                {
                    go = dragPanelInfo.Root;
                }
                if (go != null)
                    UIHelper.EnableGameObject(go, true);

                UIHelper.EnableGameObject(dragPanelInfo.Root, true);
            }
        }

        var snapper = DragRoot.GetComponent<UIMenuDragSnapper>();
        if (snapper != null)
        {
            snapper.SnapToPage(mode, true);
        }
    }

    public void CloseMenu()
    {
        DragRoot.SetActive(false);
    }

    public void ToggleMenu(bool state, int mode = 0)
    {
        if (state == true)
            OpenMenu(mode);
        else
            CloseMenu();
    }

    public override void Initialize()
    {
        // Repeat calls return here, so snap lists and event handlers are set only on the first
        // call.
        if (Initialized == true)
            return;

        Initialized = true;

        if (DragRoot == null)
            DragRoot = this.gameObject;

        // 스크린 크기 체크
        CheckScreenRect();

        var snapper = DragRoot.GetComponent<UIMenuDragSnapper>();
        if (snapper != null)
        {
            var snapSizeList = new System.Collections.Generic.List<float>();
            var snapDistanceList = new System.Collections.Generic.List<float>();
            for (int i = 0; i < DragPanels.Length; ++i)
            {
                // A SizeX of zero or less means screen width. For example, SizeX 0 with a 720 wide
                // screen gives 720 and a swipe of 240, clamped to 130, while SizeX 120 gives 40,
                // clamped up to 50.
                float sizeX = DragPanels[i].SizeX <= 0 ? ScreenRect.x : DragPanels[i].SizeX;
                float swipeDistance = Mathf.Clamp(sizeX / 3.0f, 50.0f, 130.0f);
                snapSizeList.Add(sizeX);
                snapDistanceList.Add(swipeDistance);
            }

            snapper.SnapSize = snapSizeList;
            snapper.SwipeDistanceToSnap = snapDistanceList;

            // These wrappers read the public actions when an event fires, so callbacks assigned
            // after Initialize are still called.
            snapper.OnPageChangeStart = OnPageChangeStarted;
            snapper.OnPageChangeEnd = OnPageChangeEnded;
        }
    }

    void OnPageChangeStarted(int index)
    {
        if (OnPageChangeStart != null)
        {
            OnPageChangeStart(index);
        }
    }

    void OnPageChangeEnded(int index)
    {
        if (OnPageChangeEnd != null)
        {
            OnPageChangeEnd(index);
        }
    }
}
