using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The monthly pass popup (Prefab/MonthlyCashPanel): today's cash from the pass and the days
/// left, or that the pass has run out. Its OK button hides it.
/// </summary>
public class PopupMonthlyCashComponent : MonoBehaviour
{
    public GameObject PopupRoot;
    public UILabel MonthlyMessageLabel;
    public UILabel MonthlyRemainDayLabel;
    public GameObject MonthlyOkButton;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(MonthlyOkButton, gameObject, OnClickOk);
    }

    /// <summary>
    /// False when there is nothing to show (no info, or type None).
    /// </summary>
    public bool SetData(UserMonthlyInfo userMonthlyInfo)
    {
        if (userMonthlyInfo == null || userMonthlyInfo.Type == MonthlyPopupType.None)
        {
            return false;
        }

        if (userMonthlyInfo.Type == MonthlyPopupType.Expired)
        {
            UIHelper.SetUiLabelText(MonthlyMessageLabel, UtilityLocalize.GetClientTextMessage(MessageKey.MONTHLY_CASH_EXPIRE));
            UIHelper.SetUiLabelText(MonthlyRemainDayLabel, string.Empty);
        }
        else
        {
            UIHelper.SetUiLabelText(MonthlyMessageLabel, UtilityLocalize.GetClientTextMessage(MessageKey.MONTHLY_CASH_REWARD_INFO, "value", userMonthlyInfo.RewardCount));
            UIHelper.SetUiLabelText(MonthlyRemainDayLabel, UtilityLocalize.GetClientTextMessage(MessageKey.MONTHLY_CASH_REMAIN_DAY, "value", userMonthlyInfo.LeftDay));
        }
        return true;
    }

    public void ShowPopup()
    {
        UIHelper.EnableGameObject(PopupRoot, true);
    }

    private void OnClickOk()
    {
        UIHelper.EnableGameObject(PopupRoot, false);
    }
}
