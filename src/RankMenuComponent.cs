/*
 * Runs a paged rank menu through UISimpleDragSnapper. Initialize runs once: it sets the drag root,
 * enables every panel, and gives the snapper one snap width and a page range of 0 to the last
 * panel. It also copies the page-change callbacks into the snapper. The background sprites' x
 * scale follows the snap width, at init and again each frame in Update. OpenMenu reactivates the
 * root, enables all panels and snaps to the page given as mode.
 */
using UnityEngine;
using System;

public class RankMenuComponent : BaseDragMenuComponent
{
    /// <summary>
    /// Temp 세팅
    /// </summary>
    public Action<int> OnPageChangeStart = null;
    public Action<int> OnPageChangeEnd = null;

    /// <summary>
    /// 랭킹 메뉴 사이즈에 따라 늘여지는 백그라운드
    /// </summary>
    public UISprite[] BackgroundSprites;


    public override void OpenMenu(int mode)
    {
        // 스크린 크기 체크
        CheckScreenRect();

        DragRoot.SetActive(true);

        for (int i = 0; i < DragPanels.Length; ++i)
        {
            var info = DragPanels[i];
            UIHelper.EnableGameObject(info.Root, true);
        }

        var snapper = DragRoot.GetComponent<UISimpleDragSnapper>();
        if (snapper != null)
        {
            snapper.SnapToPage(mode, true);
        }
    }

    public override void Initialize()
    {
        if (Initialized == true)
            return;

        Initialized = true;

        if (DragRoot == null)
            DragRoot = this.gameObject;

        foreach (var item in DragPanels)
            UIHelper.EnableGameObject(item.Root, true);

        // 스크린 크기 체크
        CheckScreenRect();

        var snapper = DragRoot.GetComponent<UISimpleDragSnapper>();
        if (snapper != null)
        {
            // This is the last page index, so three panels give pages 0 to 2.
            int pageMax = DragPanels.Length - 1;

            // The delegates are copied at this point, so callbacks assigned to these fields after
            // Initialize do not reach the snapper.
            snapper.OnPageChangeStart = OnPageChangeStart;
            snapper.OnPageChangeEnd = OnPageChangeEnd;

            // A 720 wide screen with an offset of 40 gives a snap width of 680 shared by all
            // pages.
            snapper.SnapSize = ScreenRect.x - DragPanelOffsetX;
            snapper.Init(0, pageMax);

            foreach (var item in this.BackgroundSprites)
            {
                var scale = item.transform.localScale;
                scale.x = snapper.SnapSize;


                item.transform.localScale = scale;
            }
        }
    }

    void Update()
    {
        // This relies on DragRoot already being set. The snap width is reapplied every frame so
        // the backgrounds follow later changes to SnapSize.
        var snapper = DragRoot.GetComponent<UISimpleDragSnapper>();
        if (snapper != null)
        {
            foreach (var item in this.BackgroundSprites)
            {
                var scale = item.transform.localScale;
                scale.x = snapper.SnapSize;

                item.transform.localScale = scale;
            }
        }
    }
}
