/*
 * Pops a floating yellow "+N" or "-N" label beside a stat label when that stat changes, then
 * drifts it a little and fades it out over the run of a coroutine. The observer registers with
 * PersistentScene in Start and removes itself in OnDestroy, and it reacts only to non-initial,
 * non-zero changes of its own StatType. CreateModifiedAmountEffect is static and public, so other
 * code can spawn the same effect on any label.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;

[RequireComponent(typeof(UILabel))]
public class ModifiedStatObserver : MonoBehaviour, IStatObserver
{
    public StatType StatType;
    public Direction ShowDirection;
    /// <summary>
    /// Scale of the popup relative to the watched label; 0.8 makes it a fifth smaller.
    /// </summary>
    public float ScaleRatio = 0.8f;

    public enum Direction
    {
        Up,
        Down,
    }

    void Start()
    {
        PersistentScene.Static.RegisterStatObserverNew(this);
    }

    void OnDestroy()
    {
        PersistentScene.Static.RemoveStatObserver(this);
    }

    #region IStatObserver implementations
    void IStatObserver.OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        if (statType != StatType)
            return;

        // The first notice of a value is not a change, so no popup is shown when the UI first
        // loads.
        if (isInitial)
            return;

        if (modifiedAmount == 0)
            return;

        UILabel label = GetComponent<UILabel>();
        if (label == null)
            return;

        CreateModifiedAmountEffect(label, statType, modifiedAmount, ScaleRatio, ShowDirection);
    }
    #endregion

    /// <summary>
    /// The popup is a new sibling of statLabel under the same parent, so it shares the label's
    /// space and layer but is not destroyed with the label itself.
    /// </summary>
    public static void CreateModifiedAmountEffect(UILabel statLabel, StatType statType, long amount, 
        float scaleRatio = 0.8f, Direction showDirection = Direction.Down)
    {
        if (statLabel == null)
            return;

        if (amount == 0)
            return;

        GameObject effectObj = new GameObject("StatDiff");
        effectObj.layer = statLabel.gameObject.layer;
        effectObj.transform.parent = statLabel.transform.parent;
        effectObj.transform.localScale = new Vector3(statLabel.transform.localScale.x * scaleRatio,
            statLabel.transform.localScale.y * scaleRatio, 1.0f);
        // Starts at the label's world position, pushed 0.04 along negative z.
        effectObj.transform.position = statLabel.transform.position + Vector3.back * 0.04f;

        // A left-pivoted label's position is its left edge, so the popup moves right by half the
        // label's scaled width to sit over the text centre. A right pivot moves it left instead,
        // and centre pivots need no shift.
        if (statLabel.pivot == UIWidget.Pivot.BottomLeft || statLabel.pivot == UIWidget.Pivot.TopLeft ||
            statLabel.pivot == UIWidget.Pivot.Left)
        {
            effectObj.transform.localPosition += Vector3.right * statLabel.transform.localScale.x * 
                statLabel.relativeSize.x * 0.5f;
        }
        else if (statLabel.pivot == UIWidget.Pivot.BottomRight || statLabel.pivot == UIWidget.Pivot.TopRight ||
                 statLabel.pivot == UIWidget.Pivot.Right)
        {
            effectObj.transform.localPosition += Vector3.left * statLabel.transform.localScale.x * 
                statLabel.relativeSize.x * 0.5f;
        }

        UILabel label = effectObj.AddComponent<UILabel>();
        // Only positive values get a "+"; negatives already carry their own minus sign, so 25
        // shows "+25" and -7 shows "-7".
        string amountText = (amount > 0 ? "+" : string.Empty) + amount;
        label.text = amountText;
        label.font = statLabel.font;
        label.color = Color.yellow;
        label.effectStyle = UILabel.Effect.Outline;
        label.effectColor = Color.black;
        label.effectDistance = new Vector2(1, 1);

        Vector3 moveDirection = showDirection == Direction.Up ? Vector3.up : Vector3.down;
        // Offsets by half the label's height in the drift direction so the popup starts just above
        // or below the stat.
        effectObj.transform.localPosition += moveDirection * statLabel.transform.localScale.y * 0.5f;

        CoroutineManager.StartCoroutine(PlayModifiedAmountEffectCoroutine(effectObj, moveDirection), true);
    }

    private static IEnumerator PlayModifiedAmountEffectCoroutine(GameObject effectObject, Vector3 direction)
    {
        // The object is checked again each frame, since destroying its parent can remove it
        // mid-animation.
        if (effectObject == null )
            yield break;

        // The start is taken after all the offsets in CreateModifiedAmountEffect, so the drift is
        // an extra 0.04 world units.
        Vector3 startPosition = effectObject.transform.position;
        Vector3 endPosition = startPosition + direction * 0.04f;

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(1.5f);
        while (timeManager.CheckProcessNotEnd())
        {
            // One ratio drives both movement and fade: at 0.5 the popup is halfway along its path
            // at alpha 0.5.
            float ratio = timeManager.GetDeltaTimeRatio();

            if (effectObject == null)
                yield break;
            effectObject.transform.position = Vector3.Lerp(startPosition, endPosition, ratio);
            UIHelper.SetUiWidgetAlpha(effectObject, 1 - ratio);
            yield return null;
        }

        // Snaps to the final position before destroying, in case the loop ended short of ratio 1.
        effectObject.transform.position = endPosition;
        GameObject.Destroy(effectObject);
    }

}
