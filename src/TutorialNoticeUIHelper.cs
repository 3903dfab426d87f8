/*
 * Copies mask graphics so they can be shown on a focused UI object: each original is hidden, and a
 * copy is placed at the same spot and then moved under a target.
 */
using UnityEngine;

public class TutorialNoticeUIHelper
{
    public int SeqGroupIndex { get; set; }

    /// <summary>
    /// The copy's collider is disabled, and the copy is put under parent with its local z set to 0.
    /// It is then moved under attachTarget when one is given. Setting Transform.parent keeps the
    /// world position, so the copy stays where it was placed relative to parent.
    /// </summary>
    public void CreateCloneAndAttach(GameObject cloneTarget, GameObject parent, GameObject attachTarget)
    {
        GameObject cloned = CreateCloneMask(cloneTarget);
        if (cloned == null)
        {            
            DebugWrapper.LogError("func: CreateCloneMask() reason: Object.Instantiate() failed by null exception");
            return;
        }

        if (cloned.collider)
        {
            cloned.collider.enabled = false;
        }

        cloned.transform.parent = parent.transform;
        cloned.transform.localPosition = new Vector3(cloned.transform.localPosition.x, cloned.transform.localPosition.y, 0);

        if (attachTarget)
        {
            cloned.transform.parent = attachTarget.transform;
        }
    }

    /// <summary>
    /// The parent argument is the object copied. The copy becomes its sibling with the same
    /// position and scale, and the original is disabled.
    /// </summary>
    public GameObject CreateCloneMask(GameObject parent)
    {
        GameObject cloned = Object.Instantiate(parent) as GameObject;

        if (cloned == null)
        {
            return null;
        }

        cloned.transform.parent = parent.transform.parent;
        cloned.transform.position = parent.transform.position;
        cloned.transform.localPosition = parent.transform.localPosition;
        cloned.transform.localScale = parent.transform.localScale;

        UIHelper.EnableGameObject(parent, false);
        return cloned;
    }
}
