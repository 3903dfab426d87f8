/*
 * Speak step that highlights a fixed screen rectangle through the scene's FocusMaskComponent.
 * HighlightRect holds two corners as x1, y1, x2, y2, and they are put in order so the rectangle's
 * size is never negative.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class FocusPosData : CustomSpeakData
{
    /// <summary>
    /// Must hold exactly four entries, otherwise the step ends without doing anything. The ordering
    /// below rewrites this array in place.
    /// </summary>
    public int[] HighlightRect;

	public FocusPosData()
	{
	}

    public override IEnumerator OnCustomAction(object context)
    {
        FocusMaskComponent focusMask = UnityEngine.Object.FindObjectOfType(typeof(FocusMaskComponent)) as FocusMaskComponent;
        if (focusMask == null)
        {
            yield break;
        }

        if (HighlightRect == null || HighlightRect.Length != 4)
            yield break;

        // 이전 말풍선을 닫는다.
        SpeakProcessorManager.Hide(true);

        // Example: 300, 200, 100, 50 becomes 100, 50, 300, 200 after both swaps, which gives
        // Rect(100, 50, 200, 150).
        if (HighlightRect[0] > HighlightRect[2])
        {
            int temp = HighlightRect[0];
            HighlightRect[0] = HighlightRect[2];
            HighlightRect[2] = temp;
        }

        if (HighlightRect[1] > HighlightRect[3])
        {
            int temp = HighlightRect[1];
            HighlightRect[1] = HighlightRect[3];
            HighlightRect[3] = temp;
        }

        FocusMaskComponent.FocusAreaInfo info = new FocusMaskComponent.FocusAreaInfo();
        info.Rect = new Rect(
            HighlightRect[0],
            HighlightRect[1],
            HighlightRect[2] - HighlightRect[0],
            HighlightRect[3] - HighlightRect[1]);
        focusMask.ShowFocusArea(info);
    }
}
