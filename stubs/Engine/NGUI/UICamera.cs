// Stand-in for the NGUI UI kit: UICamera (delivers the host's taps and long presses as NGUI's OnPress/OnClick messages), UIEventListener and the button components (UIButtonMessage, UIButton, UIImageButton, UIButtonSound).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;

	public LayerMask eventReceiverMask = -1;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	// A tap on go, as NGUI sends it when a touch goes down and up on go's collider: OnPress(true),
	// OnPress(false), then OnClick. The host's touch screen calls this; a long press is Press, the
	// frames of the hold, then Release.
	public static void Tap(GameObject go)
	{
		if (!NGUITools.GetActive(go)) return;
		Press(go);
		Release(go);
	}

	// A touch going down on go: OnPress(true).
	public static void Press(GameObject go)
	{
		currentCamera = NGUITools.FindCameraForLayer(go.layer);
		currentTouch = new MouseOrTouch();
		if (currentCamera != null) currentTouch.pos = currentCamera.WorldToScreenPoint(go.transform.position);
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
	}

	// The touch going up on go without having moved: OnPress(false), then OnClick, however long it was held.
	public static void Release(GameObject go)
	{
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

// Sends functionName to target (itself when unset) with this object as argument when clicked, pressed or released.
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButton : MonoBehaviour { }

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string pressedSprite;
}

public class UIButtonSound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

	public Trigger trigger = Trigger.OnClick;
	public AudioClip audioClip;
}
