/*
 * SetButton stores State, shows EnabledSprite or DisabledSprite, and tints the label and every
 * ColoredWidgets entry with the matching colour. Awake applies the initial State before calling
 * the OnAwake hook that subclasses override.
 */
using UnityEngine;

public class ToggleButtonComponent : MonoBehaviour
{
    public GameObject EnabledSprite;
    public GameObject DisabledSprite;
    public UILabel ColoredLabel;
    public UIWidget[] ColoredWidgets;
    public Color EnabledColor;
    public Color DisabledColor;

    public bool State { get; protected set; }

    private void Awake()
    {
        SetButton(State);
        OnAwake();
    }

    protected virtual void OnAwake()
    {

    }

    /// <summary>
    /// Virtual so subclasses can add behaviour; State is set before any visual changes.
    /// </summary>
    public virtual void SetButton(bool enable)
    {
        State = enable;
        
        UIHelper.EnableGameObject(EnabledSprite, State);
        UIHelper.EnableGameObject(DisabledSprite, !State);
        UIHelper.SetUiWidgetColor(ColoredLabel, State ? EnabledColor : DisabledColor);

        if (ColoredWidgets != null)
        {
            foreach (UIWidget widget in ColoredWidgets)
            {
                UIHelper.SetUiWidgetColor(widget, State ? EnabledColor : DisabledColor);
            }
        }
    }
}
