using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial's focus mask: MaskRoot darkens the screen, FocusMaskRect is the one place a tap
/// goes through (it passes the tap on to the focused object) and FocusMaskAlert marks it.
/// </summary>
public class FocusMaskComponent : MonoBehaviour
{
	public class FocusAreaInfo
	{
		/// <summary>In the persistent UI anchor's space, where FocusUIData measures it.</summary>
		public Rect Rect;
		public GameObject FocusedObject;
		public GameObject CustomFocusMaskObject;
		public int Margin;
		public int OffsetX;
		public int OffsetY;
		public bool HideMask;
		public bool EnableClick = true;
	}

	public GameObject MaskRoot;
	public GameObject FocusMaskRect;
	public GameObject FocusMaskAlert;

	public FocusAreaInfo CurrentFocusAreaInfo { get; private set; }

	private bool _isFocusAreaClicked;

	void Awake()
	{
		if (FocusMaskRect == null)
			return;

		var button = FocusMaskRect.GetComponent<UIButtonMessage>() ?? FocusMaskRect.AddComponent<UIButtonMessage>();
		button.target = gameObject;
		button.functionName = "OnClickFocusArea";
	}

	public void ShowFocusArea(FocusAreaInfo info)
	{
		CurrentFocusAreaInfo = info;
		_isFocusAreaClicked = false;

		UIHelper.EnableGameObject(gameObject, true);
		UIHelper.EnableGameObject(MaskRoot, !info.HideMask);

		var center = new Vector3(info.Rect.x + info.Rect.width / 2, info.Rect.y + info.Rect.height / 2, 0);
		FocusMaskRect.transform.localPosition = center;
		FocusMaskRect.transform.localScale = new Vector3(info.Rect.width, info.Rect.height, 1);
		UIHelper.EnableGameObject(FocusMaskRect, true);

		FocusMaskAlert.transform.localPosition = center;
		UIHelper.EnableGameObject(FocusMaskAlert, true);
	}

	public void HideFocusArea()
	{
		if (CurrentFocusAreaInfo != null)
			UIHelper.EnableGameObject(CurrentFocusAreaInfo.CustomFocusMaskObject, false);

		CurrentFocusAreaInfo = null;
		UIHelper.EnableGameObject(MaskRoot, false);
		UIHelper.EnableGameObject(FocusMaskRect, false);
		UIHelper.EnableGameObject(FocusMaskAlert, false);
	}

	/// <summary>
	/// Whether the mask is up over a focused area (the adventure brings its portrait back then).
	/// </summary>
	public bool IsAdvMaskOn()
	{
		return CurrentFocusAreaInfo != null && MaskRoot != null && MaskRoot.activeInHierarchy;
	}

	/// <summary>
	/// Ends with the first tap on the focus area after the call, or when the area is hidden.
	/// </summary>
	public IEnumerator WaitFocusAreaClickCoroutine()
	{
		_isFocusAreaClicked = false;
		while (!_isFocusAreaClicked && CurrentFocusAreaInfo != null)
			yield return null;
	}

	private void OnClickFocusArea()
	{
		if (CurrentFocusAreaInfo == null || !CurrentFocusAreaInfo.EnableClick)
			return;

		_isFocusAreaClicked = true;
		if (CurrentFocusAreaInfo.FocusedObject != null)
			CurrentFocusAreaInfo.FocusedObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
