/*
 * Helpers shared by the result flows, all working on the BattleResultComponent set by the caller.
 * Three overloads set the alpha of every UIWidget under an object, one method checks that every
 * sound converter under an object has loaded, and one coroutine pops a panel in with an eased
 * scale. Subclasses poll SoundLoadComplete before they reveal the reward panel, and they run
 * ShowPanelCoroutine through the scene set on the base class.
 */
using System.Collections;

using Shared;
using Shared.DataClass;

using UnityEngine;

public class BattleResultProcessor : BattleLogProcessor
{
    public BattleResultComponent BattleResultComponent { get; set; }

    protected void SetAlpha(GameObject parentObject, float deltaTime, float totalTimeMs)
    {
        if (totalTimeMs <= 0f)
            return;
        if (parentObject == null)
            return;

        float ratio = Mathf.Clamp(deltaTime / totalTimeMs, 0f, 1f);

        foreach (var widget in parentObject.GetComponentsInChildren<UIWidget>())
        {
            if (widget == null)
                continue;

            // This is the bit for the widget's layer. Testing it against the stat camera's culling
            // mask tells whether that camera draws the widget.
            int layerValue = (1 << widget.gameObject.layer);

            if (BattleResultComponent.CameraForStatUi &&
                (layerValue & BattleResultComponent.CameraForStatUi.camera.cullingMask) != 0)
            {
                // Widgets drawn by the stat camera stay hidden for the first half, then fade in at
                // double speed. At ratio 0.75 they get alpha 0.5, while other widgets get 0.75.
                widget.alpha = (ratio > 0.5f ? ((ratio - 0.5f) * 2f) : 0f);
            }
            else
            {
                widget.alpha = ratio;
            }
        }
    }

    protected void SetAlpha(GameObject parentObject, float value)
    {
        if (parentObject == null) return;
        // Out-of-range values are ignored rather than clamped, so the widgets keep their old
        // alpha.
        if (value > 1f || value < 0f) return;

        foreach (var widget in parentObject.GetComponentsInChildren<UIWidget>())
        {
            if (widget != null)
            {
                widget.alpha = value;
            }
        }
    }

    protected void SetAlpha(GameObject parentObject, AnimationCurve curve, float elaspedTime)
    {
        if (parentObject == null) return;
        if (curve == null) return;
        if (elaspedTime < 0) return;

        // The curve value is clamped to 0..1, so a curve that overshoots still gives a valid
        // alpha.
        float alpha = Mathf.Clamp01(curve.Evaluate(elaspedTime));

        foreach (var widget in parentObject.GetComponentsInChildren<UIWidget>())
        {
            if (widget != null)
            {
                widget.alpha = alpha;
            }
        }        
    }

    protected bool SoundLoadComplete(Component target)
    {
        if (target == null) return true;
        return SoundLoadComplete(target.gameObject);
    }

    protected bool SoundLoadComplete(GameObject target)
    {
        if (target == null) return true;

        // Passing true includes inactive children, so hidden panels still count. An object with no
        // converters counts as loaded.
        var soundObjects = target.GetComponentsInChildren<AudioSourceAssetBundleConverter>(true);
        if (soundObjects == null) return true;

        foreach (var soundObject in soundObjects)
        {
            if (soundObject == null) continue;
            if (soundObject.IsLoadComplete == false) return false;
        }

        return true;
    }

    protected IEnumerator ShowPanelCoroutine(GameObject panelObject, float scaleFrom, float scaleTo, int panelShowTimeMs)
    {
        // Both scales are relative to the panel's current scale, so with scaleTo 1 the panel ends
        // at the size it had when the call began.
        Vector3 startScale = panelObject.transform.localScale * scaleFrom;
        Vector3 endScale = panelObject.transform.localScale * scaleTo;
        panelObject.transform.localScale = startScale;
        UIHelper.EnableGameObject(panelObject, true);

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(panelShowTimeMs);
        while (timeManager.CheckProcessNotEnd() == true)
        {
            // scale ending pane을 그리는 함수
            float ratio = timeManager.GetDeltaTimeRatio();
            // The curve -r*r+2r eases out. It gives 0 at r=0, 0.75 at r=0.5 and 1 at r=1, so most
            // of the change happens early and then settles.
            panelObject.transform.localScale = Vector3.Lerp(startScale, endScale, -ratio * ratio + 2f * ratio);

            yield return null;
        }

        // Snaps to the exact end size in case the last frame's ratio stopped short of it.
        panelObject.transform.localScale = endScale;
    }
}
