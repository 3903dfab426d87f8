/*
 * Hides the focus area of the loaded FocusMaskComponent, and does nothing when no such component
 * is found.
 */
using UnityEngine;
using System.Collections;

public class ClearFocusData : CustomSpeakData
{
    public override IEnumerator OnCustomAction(object context)
    {
        FocusMaskComponent focusMaskComponent = Object.FindObjectOfType(typeof(FocusMaskComponent)) as FocusMaskComponent;
        if(focusMaskComponent == null)
        {
            yield break;
        }

        focusMaskComponent.HideFocusArea();
    }
}
