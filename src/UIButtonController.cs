using UnityEngine;

/// <summary>
/// A button with an enabled and a disabled look (ButtonEnable and ButtonDisable), an optional flash
/// and name labels. UIHelper also records on this component the handlers it registers for the
/// object it sits on: a tap (NGUI's OnClick) runs the click handlers, a UIInput's submit (OnSubmit)
/// runs the submit handler.
/// </summary>
public class UIButtonController : MonoBehaviour
{
	public GameObject ButtonEnable;

	public GameObject ButtonDisable;

	public GameObject FlashObject;

	public UILabel[] NameLabels;

	private UIHelper.UiButtonHandler _onClick;

	private UIHelper.UiButtonHandlerWithSender _onClickWithSender;

	private UIHelper.UiButtonHandler _onSubmit;

	public void SetButtonEnable(bool enable)
	{
		UIHelper.EnableGameObject(ButtonEnable, enable);
		UIHelper.EnableGameObject(ButtonDisable, !enable);
	}

	public bool IsEnable()
	{
		return ButtonEnable != null && ButtonEnable.activeSelf;
	}

	/// <summary>
	/// Shows or hides the flash; onlyWhenEnabled keeps it hidden while the button is disabled.
	/// </summary>
	public void SetFlash(bool flash, bool onlyWhenEnabled = false)
	{
		UIHelper.EnableGameObject(FlashObject, flash && (!onlyWhenEnabled || IsEnable()));
	}

	public void SetName(string name)
	{
		if (NameLabels == null)
		{
			return;
		}
		foreach (UILabel label in NameLabels)
		{
			UIHelper.SetUiLabelText(label, name);
		}
	}

	/// <summary>
	/// A later registration replaces the earlier one, so a list refresh that registers again does
	/// not run the handler twice.
	/// </summary>
	public void SetClickHandler(UIHelper.UiButtonHandler handler, UIHelper.UiButtonHandlerWithSender handlerWithSender)
	{
		_onClick = handler;
		_onClickWithSender = handlerWithSender;
	}

	public void SetSubmitHandler(UIHelper.UiButtonHandler handler)
	{
		_onSubmit = handler;
	}

	private void OnClick()
	{
		if (_onClick != null)
		{
			_onClick();
		}
		if (_onClickWithSender != null)
		{
			_onClickWithSender(gameObject);
		}
	}

	private void OnSubmit()
	{
		if (_onSubmit != null)
		{
			_onSubmit();
		}
	}
}
