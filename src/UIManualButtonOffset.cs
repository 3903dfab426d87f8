using UnityEngine;

/// <summary>
/// NGUI's UIButtonOffset with a rest position set by hand: a press moves the button by pressed
/// from its rest position. ResetPosition takes the current position as the rest position, for
/// buttons that a layout has moved since.
/// </summary>
public class UIManualButtonOffset : MonoBehaviour
{
    public Vector3 pressed = new Vector3(2f, -2f, 0f);

    private Vector3 _position;

    void Awake()
    {
        ResetPosition();
    }

    public void ResetPosition()
    {
        _position = transform.localPosition;
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            transform.localPosition = isPressed ? _position + pressed : _position;
        }
    }
}
