using UnityEngine;

/// <summary>
/// One reward popping out during the dimension flight: the event's icon and the amount gained,
/// e.g. "+120 (+30)" with a bonus. It shows once and goes away after ShowTime seconds.
/// </summary>
public class FxDimensionItemGetComponent : MonoBehaviour
{
    public UISprite IconSprite;
    public UILabel ValueLabel;
    public float ShowTime = 1.5f;

    public void SetFont(UIFont font)
    {
        if (ValueLabel != null)
            ValueLabel.font = font;
    }

    public void HandleEventValue(MapEventType eventType, int addedValue, int bonusValue)
    {
        if (IconSprite != null)
            IconSprite.spriteName = eventType.ToString();

        var text = "+" + addedValue;
        if (bonusValue > 0)
            text += " (+" + bonusValue + ")";
        UIHelper.SetUiLabelText(ValueLabel, text);

        gameObject.SetActive(true);
        Destroy(gameObject, ShowTime);
    }
}
