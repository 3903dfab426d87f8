/*
 * Each frame passes the value label, a spacing argument of 6.0 and the unit label to
 * UIHelper.ConcateUiLabelPosition.
 */
using UnityEngine;
using Util;

public class RankingTemplateSubComponent : MonoBehaviour
{
    /// <summary>
    /// 루트 패널
    /// </summary>
    public GameObject RootPanel;

    /// <summary>
    /// 수치
    /// </summary>
    public UILabel ValueLabel;

    /// <summary>
    /// 단위
    /// </summary>
    public UILabel PostfixLabel;

    public void Update()
    {
        // If either label is unassigned, the frame does nothing.
        if(this.ValueLabel == null ||
            this.PostfixLabel == null)
        {
            return;
        }

        UIHelper.ConcateUiLabelPosition(this.ValueLabel, 6.0f, this.PostfixLabel);
    }
}
