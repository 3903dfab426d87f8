using UnityEngine;

/// <summary>
/// A menu of pages dragged sideways under DragRoot, which carries the snapper. Subclasses open
/// and set it up; this holds the pages, the screen size they fill and the page arrows.
/// </summary>
public abstract class BaseDragMenuComponent : MonoBehaviour
{
    public GameObject DragRoot;
    // Three blank pages (the main menu's option, base and card pages) until a scene or prefab sets its own.
    public DragPanelInfo[] DragPanels = { new DragPanelInfo(), new DragPanelInfo(), new DragPanelInfo() };
    public float DragPanelOffsetX;
    public GameObject LeftArrow;
    public GameObject RightArrow;

    protected bool Initialized { get; set; }
    protected Vector2 ScreenRect { get; private set; }

    public abstract void OpenMenu(int mode);

    public abstract void Initialize();

    /// <summary>
    /// Takes the UI root's screen size, the width a full-screen page snaps by.
    /// </summary>
    protected void CheckScreenRect()
    {
        ScreenRect = new Vector2(PersistentScene.Static.UiRootScreenWidth, PersistentScene.Static.UiRootScreenHeight);
    }

    /// <summary>
    /// Lays out the buttons of every page (each UIGrid under the page roots).
    /// </summary>
    public void ArrangeMenuButton()
    {
        foreach (DragPanelInfo info in DragPanels)
        {
            if (info == null || info.Root == null)
            {
                continue;
            }
            foreach (UIGrid grid in info.Root.GetComponentsInChildren<UIGrid>(true))
            {
                grid.Reposition();
            }
        }
    }

    public void HideArrow()
    {
        SetActive(LeftArrow, false);
        SetActive(RightArrow, false);
    }

    /// <summary>
    /// The left arrow shows when a page lies to the left, the right one when one lies to the right.
    /// </summary>
    public void ShowArrow(int pageIndex)
    {
        SetActive(LeftArrow, pageIndex > 0);
        SetActive(RightArrow, pageIndex < DragPanels.Length - 1);
    }

    private static void SetActive(GameObject target, bool active)
    {
        if (target != null)
        {
            target.SetActive(active);
        }
    }
}
