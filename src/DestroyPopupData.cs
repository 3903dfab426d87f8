/*
 * Tears down popup UI in one pass: it destroys the common prefab UI and closes the general popup
 * if one exists. It destroys a popup message found under the tutorial panel and hides the
 * adventure scene's side panels when that scene is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class DestroyPopupData : CustomSpeakData
{
    public override IEnumerator OnCustomAction(object context)
    {
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
        if (PersistentScene.Static.GeneralPopupComponent != null)
        {
            PersistentScene.Static.GeneralPopupComponent.ClosePopup();
        }

        // GetComponentInChildren returns only the first match, so at most one popup message object
        // is destroyed per run.
        PopupMessageComponent dummyPopupComponent = PersistentScene.Static.TutorialPanel.GetComponentInChildren<PopupMessageComponent>();
        if (dummyPopupComponent != null)
        {
            GameObject.Destroy(dummyPopupComponent.gameObject);
        }

        AdventureScene adventureScene = Object.FindObjectOfType(typeof(AdventureScene)) as AdventureScene;
        if (adventureScene != null)
        {
            adventureScene.HideSummonStonePanel();
            adventureScene.HideAllEventPanel();
            adventureScene.HidePiecePanel();
            adventureScene.HideWornCardPanel();
            adventureScene.ShowFriendPanel(false);
        }

        yield break;
    }
}
