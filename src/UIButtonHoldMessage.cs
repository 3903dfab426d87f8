using UnityEngine;

/// <summary>
/// The hold variant of UIButtonMessage: once the object has been pressed for HoldTime seconds, it
/// sends functionName to target (itself if none) once; Reset rearms it.
/// </summary>
public class UIButtonHoldMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public float HoldTime;

	private float _pressStartTime = -1f;
	private bool _sent;

	void OnPress(bool isPressed)
	{
		_pressStartTime = isPressed ? Time.realtimeSinceStartup : -1f;
	}

	void Update()
	{
		if (_sent || _pressStartTime < 0f || Time.realtimeSinceStartup - _pressStartTime < HoldTime)
			return;

		_sent = true;
		if (string.IsNullOrEmpty(functionName))
			return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}

	public void Reset()
	{
		_pressStartTime = -1f;
		_sent = false;
	}
}
