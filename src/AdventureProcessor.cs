using System.Collections;
using UnityEngine;

/// <summary>
/// One step of the adventure scene's queue (AdventureScene.UpdateProcessor): Process runs as a
/// coroutine on the scene. While a step that cannot be skipped is queued or running, the player
/// can't request the next move.
/// </summary>
public class AdventureProcessor : CoroutineProcessor
{
    private AdventureScene _scene;

    /// <summary>
    /// Setting the scene also makes it the host of the step's coroutines.
    /// </summary>
    public AdventureScene Scene
    {
        get { return _scene; }
        set
        {
            _scene = value;
            MonoBehaviour = value;
        }
    }

    public bool CanBeSkipped = true;
    public bool CanAcceptBaseUiInput = true;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        return MonoBehaviour.StartCoroutine(routine);
    }

    public static Object Instantiate(Object original)
    {
        return Object.Instantiate(original);
    }

    public static void Destroy(Object obj)
    {
        Object.Destroy(obj);
    }

    /// <summary>
    /// Sets the alpha of every panel, widget and renderer colour under the object to
    /// currentMs / totalMs, clamped to 0..1, e.g. 250 of 1000 ms gives 0.25.
    /// </summary>
    protected void SetAlpha(GameObject target, float currentMs, float totalMs)
    {
        if (target == null || totalMs <= 0)
            return;

        float alpha = Mathf.Clamp01(currentMs / totalMs);

        foreach (var panel in target.GetComponentsInChildren<UIPanel>(true))
            panel.alpha = alpha;
        foreach (var widget in target.GetComponentsInChildren<UIWidget>(true))
            widget.alpha = alpha;
        foreach (var renderer in target.GetComponentsInChildren<Renderer>(true))
        {
            foreach (var material in renderer.materials)
            {
                if (material == null || !material.HasProperty("_Color"))
                    continue;
                var color = material.color;
                color.a = alpha;
                material.color = color;
            }
        }
    }
}
