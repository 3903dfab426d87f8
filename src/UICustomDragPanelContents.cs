/*
 * Turns raw press, drag and scroll input on this object into callbacks, and adds a press-and-hold
 * gesture. A press arms a hold timer that Update advances each frame. Once the timer passes
 * HoldTime, the hold callback fires and the matching release is swallowed, so subscribers see
 * either a press and release pair or a hold. Dragging cancels the timer, so a drag never turns
 * into a hold.
 */
using UnityEngine;

public class UICustomDragPanelContents : MonoBehaviour
{
    public float HoldTime = 1.0f;

    public delegate void DragHandler(Vector2 delta);
    public delegate void ScrollHandler(float delta);
    public delegate void PressHandler(bool pressed);
    public delegate void PressHandlerWithSender(GameObject sender, bool pressed);

    public DragHandler OnDragDelegate { get; set; }
    public ScrollHandler OnScrollDelegate { get; set; }
    public PressHandler OnPressDelegate { get; set; }
    public PressHandlerWithSender OnPressWithSenderDelegate { get; set; }

    public delegate void HoldHandlerWithSender(GameObject sender);
    public HoldHandlerWithSender OnHoldDelegateWithSender { get; set; }

    /// <summary>
    /// Seconds counted since the press while _bHold is set; it is reset on release, on drag, and
    /// after the hold fires.
    /// </summary>
    private float _holdTime = 0.0f;
    private bool _bHold = false;
    /// <summary>
    /// Set once a hold has fired, so the following release skips the press callbacks; the next
    /// press clears it.
    /// </summary>
    private bool _processHold = false;

    void Start()
    {
    }

    void Update()
    {
        // The timer only runs while a hold subscriber exists; with none, _holdTime never grows.
        if (OnHoldDelegateWithSender != null)
        {
            if (_bHold)
            {
                _holdTime += Time.deltaTime;

                // The test is strictly greater: with HoldTime 1.0 and frames of 0.4 s, the hold
                // fires on the third frame, at 1.2 s.
                if (_holdTime > HoldTime)
                {
                    _bHold = false;
                    _holdTime = 0.0f;

                    _processHold = true;
                    OnHoldDelegateWithSender(this.gameObject);
                }
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        _bHold = false;
        _holdTime = 0.0f;

        if (OnDragDelegate != null)
        {
            OnDragDelegate(delta);
        }
    }

    void OnScroll(float delta)
    {
        if( OnScrollDelegate != null )
        {
            OnScrollDelegate(delta);
        }
    }

    void OnPress(bool pressed)
    {
        if( pressed )
        {
            _bHold = true;
            _processHold = false;

            if (OnPressDelegate != null)
            {
                OnPressDelegate(pressed);
            }

            if (OnPressWithSenderDelegate != null)
            {
                OnPressWithSenderDelegate(this.gameObject, pressed);
            }
        }
        else
        {
            _bHold = false;
            _holdTime = 0.0f;

            if( _processHold == false )
            {
                if (OnPressDelegate != null)
                {
                    OnPressDelegate(pressed);
                }

                if (OnPressWithSenderDelegate != null)
                {
                    OnPressWithSenderDelegate(this.gameObject, pressed);
                }
            }
        }
    }
}
