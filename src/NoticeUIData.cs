/*
 * Waits for the named UI object and measures its rect with FocusUIData.GetFocusRect. It then shows
 * the focus area with the mask hidden. After that it waits for the object named FocusPanel,
 * attaches clones of the mask rect and alert there, and disables the mask root. Margin, offsets
 * and FocusMaskName come from FocusUIData and are filled by NoticeUIDataFactory, while the
 * sequence group index lives in the helper.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class NoticeUIData : FocusUIData
{
    /// <summary>
    /// Each step owns its own helper, so the SeqGroupIndex set by the factory applies only to this
    /// step's clones.
    /// </summary>
    public TutorialNoticeUIHelper TutorialNoticeUIHelper = new TutorialNoticeUIHelper();

	public NoticeUIData ()
	{
	}

	/// <summary>
	/// The same flow as FocusUIData, but the object must be active, the mask is hidden, and the
	/// mask rect and alert are cloned onto FocusPanel.
	/// </summary>
	public override IEnumerator OnCustomAction (object context)
	{
		if (string.IsNullOrEmpty (TargetUi)) {
			DebugWrapper.LogError ("Target Ui is empty.");
			yield break;
		}
		
		FocusMaskComponent focusMask = UnityEngine.Object.FindObjectOfType (typeof(FocusMaskComponent)) as FocusMaskComponent;
		if (focusMask == null) {
			yield break;
		}
		
		GameObject focusedObject = null;
		yield return CoroutineManager.StartCoroutine (EnableUIData.FindObjectByNameCoroutine (TargetUi, 0.0f, (o) => focusedObject = o), true);
		
		if (focusedObject == null) {
			DebugWrapper.LogError ("Cannot find " + TargetUi);
			yield break;
		}

        // An inactive object ends the step before the bubble is hidden, so no focus area is shown
        // and the previous bubble stays up.
        if (!focusedObject.activeInHierarchy)
            yield break;

        if (!focusedObject.activeSelf)
            yield break;

		Rect r = FocusUIData.GetFocusRect(focusedObject, Margin, OffsetX, OffsetY);
		
		// 이전 말풍선을 닫는다.
		SpeakProcessorManager.Hide (true);
		
		Transform focusMaskObjectTransform = focusMask.GetComponentsInChildren<Transform> (true).FirstOrDefault (e => e.name == FocusMaskName);
		UIHelper.EnableGameObject (focusMaskObjectTransform, true);
		
		FocusMaskComponent.FocusAreaInfo info = new FocusMaskComponent.FocusAreaInfo ();
		info.Rect = r;
		info.FocusedObject = focusedObject;
		info.CustomFocusMaskObject = focusMaskObjectTransform ? focusMaskObjectTransform.gameObject : null;
		info.Margin = Margin;
		info.OffsetX = OffsetX;
		info.OffsetY = OffsetY;
		info.HideMask = true;

		focusMask.ShowFocusArea (info);
		
		GameObject focusPanel = null;
		yield return CoroutineManager.StartCoroutine (EnableUIData.FindObjectByNameCoroutine ("FocusPanel", 0.0f, (o) => focusPanel = o), true);
		
		if (focusPanel == null) {
			DebugWrapper.LogError ("Cannot find " + TargetUi);
			yield break;
		}
		
		TutorialNoticeUIHelper.CreateCloneAndAttach (focusMask.FocusMaskRect, focusedObject, focusPanel);
		TutorialNoticeUIHelper.CreateCloneAndAttach (focusMask.FocusMaskAlert, focusedObject, focusPanel);
		
		// When FocusPanel is not found the step returns first, so this line is skipped and the
		// mask root stays enabled.
		UIHelper.EnableGameObject (focusMask.MaskRoot, false);
	}
}
