using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A one-line ticker: Label scrolls from the right edge of Panel's clip area past its left edge
/// at Speed units a second. At the end of each pass LoopEndAction runs (it may change text) and
/// the next pass starts.
/// </summary>
public class UIDynamicLabel : MonoBehaviour
{
    public UIPanel Panel;
    public UILabel Label;
    public float Speed = 100.0f;

    public Action LoopEndAction { get; set; }

    public string text
    {
        get { return Label.text; }
        set { Label.text = value; }
    }

    public void StartRolling()
    {
        StopAllCoroutines();
        StartCoroutine(RollingCoroutine());
    }

    private IEnumerator RollingCoroutine()
    {
        while (true)
        {
            Vector4 clip = Panel.clipRange;
            float x = clip.x + clip.z / 2.0f;
            float endX = clip.x - clip.z / 2.0f - Label.relativeSize.x * Label.transform.localScale.x;
            Vector3 position = Label.transform.localPosition;
            while (x > endX)
            {
                Label.transform.localPosition = new Vector3(x, position.y, position.z);
                yield return null;
                x -= Speed * Time.deltaTime;
            }

            if (LoopEndAction != null)
            {
                LoopEndAction();
            }
            yield return null;
        }
    }
}
