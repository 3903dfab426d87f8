using UnityEngine;

/// <summary>
/// A sort toggle button that also shows the direction of its sort: ArrowState true points to the
/// button's first (high, new) order, false to the reverse.
/// </summary>
public class SortArrowToggleButtonComponent : ToggleButtonComponent
{
    public GameObject ArrowUp;
    public GameObject ArrowDown;

    public bool ArrowState { get; private set; }

    public void SetButton(bool enable, bool arrowState)
    {
        SetButton(enable);
        ArrowState = arrowState;
        RefreshArrow();
    }

    public void ToggleArrow()
    {
        ArrowState = !ArrowState;
        RefreshArrow();
    }

    private void RefreshArrow()
    {
        UIHelper.EnableGameObject(ArrowUp, ArrowState);
        UIHelper.EnableGameObject(ArrowDown, !ArrowState);
    }
}
