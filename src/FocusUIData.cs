/*
 * Speak step that finds a named UI object, measures its rectangle in the persistent UI anchor's
 * space and asks the FocusMaskComponent to highlight it. GetFocusRect chooses a widget-based or a
 * bounds-based measurement, then applies the margin and offsets. It is public and static so other
 * code can compute the same rect. The previous speech bubble is closed only after the target is
 * found, so a failed lookup leaves the current bubble in place.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class FocusUIData : CustomSpeakData
{
	public FocusUIData()
	{
	}

    public string TargetUi { get; set; }

    public string FocusMaskName { get; set; }
    public int Margin { get; set; }
    public int OffsetX { get; set; }
    public int OffsetY { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        if (string.IsNullOrEmpty(TargetUi))
        {
            DebugWrapper.LogError("Target Ui is empty.");
            yield break;
        }

        FocusMaskComponent focusMask = UnityEngine.Object.FindObjectOfType(typeof(FocusMaskComponent)) as FocusMaskComponent;
        if (focusMask == null)
        {
            yield break;
        }

        GameObject focusedObject = null;
        yield return CoroutineManager.StartCoroutine(EnableUIData.FindObjectByNameCoroutine(TargetUi, 0.0f, (o) => focusedObject = o), true);

        if (focusedObject == null)
        {
            DebugWrapper.LogError("Cannot find " + TargetUi);
            yield break;
        }

        Rect r = GetFocusRect(focusedObject, Margin, OffsetX, OffsetY);

        // 이전 말풍선을 닫는다.
        SpeakProcessorManager.Hide(true);

        // When no child carries FocusMaskName, CustomFocusMaskObject below is set to null.
        Transform focusMaskObjectTransform = focusMask.GetComponentsInChildren<Transform>(true).FirstOrDefault(e => e.name == FocusMaskName);
        UIHelper.EnableGameObject(focusMaskObjectTransform, true);

        var info = new FocusMaskComponent.FocusAreaInfo();
        info.Rect = r;
        info.FocusedObject = focusedObject;
        info.CustomFocusMaskObject = focusMaskObjectTransform ? focusMaskObjectTransform.gameObject : null;
        // The raw margin and offsets are stored with the info even though Rect already includes
        // them.
        info.Margin = Margin;
        info.OffsetX = OffsetX;
        info.OffsetY = OffsetY;

        focusMask.ShowFocusArea(info);
    }

    /// <summary>
    /// Margin grows the width and height by its full value and moves the origin back by half, using
    /// integer division: margin 5 adds 5 to the size and moves x and y by 2. The offsets then move
    /// the origin only. A negative margin shrinks the rect.
    /// </summary>
    public static Rect GetFocusRect(GameObject focusedObject, int margin = 0, int offsetX = 0, int offsetY = 0)
    {
        UIWidget widget = focusedObject.GetComponent<UIWidget>();
        Rect rect = widget != null ? GetWidgetRect(widget) : GetColliderRect(focusedObject);
        if (margin != 0)
        {
            rect.width += margin;
            rect.x -= (margin / 2);
            rect.height += margin;
            rect.y -= (margin / 2);
        }

        rect.x += offsetX;
        rect.y += offsetY;
        return rect;
    }

    /// <summary>
    /// Used when the object has no UIWidget. It takes the bounds of the object's widgets relative
    /// to the persistent UI anchor, so the rect is in the anchor's local units.
    /// </summary>
    private static Rect GetColliderRect(GameObject focusedObject)
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(PersistentScene.Static.PersistentUiAnchor.transform, focusedObject.transform);
        return new Rect(bounds.min.x, bounds.min.y, bounds.size.x, bounds.size.y);
    }

    /// <summary>
    /// Treats the widget's local scale as its width and height, and moves the anchor-local pivot
    /// position to the bottom-left corner. Example: a Center pivot with scale 200 by 100 at (50,
    /// 40) gives Rect(-50, -10, 200, 100).
    /// </summary>
    private static Rect GetWidgetRect(UIWidget widget)
    {
        float offsetX = widget.transform.localScale.x;
        float offsetY = widget.transform.localScale.y;

        Vector3 screenPosition = widget.transform.position;
        Vector3 parentLocalPosition = PersistentScene.Static.PersistentUiAnchor.transform.InverseTransformPoint(screenPosition);

        float x = parentLocalPosition.x;
        float y = parentLocalPosition.y;
        // Left-side pivots keep x unchanged, centred pivots subtract half the width, and
        // right-side pivots subtract the full width.
        switch (widget.pivot)
        {
            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.Center:
            case UIWidget.Pivot.Bottom:
                x = parentLocalPosition.x - (offsetX / 2);
                break;
            case UIWidget.Pivot.TopRight:
            case UIWidget.Pivot.Right:
            case UIWidget.Pivot.BottomRight:
                x = parentLocalPosition.x - offsetX;
                break;
        }

        // In the same way, bottom pivots keep y, middle pivots subtract half the height, and top
        // pivots subtract the full height.
        switch (widget.pivot)
        {
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.Center:
            case UIWidget.Pivot.Right:
                y = parentLocalPosition.y - (offsetY / 2);
                break;
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.TopRight:
                y = parentLocalPosition.y - offsetY;
                break;
        }

        return new Rect(x, y, offsetX, offsetY);
    }
}
