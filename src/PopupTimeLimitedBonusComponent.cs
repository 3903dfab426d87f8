using System.Text;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The time-limited bonus popup (Prefab/TimeLimitBonusPanel): one line per bonus received, its
/// name and what it gave (a card, an item, or with isCraft an item for unit enhancing). Its OK
/// button hides it.
/// </summary>
public class PopupTimeLimitedBonusComponent : MonoBehaviour
{
    public GameObject RootPanel;
    public UILabel TimeLimitedBonusLabel;
    public GameObject TimeLimitedBonusOkButton;
    public Vector3 PopupPosition = new Vector3(0.0f, 0.0f, -15.0f);

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(TimeLimitedBonusOkButton, gameObject, OnClickOk);
    }

    public void ShowBonus(TimeLimitedBonusInfo[] bonusInfos, bool isCraft = true)
    {
        StringBuilder text = new StringBuilder();
        foreach (TimeLimitedBonusInfo info in bonusInfos)
        {
            MessageKey descKey = info.AddedCardInfo != null ? MessageKey.BASIC_TIMELIMITBONUS_DESC_CARD
                               : isCraft ? MessageKey.BASIC_TIMELIMITBONUS_DESC_ITEM_CRAFT
                               : MessageKey.BASIC_TIMELIMITBONUS_DESC_ITEM;
            text.AppendLine(info.Name + " " + UtilityLocalize.GetClientTextMessage(descKey));
        }
        UIHelper.SetUiLabelText(TimeLimitedBonusLabel, text.ToString().TrimEnd());
        UIHelper.EnableGameObject(RootPanel, true);
    }

    private void OnClickOk()
    {
        UIHelper.EnableGameObject(RootPanel, false);
    }
}
