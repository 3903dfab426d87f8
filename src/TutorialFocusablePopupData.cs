/*
 * Speak step that shows a message popup inside the tutorial panel instead of the normal popup
 * layer. It closes any open popup, then reuses a PopupMessageComponent already under the tutorial
 * panel or instantiates the general popup prefab there. It moves that popup to the focus mask's
 * layer and enqueues a message built from the Type, IsNegative and Msg strings. The step ends
 * right after enqueuing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class TutorialFocusablePopupData : CustomSpeakData
{
    public string Type;
    public string IsNegative;
    public string Msg;

	public TutorialFocusablePopupData()
	{
	}

    public override IEnumerator OnCustomAction(object context)
    {
        if (PersistentScene.Static.IsPopupOn())
        {
            PersistentScene.Static.ClosePopup();
        }

        // Show just popup
        GameObject tutorialPanel = PersistentScene.Static.TutorialPanel;

        // Fallback layer, used when the tutorial panel holds no FocusMaskComponent.
        int maskLayer = 18;
        FocusMaskComponent focusMask = tutorialPanel.GetComponentInChildren<FocusMaskComponent>();
        if (focusMask != null)
        {
            maskLayer = focusMask.gameObject.layer;
        }

        // GeneralPopup Load
        PopupMessageComponent dummyPopupComponent = tutorialPanel.GetComponentInChildren<PopupMessageComponent>();

        // A popup created here stays under the tutorial panel, so later runs find it and reuse it.
        if (dummyPopupComponent == null)
        {
            UnityEngine.Object dummyResource = Resources.Load("Prefab/GeneralPopupPanel");
            if (dummyResource != null)
            {
                GameObject dummy = UnityEngine.Object.Instantiate(dummyResource) as GameObject;
                if (dummy != null)
                {
                    dummy.transform.parent = tutorialPanel.transform;
                    dummy.transform.localPosition = new Vector3(0, 0, 5.0f);
                    dummy.transform.localScale = Vector3.one;

                    UIHelper.ChangeLayerRecursive(dummy, maskLayer);
                    dummyPopupComponent = dummy.GetComponent<PopupMessageComponent>();
                }
            }
        }

        if (dummyPopupComponent == null)
        {
            // If the prefab cannot be loaded or instantiated, the step ends without showing
            // anything.
            yield break;
        }

        // Type is matched against the PopupType names without regard to case, and Enum.Parse
        // throws when nothing matches. Only "negative", in any case, makes the popup negative.
        PopupMessageComponent.PopupType popupType = (PopupMessageComponent.PopupType)Enum.Parse(typeof(PopupMessageComponent.PopupType), this.Type, true);
        bool isNegative = this.IsNegative.ToLower() == "negative";

        var settings = new PopupSettingInfo()
        {
            PopupType = popupType,
            IsNegative = isNegative,
            MessageText = this.Msg
        };

        dummyPopupComponent.Enqueue(settings, false);
    }
}
