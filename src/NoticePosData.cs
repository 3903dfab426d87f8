/*
 * Speak step that highlights a fixed rectangle as FocusPosData does, then shows copies of the
 * mask's rect and alert graphics attached to a named UI object. It orders HighlightRect the same
 * way, finds the target and a panel named FocusPanel, and clones both graphics through
 * TutorialNoticeUIHelper. Last, it disables the mask root.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class NoticePosData : FocusPosData
{
    public TutorialNoticeUIHelper TutorialNoticeUIHelper = new TutorialNoticeUIHelper();

	public NoticePosData ()
	{
	}

	public string TargetUi { get; set; }

	public override IEnumerator OnCustomAction (object context)
	{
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

        // An inactive target ends the step silently, before the previous speech bubble is closed.
        if (!focusedObject.activeInHierarchy)
            yield break;

        if (!focusedObject.activeSelf)
            yield break;

        if (HighlightRect == null || HighlightRect.Length != 4)
            yield break;

		// 이전 말풍선을 닫는다.
		SpeakProcessorManager.Hide (true);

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

		FocusMaskComponent.FocusAreaInfo info = new FocusMaskComponent.FocusAreaInfo ();
		info.Rect = new Rect(
			HighlightRect[0],
			HighlightRect[1],
			HighlightRect[2] - HighlightRect[0],
			HighlightRect[3] - HighlightRect[1]);
		info.HideMask = true;
		focusMask.ShowFocusArea (info);

		GameObject focusPanel = null;
		yield return CoroutineManager.StartCoroutine (EnableUIData.FindObjectByNameCoroutine ("FocusPanel", 0.0f, (o) => focusPanel = o), true);
		
		if (focusPanel == null) {
			DebugWrapper.LogError ("Cannot find " + TargetUi);
			yield break;
		}
		
		// Each call disables the original graphic and leaves a copy in its place, which ends up
		// parented under the focus panel.
		TutorialNoticeUIHelper.CreateCloneAndAttach (focusMask.FocusMaskRect, focusedObject, focusPanel);
		TutorialNoticeUIHelper.CreateCloneAndAttach (focusMask.FocusMaskAlert, focusedObject, focusPanel);
		
		UIHelper.EnableGameObject (focusMask.MaskRoot, false);
	}
}
