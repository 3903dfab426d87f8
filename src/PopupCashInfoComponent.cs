/*
 * Shows the account's paid cash, free cash and their sum, read once in Start and formatted with
 * group separators, and shows a localized description. The close button hides RootObject.
 */
using UnityEngine;
using Shared;

public class PopupCashInfoComponent : MonoBehaviour
{
    public GameObject RootObject;
    public GameObject CloseButton;
    public UILabel TotalCashCount;
    public UILabel CashCount;
    public UILabel FreeCashCount;
    public UILabel CashMessage;

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickClose);
        UIHelper.SetUiLabelText(CashMessage, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CASHINFO_DESC_JPN));
    }

    private void Start()
    {
        string cash = PersistentScene.Static.AccountInfo.Cash.ToString("N0");
        string freeCash = PersistentScene.Static.AccountInfo.FreeCash.ToString("N0");
        // The sum is taken before formatting. "N0" gives no decimals, so 1234 and 5000 show as
        // "6,234" under a comma-grouping culture.
        string totalCash = (PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash).ToString("N0");

        UIHelper.SetUiLabelText(CashCount, cash);
        UIHelper.SetUiLabelText(FreeCashCount, freeCash);
        UIHelper.SetUiLabelText(TotalCashCount, totalCash);
    }

    private void OnClickClose()
    {
        UIHelper.EnableGameObject(RootObject, false);
    }
}
