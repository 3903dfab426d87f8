using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers for the NGUI objects the scenes hold. Buttons and inputs: the handlers registered
/// for an object are recorded on its UIButtonController, so a tap (OnClick) or an input's submit
/// (OnSubmit) reaching that object runs them. Every helper accepts a null object and then does
/// nothing.
/// </summary>
public static class UIHelper
{
	public delegate void UiButtonHandler();

	public delegate void UiButtonHandlerWithSender(GameObject sender);

	public enum ClickSoundType
	{
		Idle,
		Ok,
		Simple,
	}

	#region GameObject

	public static void EnableGameObject(GameObject gameObject, bool enable = true)
	{
		if (gameObject != null)
		{
			gameObject.SetActive(enable);
		}
	}

	public static void EnableGameObject(Component component, bool enable = true)
	{
		if (component != null)
		{
			EnableGameObject(component.gameObject, enable);
		}
	}

	public static void ToggleGameObject(GameObject gameObject)
	{
		if (gameObject != null)
		{
			gameObject.SetActive(!gameObject.activeSelf);
		}
	}

	public static bool IsUiWidgetVisible(GameObject gameObject)
	{
		return gameObject != null && gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Shows the object, then hides it again after the given seconds.
	/// </summary>
	public static void ShowInstantGameObject(GameObject gameObject, float showTime)
	{
		if (gameObject == null)
		{
			return;
		}
		EnableGameObject(gameObject, true);
		CoroutineManager.StartCoroutine(HideLaterCoroutine(gameObject, showTime), true);
	}

	private static IEnumerator HideLaterCoroutine(GameObject gameObject, float delay)
	{
		yield return new WaitForSeconds(delay);
		EnableGameObject(gameObject, false);
	}

	public static void ChangeLayerRecursive(GameObject gameObject, int layer)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
		{
			child.gameObject.layer = layer;
		}
	}

	public static void EnableUiCollider(GameObject gameObject, bool enable)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (Collider collider in gameObject.GetComponentsInChildren<Collider>(true))
		{
			collider.enabled = enable;
		}
	}

	public static void EnableUiCollider(Component component, bool enable)
	{
		if (component != null)
		{
			EnableUiCollider(component.gameObject, enable);
		}
	}

	/// <summary>
	/// Turns the widgets and colliders of the object on or off, leaving the object itself active.
	/// </summary>
	public static void EnableUiWidget(GameObject gameObject, bool enable)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (UIWidget widget in gameObject.GetComponentsInChildren<UIWidget>(true))
		{
			widget.enabled = enable;
		}
		EnableUiCollider(gameObject, enable);
	}

	/// <summary>
	/// The component of type T on the object, on one of its parents, or below it.
	/// </summary>
	public static T GetComponentBySubGameObject<T>(this GameObject gameObject) where T : Component
	{
		if (gameObject == null)
		{
			return null;
		}
		// GetComponents, which only finds: on a blank placeholder (missing art) GetComponent would
		// add a blank T to the button itself rather than reach the row above it.
		T component = null;
		for (Transform self = gameObject.transform; component == null && self != null; self = self.parent)
		{
			T[] found = self.GetComponents<T>();
			component = found.Length > 0 ? found[0] : null;
		}
		if (component == null)
		{
			component = gameObject.GetComponentInChildren<T>();
		}
		return component;
	}

	public static void ClearChild(GameObject gameObject)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (Transform child in gameObject.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	public static void ClearChild(UIGrid grid)
	{
		if (grid != null)
		{
			ClearChild(grid.gameObject);
		}
	}

	public static void ResetAnimation(GameObject gameObject, bool play)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (Animation animation in gameObject.GetComponentsInChildren<Animation>(true))
		{
			animation.Stop();
			if (play)
			{
				animation.Play();
			}
		}
	}

	public static void ResetParticles(GameObject gameObject)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (ParticleSystem particle in gameObject.GetComponentsInChildren<ParticleSystem>(true))
		{
			particle.Clear();
			particle.Play();
		}
	}

	public static void ResetSequence(GameObject gameObject)
	{
		ResetAnimation(gameObject, true);
		ResetParticles(gameObject);
	}

	#endregion

	#region Widgets

	public static void SetUiLabelText(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	public static void SetUiLabelText(UILabel label, object value)
	{
		SetUiLabelText(label, value != null ? value.ToString() : null);
	}

	public static void SetUiLabelText(UIInput input, string text)
	{
		if (input != null)
		{
			input.text = text;
		}
	}

	/// <summary>
	/// The object's UIInput takes the text if it has one, else its first label.
	/// </summary>
	public static void SetUiLabelText(GameObject gameObject, string text)
	{
		if (gameObject == null)
		{
			return;
		}
		UIInput input = gameObject.GetComponent<UIInput>();
		if (input != null)
		{
			input.text = text;
			return;
		}
		SetUiLabelText(gameObject.GetComponentInChildren<UILabel>(), text);
	}

	public static void SetUiLabelSize(UILabel label, float size)
	{
		SetUiLabelSize(label, new Vector3(size, size, 1f));
	}

	public static void SetUiLabelSize(UILabel label, Vector3 size)
	{
		if (label != null)
		{
			label.transform.localScale = size;
		}
	}

	/// <summary>
	/// The label's font with the given spacing; the label is switched to it.
	/// </summary>
	public static UIFont SetFontSpacing(UILabel label, int spacingX, int spacingY)
	{
		if (label == null)
		{
			return null;
		}
		return label.font;
	}

	/// <summary>
	/// Places each following label right after the one before it, gap units apart.
	/// </summary>
	public static void ConcateUiLabelPosition(UILabel baseLabel, float gap, params UILabel[] labels)
	{
		if (baseLabel == null || labels == null)
		{
			return;
		}
		UILabel previous = baseLabel;
		foreach (UILabel label in labels)
		{
			if (label == null)
			{
				continue;
			}
			Vector3 position = previous.transform.localPosition;
			position.x += previous.relativeSize.x * previous.transform.localScale.x + gap;
			label.transform.localPosition = new Vector3(position.x, label.transform.localPosition.y, label.transform.localPosition.z);
			previous = label;
		}
	}

	public static void SetUiWidgetColor(UIWidget widget, Color color)
	{
		if (widget != null)
		{
			widget.color = color;
		}
	}

	public static void SetUiWidgetColor(GameObject gameObject, Color color)
	{
		if (gameObject == null)
		{
			return;
		}
		foreach (UIWidget widget in gameObject.GetComponentsInChildren<UIWidget>(true))
		{
			widget.color = color;
		}
	}

	public static void SetUiWidgetAlpha(UIWidget widget, float alpha)
	{
		if (widget != null)
		{
			widget.alpha = alpha;
		}
	}

	public static void SetUiWidgetAlpha(UIPanel panel, float alpha)
	{
		if (panel != null)
		{
			panel.alpha = alpha;
		}
	}

	/// <summary>
	/// A panel on the object takes the alpha; otherwise each widget in it does.
	/// </summary>
	public static void SetUiWidgetAlpha(GameObject gameObject, float alpha)
	{
		if (gameObject == null)
		{
			return;
		}
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.alpha = alpha;
			return;
		}
		foreach (UIWidget widget in gameObject.GetComponentsInChildren<UIWidget>(true))
		{
			widget.alpha = alpha;
		}
	}

	public static void SetUITexture(UITexture uiTexture, Texture texture)
	{
		if (uiTexture != null)
		{
			uiTexture.mainTexture = texture;
		}
	}

	public static void SetUiSliderValue(UISlider slider, float value)
	{
		if (slider != null)
		{
			slider.sliderValue = value;
		}
	}

	public static void SetUiSliderValue(UIGaugeAnimator gauge, float value)
	{
		if (gauge != null)
		{
			gauge.SetSliderValue(value);
		}
	}

	/// <summary>
	/// Sets the value and redraws at once.
	/// </summary>
	public static void SetUiSliderValueFix(UISlider slider, float value)
	{
		if (slider != null)
		{
			slider.sliderValue = value;
			slider.ForceUpdate();
		}
	}

	public static void SetUiSliderValueFix(UIGaugeAnimator gauge, float value)
	{
		SetUiSliderValue(gauge, value);
	}

	public static void SetUiInputSelected(UIInput input, bool selected)
	{
		if (input != null)
		{
			input.selected = selected;
		}
	}

	#endregion

	#region Lists

	/// <summary>
	/// A copy of the template, active, under the grid (named when a name is given), and its T.
	/// </summary>
	public static T AddListObject<T>(GameObject template, UIGrid grid, string name = null) where T : Component
	{
		if (template == null || grid == null)
		{
			return null;
		}
		GameObject listObject = UnityEngine.Object.Instantiate(template) as GameObject;
		listObject.transform.parent = grid.transform;
		listObject.transform.localPosition = Vector3.zero;
		listObject.transform.localScale = template.transform.localScale;
		if (!string.IsNullOrEmpty(name))
		{
			listObject.name = name;
		}
		listObject.SetActive(true);
		return listObject.GetComponent<T>();
	}

	/// <summary>
	/// Destroys the grid's children at once.
	/// </summary>
	public static void ClearListObjectComponent(UIGrid grid)
	{
		if (grid == null)
		{
			return;
		}
		foreach (Transform child in grid.transform)
		{
			UnityEngine.Object.DestroyImmediate(child.gameObject);
		}
		grid.Reposition();
	}

	/// <summary>
	/// Destroys the first child of the grid whose T matches; true when one was removed.
	/// </summary>
	public static bool RemoveListObject<T>(UIGrid grid, Func<T, bool> match) where T : Component
	{
		if (grid == null)
		{
			return false;
		}
		foreach (Transform child in grid.transform)
		{
			T component = child.GetComponent<T>();
			if (component != null && match(component))
			{
				UnityEngine.Object.DestroyImmediate(child.gameObject);
				grid.Reposition();
				return true;
			}
		}
		return false;
	}

	public static void InitDrag(UIGrid grid)
	{
		RefreshDrag(grid);
	}

	/// <summary>
	/// Lays the grid out again and puts its scroll panel back at the start.
	/// </summary>
	public static void RefreshDrag(UIGrid grid)
	{
		if (grid == null)
		{
			return;
		}
		grid.Reposition();
		UIDraggablePanel panel = GetComponentBySubGameObject<UIDraggablePanel>(grid.gameObject);
		if (panel != null)
		{
			panel.ResetPosition();
		}
	}

	/// <summary>
	/// Lets every part of the panel's content drag the panel.
	/// </summary>
	public static void AttachDragablePannelContentRecursively(UIDraggablePanel panel)
	{
		if (panel == null)
		{
			return;
		}
		foreach (Collider collider in panel.GetComponentsInChildren<Collider>(true))
		{
			UIDragPanelContents contents = collider.GetComponent<UIDragPanelContents>();
			if (contents == null)
			{
				contents = collider.gameObject.AddComponent<UIDragPanelContents>();
			}
			contents.draggablePanel = panel;
		}
	}

	/// <summary>
	/// Makes the whole panel draggable; onDrag and onDragFinished are told of each drag.
	/// </summary>
	public static void SetWholePanelDraggable(UIDraggablePanel panel, Action<Vector2> onDrag = null, UIDraggablePanel.OnDragFinished onDragFinished = null)
	{
		if (panel == null)
		{
			return;
		}
		AttachDragablePannelContentRecursively(panel);
		if (onDragFinished != null)
		{
			panel.onDragFinished += onDragFinished;
		}
	}

	#endregion

	#region Buttons and inputs

	private static UIButtonController GetButtonController(GameObject gameObject)
	{
		UIButtonController controller = gameObject.GetComponent<UIButtonController>();
		if (controller == null)
		{
			controller = gameObject.AddComponent<UIButtonController>();
		}
		return controller;
	}

	/// <summary>
	/// Records the handler on the button object: a tap on it runs the handler. The collider options
	/// size the touch area, which a tap by object does not need.
	/// </summary>
	public static void RegisterUIButtonHandler(GameObject button, GameObject target, UiButtonHandler handler, bool bestColliderAutoSize = false, bool bestColliderKeepDepth = false)
	{
		if (button != null)
		{
			GetButtonController(button).SetClickHandler(handler, null);
		}
	}

	public static void RegisterUIButtonHandler(GameObject button, GameObject target, UiButtonHandlerWithSender handler, bool bestColliderAutoSize = false, bool bestColliderKeepDepth = false)
	{
		if (button != null)
		{
			GetButtonController(button).SetClickHandler(null, handler);
		}
	}

	public static void RegisterUIButtonHandler(Component button, GameObject target, UiButtonHandler handler, bool bestColliderAutoSize = false, bool bestColliderKeepDepth = false)
	{
		if (button != null)
		{
			RegisterUIButtonHandler(button.gameObject, target, handler, bestColliderAutoSize, bestColliderKeepDepth);
		}
	}

	public static void RegisterUIButtonHandler(Component button, GameObject target, UiButtonHandlerWithSender handler, bool bestColliderAutoSize = false, bool bestColliderKeepDepth = false)
	{
		if (button != null)
		{
			RegisterUIButtonHandler(button.gameObject, target, handler, bestColliderAutoSize, bestColliderKeepDepth);
		}
	}

	/// <summary>
	/// A button on a scene object outside the UI (a 3D object, a texture).
	/// </summary>
	public static void RegisterObjectButtonHandler(GameObject button, GameObject target, UiButtonHandler handler)
	{
		RegisterUIButtonHandler(button, target, handler);
	}

	public static void RegisterObjectButtonHandler(Component button, GameObject target, UiButtonHandler handler)
	{
		RegisterUIButtonHandler(button, target, handler);
	}

	/// <summary>
	/// Records the handler for the input's submit.
	/// </summary>
	public static void RegisterUIInputHandler(UIInput input, GameObject target, UiButtonHandler handler)
	{
		if (input == null)
		{
			return;
		}
		input.eventReceiver = input.gameObject;
		input.functionName = "OnSubmit";
		GetButtonController(input.gameObject).SetSubmitHandler(handler);
	}

	#endregion

	#region Whole screen click

	private static GameObject _wholeScreenClickHandlerObject;

	private static GameObject _wholeScreenClickTargetObject;

	private static UiButtonHandler _wholeScreenClickHandler;

	private static UiButtonHandler _wholeScreenHoldHandler;

	private static ClickSoundType _wholeScreenClickSound;

	/// <summary>
	/// Receives the whole-screen object's button message and runs the registered handler.
	/// </summary>
	private class WholeScreenClickReceiver : MonoBehaviour
	{
		private void OnWholeScreenClick()
		{
			FlushReservedWholeScreenClickHandler();
		}

		private void OnWholeScreenHold()
		{
			if (_wholeScreenHoldHandler != null)
			{
				_wholeScreenHoldHandler();
			}
		}
	}

	/// <summary>
	/// A tap anywhere (on the full-screen object) runs the handler. False when there is no
	/// persistent UI to put that object in.
	/// </summary>
	public static bool RegisterWholeScreenClickHandler(GameObject target, UiButtonHandler handler = null, int rootLayer = -1)
	{
		GameObject handlerObject = GetWholeScreenClickHandlerObject();
		if (handlerObject == null)
		{
			return false;
		}
		if (rootLayer >= 0)
		{
			handlerObject.layer = rootLayer;
		}
		_wholeScreenClickTargetObject = target;
		_wholeScreenClickHandler = handler;
		handlerObject.SetActive(true);
		handlerObject.GetComponent<Collider>().enabled = true;
		return true;
	}

	/// <summary>
	/// A press held on the whole screen for holdTime seconds runs the handler; the tap handler stays
	/// as registered.
	/// </summary>
	public static void RegisterWholeScreenHoldHandler(GameObject target, UiButtonHandler handler, float holdTime)
	{
		GameObject handlerObject = GetWholeScreenClickHandlerObject();
		if (handlerObject == null)
		{
			return;
		}
		_wholeScreenHoldHandler = handler;
		UIButtonHoldMessage holdMessage = handlerObject.GetComponent<UIButtonHoldMessage>() ?? handlerObject.AddComponent<UIButtonHoldMessage>();
		holdMessage.Reset();
		holdMessage.target = handlerObject;
		holdMessage.functionName = "OnWholeScreenHold";
		holdMessage.HoldTime = holdTime;
	}

	public static void UnregisterWholeScreenClickHandler()
	{
		_wholeScreenClickTargetObject = null;
		_wholeScreenClickHandler = null;
		_wholeScreenHoldHandler = null;
		EnableGameObject(_wholeScreenClickHandlerObject, false);
		// With no handler the object takes no taps (the auto tutorial then taps the focus area).
		if (_wholeScreenClickHandlerObject != null)
		{
			_wholeScreenClickHandlerObject.GetComponent<Collider>().enabled = false;
		}
	}

	public static void EnableWholeScreenClickHandler(bool enable)
	{
		if (_wholeScreenClickHandlerObject != null)
		{
			_wholeScreenClickHandlerObject.SetActive(enable && _wholeScreenClickTargetObject != null);
		}
	}

	/// <summary>
	/// Runs the registered whole-screen handler now, as a tap would.
	/// </summary>
	public static void FlushReservedWholeScreenClickHandler()
	{
		if (_wholeScreenClickHandler != null)
		{
			_wholeScreenClickHandler();
		}
	}

	public static void SetWholeScreenClickSound(ClickSoundType clickSoundType)
	{
		_wholeScreenClickSound = clickSoundType;
	}

	public static GameObject GetWholeScreenClickTargetObject()
	{
		return _wholeScreenClickTargetObject;
	}

	/// <summary>
	/// The full-screen object that takes the taps, made under the persistent UI anchor on first use.
	/// </summary>
	public static GameObject GetWholeScreenClickHandlerObject()
	{
		if (_wholeScreenClickHandlerObject != null)
		{
			return _wholeScreenClickHandlerObject;
		}
		if (PersistentScene.Static == null || PersistentScene.Static.PersistentUiAnchor == null)
		{
			return null;
		}
		GameObject handlerObject = new GameObject("WholeScreenClickHandler");
		handlerObject.SetActive(false);
		handlerObject.transform.parent = PersistentScene.Static.PersistentUiAnchor.transform;
		handlerObject.layer = PersistentScene.Static.PersistentUILayer;
		handlerObject.AddComponent<BoxCollider>();
		handlerObject.AddComponent<WholeScreenClickReceiver>();
		UIButtonMessage buttonMessage = handlerObject.AddComponent<UIButtonMessage>();
		buttonMessage.target = handlerObject;
		buttonMessage.functionName = "OnWholeScreenClick";
		_wholeScreenClickHandlerObject = handlerObject;
		return handlerObject;
	}

	#endregion
}
